using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the score, which is static and kept across stages, and keeps the best score reached for
/// BestScoreDisplay.
/// </summary>
public class TextManager : MonoBehaviour {

    public static int currentScore;

	void Update () {
        GetComponent<Text>().text = "" + currentScore;

        if (currentScore > PlayerPrefs.GetInt("BestScore"))
        {
            PlayerPrefs.SetInt("BestScore", currentScore);
        }
	}
}
