/*
 * Handles taps on menu objects by name: the user starts scene 1, coin_tut opens scene 2, tut shows
 * a second image then returns to scene 0, and share opens a WhatsApp message with the best level.
 * The user object also spawns two walking characters every 200 steps.
 */
using UnityEngine;

public class menu_button : MonoBehaviour {
	public GameObject charObjL;
	public GameObject charObjR;
	/// <summary>
	/// Starts at 0, so the first step spawns characters at once.
	/// </summary>
	private int gentimer;
	private int tut_current = 1;

	void Start () {
	}
	
	void FixedUpdate () {
		gentimer--;
		if (gentimer <= 0 && gameObject.name == "user") {
			gentimer = 200;
			Instantiate(charObjL,new Vector2(-4,2.5f),Quaternion.identity);
			Instantiate(charObjR,new Vector2(4,-2.5f),Quaternion.identity);
		}
		if (gameObject.name == "user" || gameObject.name == "tut") {
			game_class.BackButton ();
		}
	}
	void OnMouseDown(){
		if (gameObject.name == "user") {
			Application.LoadLevel(1);
		}

		if (gameObject.name == "coin_tut") {
			Application.LoadLevel(2);
		}
		if (gameObject.name == "tut") {
			if (tut_current == 1) {
				tut_current++;
				gameObject.GetComponent<SpriteRenderer>().sprite = Sprite.Create((Texture2D)Resources.Load("tut_"+tut_current),new Rect(0f,0f,720,1280),new Vector2(0.5f,0.5f));
			} else {
				Application.LoadLevel(0);
			}
		}
		if (gameObject.name == "button_share") {
			string message = "I've passed "+game_class.bestLevel+" level(s) in Dangerous Gamer.";
			Application.OpenURL("whatsapp://send?text="+System.Uri.EscapeDataString(message+"   https://store.example/apps/dev?id=0000000000000000000"));
		}
	}
}
