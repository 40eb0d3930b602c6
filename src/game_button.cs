/*
 * On-screen control whose behavior depends on its object name: each arrow click adds or subtracts
 * 2 on one axis of the user's velocity, and "button_B" trades 10 HP for four spawned objects at
 * the user's position.
 */
using UnityEngine;

public class game_button : MonoBehaviour {

	public GameObject zombieObject1;
	public GameObject zombieObject2;
	public GameObject zombieObject3;
	public GameObject zombieObject4;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Only the up button follows the user, staying 1 unit left of it and 2 below; the other
		// buttons are not moved here.
		if (gameObject.name == "button_up") {
			float pos_x = GameObject.Find ("user").GetComponent<Transform>().position.x - 1;
			float pos_y = GameObject.Find ("user").GetComponent<Transform>().position.y - 2;
			gameObject.GetComponent<Transform>().position = new Vector2(pos_x, pos_y);
		}
	}

	void OnMouseDown() {
		float velo_x = GameObject.Find("user").GetComponent<Rigidbody2D>().velocity.x;
		float velo_y = GameObject.Find("user").GetComponent<Rigidbody2D>().velocity.y;

		// A step is taken only if the new speed stays strictly inside ±8, so from 6 the step to 8
		// is refused.
		if (gameObject.name == "button_up" && velo_y + 2 < 8) {
			GameObject.Find("user").GetComponent<Rigidbody2D>().velocity = new Vector2(velo_x, velo_y + 2);
		}
		if (gameObject.name == "button_down" && velo_y - 2 > -8) {
			GameObject.Find("user").GetComponent<Rigidbody2D>().velocity = new Vector2(velo_x, velo_y - 2);
		}
		if (gameObject.name == "button_right" && velo_x + 2 < 8) {
			GameObject.Find("user").GetComponent<Rigidbody2D>().velocity = new Vector2(velo_x + 2, velo_y);
		}
		if (gameObject.name == "button_left" && velo_x - 2 > -8) {
			GameObject.Find("user").GetComponent<Rigidbody2D>().velocity = new Vector2(velo_x - 2, velo_y);
		}
		// HP must exceed 10, so the 10 HP cost leaves at least 1 and never triggers the scene
		// reload in updateHP.
		if (gameObject.name == "button_B" && game_class.userHP > 10 ) {
			game_class.updateHP(-10);
			float pos_x = GameObject.Find ("user").GetComponent<Transform> ().position.x;
			float pos_y = GameObject.Find ("user").GetComponent<Transform> ().position.y;
			Instantiate (zombieObject1, new Vector2 (pos_x, pos_y), Quaternion.identity);
			Instantiate (zombieObject2, new Vector2 (pos_x, pos_y), Quaternion.identity);
			Instantiate (zombieObject3, new Vector2 (pos_x, pos_y), Quaternion.identity);
			Instantiate (zombieObject4, new Vector2 (pos_x, pos_y), Quaternion.identity);
		}
	}
}
