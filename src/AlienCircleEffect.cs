/*
 * Grows the object linearly to scaleTo on x and y over time seconds, then destroys it as the
 * growth ends.
 */
using UnityEngine;

public class AlienCircleEffect : MonoBehaviour {

    public float scaleTo;
    public float time;

	void Start () {
        Destroy(this.gameObject, time);

        iTween.ScaleTo(this.gameObject, iTween.Hash("x", scaleTo, "y", scaleTo, "time", time, "easetype", iTween.EaseType.linear));
	}

}
