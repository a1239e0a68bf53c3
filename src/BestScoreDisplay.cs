/*
 * Shows the stored best score once at start, 0 if none was saved.
 */
using UnityEngine;

public class BestScoreDisplay : MonoBehaviour {

	void Start () {
        GetComponent<UnityEngine.UI.Text>().text = "Best : " + PlayerPrefs.GetInt("BestScore");
	}
	
}
