/*
 * Runs one script for several scene objects, picking behaviour by GameObject name each physics
 * step: the background swaps its day or night sprite and polls the back button, the hit text
 * removes itself after 100 steps, and the display texts mirror the shared game_class time, HP,
 * level and target.
 */
using UnityEngine;
using UnityEngine.UI;


public class game_display : MonoBehaviour {
    private int killTimer = 100;
    /// <summary>
    /// Starts true, so at Start a sprite is loaded only when game_class.timeNight is false;
    /// otherwise the scene's own sprite stays.
    /// </summary>
    private bool currentNight = true;

    // Use this for initialization
    void Start () {
        if (gameObject.name == "bg") {
            CheckNight ();
        }
    }

    private void CheckNight() {
        if (game_class.timeNight != currentNight) {
            if (game_class.timeNight) {
                
                gameObject.GetComponent<SpriteRenderer> ().sprite = Sprite.Create ((Texture2D)Resources.Load ("night"), new Rect (0f, 0f, 1000, 800), new Vector2 (0.5f, 0.5f));

            } else {
                gameObject.GetComponent<SpriteRenderer> ().sprite = Sprite.Create ((Texture2D)Resources.Load ("day"), new Rect (0f, 0f, 1000f, 800f), new Vector2 (0.5f, 0.5f));
            
            }
            // Recording the state makes the sprite reload only when day and night flip, not on
            // every step.
            currentNight = game_class.timeNight;
        }
    }

    void FixedUpdate () {
        if (gameObject.name == "bg") {
            game_class.BackButton ();
            CheckNight ();
        }
        if (gameObject.name == "text_hit(Clone)") {
            killTimer--;
            if (killTimer == 0) {
                Destroy (gameObject);
            }
        }
        if (gameObject.name == "display_day") {
            if (game_class.timeNight) {
                // Multiplying by 0.02 turns remaining steps into seconds for a 0.02 s fixed step,
                // so 800 steps show as 16s.
                gameObject.GetComponent<TextMesh> ().text = "Night:"+Mathf.Round(game_class.timeChange*0.02f)+"s";
            } else {
                gameObject.GetComponent<TextMesh> ().text = "Day:"+Mathf.Round(game_class.timeChange*0.02f)+"s";
            }
        }
        if (gameObject.name == "display_hp") {
            gameObject.GetComponent<TextMesh> ().text = "HP:" + game_class.userHP;
            // HP is shown in red during night.
            if (game_class.timeNight) {
                gameObject.GetComponent<TextMesh> ().color = Color.red;
            } else {
                gameObject.GetComponent<TextMesh> ().color = Color.white;
            }
        }
        if (gameObject.name == "display_level") {
            gameObject.GetComponent<TextMesh> ().text = "LV."+game_class.userLevel;

        }
        if (gameObject.name == "display_target") {
            gameObject.GetComponent<TextMesh> ().text = "Target: "+game_class.userTarget;

        }
    }
}
