/*
 * Spawns two audio prefabs in turn, waiting AlienManager.sprChangeInterval between them, so the
 * beat quickens as that shared interval shrinks; it destroys itself, ending the loop, when
 * AlienWave.currentAlienCount hits zero.
 */
using UnityEngine;
using System.Collections;

public class AlienAudioManager : MonoBehaviour {

	private GameObject thisAlienAudio;

	public GameObject AUD_Alien1;
	public GameObject AUD_Alien2;
	
	void Start () {
        // The coroutine runs to its first yield here, before the field is set, so AUD_Alien1
        // sounds first and AUD_Alien2 next.
        StartCoroutine(playAlienAudio());
        thisAlienAudio = AUD_Alien1;
    }

    void Update()
    {
        if (AlienWave.currentAlienCount == 0)
        {
            Destroy(this.gameObject, 0.0f);
        }
    }

    public IEnumerator playAlienAudio()
    {
        while (true)
        {
            if (thisAlienAudio == AUD_Alien1)
            {
                thisAlienAudio = AUD_Alien2;
            }
            else
            {
                thisAlienAudio = AUD_Alien1;
            }

            Instantiate(thisAlienAudio);

            yield return new WaitForSeconds(AlienManager.sprChangeInterval);
        }
    }

}
