/*
 * Enemy with a random type 1 to 4 for its sprite and attack prefab; it chases the user by day,
 * flees at night, and fires by day on a level-based interval. It removes itself after 1003 physics
 * steps, or on touching anything but the named bricks or a box clone, which also counts toward the
 * level target.
 */
using UnityEngine;

public class game_comp : MonoBehaviour {
	public GameObject compAtkObj1;
	public GameObject compAtkObj2;
	public GameObject compAtkObj3;
	public GameObject compAtkObj4;
	public GameObject effectHit;
	private int comp_type;
	private float pos_x;
	private float pos_y;

	private int killTimer = 1003;

	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the maximum, so the type is 1 to 4.
		comp_type = Random.Range (1, 5);
		gameObject.GetComponent<SpriteRenderer>().sprite = Sprite.Create((Texture2D)Resources.Load("char_" + comp_type),new Rect(0f,0f,400f,400f),new Vector2(0.5f,0.5f));

	}
	
	void FixedUpdate () {
		pos_x = gameObject.GetComponent<Transform> ().position.x;
		pos_y = gameObject.GetComponent<Transform> ().position.y;

		killTimer--;
		// The interval drops 10 steps per level, from 240 at level 1 to the floor of 100 at level
		// 15.
		int atkInterval = 250 - (game_class.userLevel * 10);
		if (atkInterval < 100)
		{
			atkInterval = 100;
		}

		// Firing is tied to the lifetime counter, so the first shot comes after 1003 mod interval
		// steps; at level 1 that is 43.
		if (killTimer % atkInterval == 0 & game_class.timeNight == false) {
			GenAtk ();
		}
		if (killTimer == 0)
		{
			Destroy (gameObject);

		}
	}

	void GenAtk()
	{
		if (comp_type == 1) {
			Instantiate (compAtkObj1, new Vector2 (pos_x, pos_y), Quaternion.identity);
		}
		if (comp_type == 2) {
			Instantiate (compAtkObj2, new Vector2 (pos_x, pos_y), Quaternion.identity);
		}
		if (comp_type == 3) {
			Instantiate (compAtkObj3, new Vector2 (pos_x, pos_y), Quaternion.identity);
		}
		if (comp_type == 4) {
			Instantiate (compAtkObj4, new Vector2 (pos_x, pos_y), Quaternion.identity);
		}
	}

	void Update()
	{
		float dir_x = gameObject.GetComponent<Transform>().position.x - GameObject.Find ("user").GetComponent<Transform>().position.x;
		float dir_y = gameObject.GetComponent<Transform>().position.y - GameObject.Find ("user").GetComponent<Transform>().position.y;
		if (game_class.timeNight == false) {
			// userLevel / 5 is integer division, so speed rises by 1 only every five levels: level
			// 7 gives speed 2 toward the user by day and 2 away at night.
			gameObject.GetComponent<Rigidbody2D> ().velocity = game_class.speedZ (-1f - (game_class.userLevel / 5), dir_x, dir_y); 
		} else {
			gameObject.GetComponent<Rigidbody2D> ().velocity = game_class.speedZ (1f + (game_class.userLevel / 5), dir_x, dir_y); 
		}

		if (gameObject.GetComponent<Rigidbody2D> ().velocity.x < 0) {
			gameObject.GetComponent<SpriteRenderer>().flipX = true;
		} else {
			gameObject.GetComponent<SpriteRenderer>().flipX = false;
		}
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		for (int i = 1; i <= 4; i++) {
			if(coll.gameObject.name =="brick (" + i + ")")
			{
				return;
			}
		}
		if (coll.gameObject.name == "box(Clone)")
		{
			return;
		}
		// Every other collision counts one toward the level target, whether or not it is with the
		// user.
		game_class.decTarget (1);
		if (coll.gameObject.name == "user" & game_class.timeNight == true)
		{
			game_class.updateHP(10);
		}
		Instantiate (effectHit, new Vector2(pos_x, pos_y), Quaternion.identity);
		Destroy(gameObject);
	}

}
