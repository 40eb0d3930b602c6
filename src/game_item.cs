/*
 * Removes an item after 2000 physics steps; a moon removes itself on any collision, starting an
 * 800-step night when the user hits it.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_item : MonoBehaviour {
	private int killTimer = 2000;

    void FixedUpdate() {
        killTimer--;
        if (killTimer == 0) {
            Destroy(gameObject);
        }
    }
	void OnCollisionEnter2D(Collision2D coll){
		if (gameObject.name == "moon(Clone)") {
			if (coll.gameObject.name == "user") {
				game_class.timeNight = true;
				game_class.timeChange = 800;
			}
			Destroy (gameObject);
		}
	}
}
