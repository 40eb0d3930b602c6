using UnityEngine;

public class menu_display : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (gameObject.name == "display_new") {
			game_class.read_user_info ();
			// When no new best is set, the "new" label is destroyed, but the best and current
			// labels below still update.
			if (!game_class.check_best ()) {
				Destroy(gameObject);
			}
			GameObject.Find("display_best").GetComponent<TextMesh>().text = "Best LV" + game_class.bestLevel;
			GameObject.Find("display_last").GetComponent<TextMesh>().text = "Current LV" + game_class.userLevel;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
