/*
 * Drives the player each physics step: flips the sprite to its movement direction, spawns objects
 * on a timer and counts down day and night in game_class.
 */
using UnityEngine;

public class game_user : MonoBehaviour {
	public GameObject compObject;
	public GameObject boxObject;
	public GameObject moonObject;
	private int gen_timer = 200;

	// Use this for initialization
	void Start () {
		game_class.resetVar ();
	}
	
	void FixedUpdate () {
		if (gameObject.GetComponent<Rigidbody2D> ().velocity.x < 0) {
			gameObject.GetComponent<SpriteRenderer> ().flipX = true;
		} else {
			gameObject.GetComponent<SpriteRenderer> ().flipX = false;
		}
		gen_timer--;
		if (gen_timer == 0){
			// Shrinks 5 steps per level, floored at 100, so level 4 gives 180.
			gen_timer = 200-game_class.userLevel*5;
			if (gen_timer < 100) {
				gen_timer = 100;
			}
			// Integer division makes whole positions from -6 to 5.
			float pos_x = Random.Range(-60,60)/10;
			float pos_y = Random.Range(-60,60)/10;
			Instantiate(compObject,new Vector2(pos_x,pos_y),Quaternion.identity);
			// Range(1,5) yields 1 to 4, so an item comes on one spawn in four, and a moon on one
			// item in four.
			if(Random.Range(1,5) == 1){
				pos_x = Random.Range(-60,60)/10;
				pos_y = Random.Range(-60,60)/10;
				if(Random.Range(1,5) == 1){
					Instantiate(moonObject,new Vector2(pos_x,pos_y),Quaternion.identity);
				}else{
					Instantiate(boxObject,new Vector2(pos_x,pos_y),Quaternion.identity);
				}
			}
		}
		game_class.timeChange--;
		if (game_class.timeChange == 0) {
			game_class.timeNight = !game_class.timeNight;
			game_class.timeChange = 800;
		}
	}
}
