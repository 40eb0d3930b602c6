/*
 * Projectile aimed once at the "user" object; it removes itself after 500 physics steps or on its
 * first collision, spawning a hit effect and costing the user 15 HP if it strikes by day.
 */
using UnityEngine;

public class game_atk : MonoBehaviour {

	public int atk_type;
	public float atk_speed = 5f;
	private int killTimer = 500;
	public GameObject effectHit;
	
	// Use this for initialization
	void Start () {
		float dir_x = gameObject.GetComponent<Transform>().position.x - GameObject.Find ("user").GetComponent<Transform>().position.x;
		float dir_y = gameObject.GetComponent<Transform>().position.y - GameObject.Find ("user").GetComponent<Transform>().position.y;
		// Direction points from the user to the projectile, so the negative speed aims it at the
		// user; it is never steered again.
		gameObject.GetComponent<Rigidbody2D>().velocity = game_class.speedZ(-5f, dir_x, dir_y); 
	}
	
	void FixedUpdate () {
		killTimer--;
		if (killTimer == 0)
		{
			Destroy (gameObject);
		}

	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		float pos_x = gameObject.GetComponent<Transform>().position.x;
		float pos_y = gameObject.GetComponent<Transform>().position.y;
		// Damage applies only while timeNight is false.
		if (coll.gameObject.name == "user" & game_class.timeNight == false)
		{
			game_class.updateHP(-15);
		}
		Instantiate (effectHit, new Vector2(pos_x, pos_y), Quaternion.identity);
		Destroy(gameObject);
	}
}
