/*
 * Talks to the online leaderboard: uploads a name and score, and downloads the list of high
 * scores into the leaderboard panel's rows.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class LeaderboardManager : MonoBehaviour {

    public string leaderboardUrl;
    public Text[] highscoreTexts;

    public void uploadNewHighScore(string name, int score) {
        StartCoroutine(uploadRoutine(name, score));
    }

    public void downloadHighScores() {
        StartCoroutine(downloadRoutine());
    }

    IEnumerator uploadRoutine(string name, int score) {
        UnityWebRequest request = UnityWebRequest.Get(leaderboardUrl + "/add/" + UnityWebRequest.EscapeURL(name) + "/" + score);
        yield return request.SendWebRequest();
        if (request.error != null) {
            Debug.Log("Error uploading: " + request.error);
        }
    }

    IEnumerator downloadRoutine() {
        UnityWebRequest request = UnityWebRequest.Get(leaderboardUrl + "/list");
        yield return request.SendWebRequest();
        if (request.error == null) {
            showHighScores(request.downloadHandler.text);
        } else {
            for (int i = 0; i < highscoreTexts.Length; i++) {
                highscoreTexts[i].text = i == 0 ? "Leaderboard can't be reached" : "";
            }
        }
    }

    // one "name|score" a line
    private void showHighScores(string body) {
        string[] lines = body.Split(new char[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < highscoreTexts.Length; i++) {
            if (i < lines.Length) {
                string[] entry = lines[i].Split('|');
                highscoreTexts[i].text = (i + 1) + ". " + entry[0] + " - " + entry[1] + " days";
            } else {
                highscoreTexts[i].text = "";
            }
        }
    }
}
