/*
 * Gives a spawned menu character one of sprites char_1 to char_4, sends left clones rightward and
 * right clones leftward at one unit per second, and removes it after 600 steps.
 */
using UnityEngine;

public class menu_char : MonoBehaviour {
	private int killTimer = 600;
	// Use this for initialization
	void Start () {
		int charNum = Random.Range (1, 5);
		gameObject.GetComponent<SpriteRenderer> ().sprite = Sprite.Create ((Texture2D)Resources.Load ("char_"+charNum),new Rect(0f,0f,400f,400f),new Vector2(0.5f,0.5f));
		if (gameObject.name == "char_l(Clone)") {
			gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (1, 0);
		}
		if (gameObject.name == "char_r(Clone)") {
			gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-1, 0);
		}
	}
	
	void FixedUpdate () {
		killTimer--;
		if (killTimer == 0) {
			Destroy(gameObject);
		}
	}
}
