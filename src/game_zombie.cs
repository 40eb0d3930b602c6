/*
 * Launches an object at its set speed on start and removes it after 50 physics steps or on its
 * first collision.
 */
using UnityEngine;

public class game_zombie : MonoBehaviour {

	public float speed_x;
	public float speed_y;
	private int kill_timer = 50;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (speed_x, speed_y);
	}
	
	void FixedUpdate () {
		kill_timer--;
		if (kill_timer == 0) {
			Destroy(gameObject);
		}
	}
	void OnCollisionEnter2D(Collision2D coll){
		Destroy (gameObject);

	}
}
