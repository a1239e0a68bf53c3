/*
 * Removes the object after 5 seconds, after 0.7 seconds if it is a trail, or at once on hitting a
 * TopCollider.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {

    public bool isTrail;

	void Start () {
        Destroy(this.gameObject, 5.0f);

        if(isTrail == true)
        {
            Destroy(this.gameObject, 0.7f);
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "TopCollider")
        {
            Destroy(this.gameObject, 0.0f);
        }
    }
}
