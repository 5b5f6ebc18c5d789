/*
 * Once started, waits three seconds, changes the label to "Submitted", waits one more second and
 * loads the MainMenu scene; both waits use scaled game time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SubmittingLoadingPanelController : MonoBehaviour
{
    public Text loadingText;

    void Start()
    {
        StartCoroutine(startLoading());
    }

    IEnumerator startLoading()
    {
        yield return new WaitForSeconds(3);
        loadingText.text = "Submitted";

        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("MainMenu");
    }
}
