/*
 * On Start, rounds the object's position to whole numbers, then shifts an odd x or z by one so the
 * item sits on even coordinates.
 */
using UnityEngine;

public class BumpItem : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        bump();
    }

    void bump() {
        gameObject.transform.position = new Vector3(Mathf.RoundToInt(transform.position.x), Mathf.RoundToInt(transform.position.y), Mathf.RoundToInt(transform.position.z));
        if(transform.position.x % 2 != 0f) {
            transform.position = transform.position - Vector3.right;
        }
        if(transform.position.z % 2 != 0f) {
            // Subtracting Vector3.back adds one, so (3, 0, 5) becomes (2, 0, 6).
            transform.position = transform.position - Vector3.back;
        }
    }

}
