/*
 * Holds sound effect and music flags on an object kept alive across scene loads.
 */
using UnityEngine;

public class SettingsStateManager : MonoBehaviour
{
    public bool soundFx = true;
    public bool music = true;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
