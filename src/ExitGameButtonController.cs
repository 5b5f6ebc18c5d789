/*
 * A mouse click on this object loads the MainMenu scene directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitGameButtonController : MonoBehaviour
{
    void OnMouseDown()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
