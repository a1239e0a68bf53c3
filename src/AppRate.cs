/*
 * Counts each start of this button in PlayerPrefs and, from the third on, pulses it by 10% in a
 * looping 0.2-second swing; Rate opens the store page and plays a press sound.
 */
using UnityEngine;

public class AppRate : MonoBehaviour {

    public GameObject Audio_Press;

    public bool isChinese;
    
	void Start () {

        PlayerPrefs.SetInt("UserPlayedAppCounter", PlayerPrefs.GetInt("UserPlayedAppCounter") + 1);

        if(PlayerPrefs.GetInt("UserPlayedAppCounter") > 2)
        {
            iTween.ScaleBy(this.gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        }
    }

    public void Rate()
    {
        if (isChinese == false)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.RaltaDex.BrickBreaker4");

            Instantiate(Audio_Press);

        }

        if(isChinese == true)
        {
        }
    }
}
