/*
 * Rotates its object about spinningDirection at speed degrees per second.
 */
using UnityEngine;

public class SpinningChef : MonoBehaviour
{
    public float speed;
    public Vector3 spinningDirection;

    void Update()
    {
        transform.Rotate(spinningDirection, speed * Time.deltaTime);
    }
}
