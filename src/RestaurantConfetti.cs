/*
 * Plays and stops the confetti particle systems through a single static instance, so other code
 * can call ShootConfetti or StopConfetti without a reference.
 */
using UnityEngine;

public class RestaurantConfetti : MonoBehaviour
{
  public static RestaurantConfetti instance;

  public ParticleSystem confettiCannon;
  public ParticleSystem skyConfetti;

  private void Start()
  {
    // A later copy destroys itself; the static calls fail until some Start has set instance.
    if (instance != null)
    {
      Destroy(gameObject);
    }
    else
    {
      instance = this;
    }
  }

  public static void ShootConfetti(bool loopInfinitely = false)
  {
    instance.ShootAllConfetti(loopInfinitely);
  }

  public static void StopConfetti()
  {
    instance.StopAllConfetti();
  }

  public void ShootAllConfetti(bool loopInfinitely = false)
  {
    HandleInfiniteLooping(loopInfinitely);
    skyConfetti.Play();
    confettiCannon.Play();
  }

  public void StopAllConfetti()
  {
    skyConfetti.Stop();
    confettiCannon.Stop();
  }

  private void HandleInfiniteLooping(bool loopInfinitely)
  {
    // Only skyConfetti's loop flag is checked, then every child system is set to match.
    if (skyConfetti.main.loop != loopInfinitely)
    {
      ParticleSystem.MainModule module;
      ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>();
      foreach (ParticleSystem particleSystem in particleSystems)
      {
        module = particleSystem.main;
        module.loop = loopInfinitely;
      }
    }
  }
}
