using UnityEngine;
	/// <summary>
	/// PlayerShield.cs handles activation and movement of player Shield power-up
	/// </summary>
public class PlayerShield : MonoBehaviour {


	void Start () {
		if(GameManager.stageInPlay == false){
			this.gameObject.SetActive(false);
		}
		// The fade starts after 2 s and lasts 0.5 s.
		iTween.FadeTo(gameObject, iTween.Hash("a", 0, "time", 0.5f, "delay", 2, "easetype", iTween.EaseType.linear));
		// 2.51 s is just after the fade finishes at 2.5 s.
		this.Invoke("DeActivate", 2.51f);
	}

	void DeActivate(){
		this.gameObject.SetActive(false);
	}


	
}
