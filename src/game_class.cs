/*
 * Static game state shared by all scripts: night flag, level, hits left to reach the next level,
 * HP capped at 100, and a best level kept in user_info.xml under the persistent data path.
 * read_user_info loads the best level or creates the file, and check_best saves it when beaten.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Text;

public class game_class {
	public static bool timeNight = true;
	public static int timeChange = 800;
	public static int userLevel = 1;
	public static int bestLevel = 1;
	public static int userTarget = 5;
	public static int userHP = 100;
	public static float user_speed_x = 5;
	public static float user_speed_y = 5;


	public static GameObject effectHitObject;

	/// <summary>
	/// Restores the run values but keeps bestLevel and the speed fields.
	/// </summary>
	public static void resetVar(){
		timeNight = true;
		timeChange = 800;
		userLevel = 1;
		userTarget = 5;
		userHP = 100;
	}

	public static bool check_best()
	{
		if (userLevel > bestLevel) {
			bestLevel = userLevel;
			write_xml();
			return true;
		} else {
			return false;
		}
	}

	public static float pythZ(float pyth_x, float pyth_y)
	{
		return Mathf.Sqrt((pyth_x * pyth_x) + (pyth_y * pyth_y));
	}
	
	/// <summary>
	/// Scales the unit vector of (dir_x, dir_y) by obj_speed: (3,4) with speed 5 gives (3,4); a
	/// zero direction divides by zero and yields NaN components.
	/// </summary>
	public static Vector2 speedZ(float obj_speed, float dir_x, float dir_y)
	{
		float distance = pythZ (dir_x, dir_y);
		float full_y = dir_y / distance;
		float full_x = dir_x / distance;
		return new Vector2 (obj_speed * full_x, obj_speed * full_y);
	}

	/// <summary>
	/// At zero or below the level rises and the new target is level*2+2, so finishing level 1 gives
	/// level 2 with target 6; any overshoot is dropped.
	/// </summary>
	public static void decTarget(int reduceNo)
	{
		userTarget -= reduceNo;
		if (userTarget <= 0) {
			userLevel++;
			userTarget = userLevel * 2 + 2;
		}
	}

	/// <summary>
	/// Reaching 0 HP or less loads scene 0; the clamp to 100 runs afterwards.
	/// </summary>
	public static void updateHP(int varHP)
	{
		userHP += varHP;
		if (userHP <= 0) {
			Application.LoadLevel(0);
		}
		if (userHP > 100) {
			userHP = 100;
		}
	}

	public static void BackButton(){
		if (Input.GetKeyDown(KeyCode.Escape)) {

			// Escape quits from scene 0 and returns to scene 0 from scenes 1 to 3; other scenes
			// ignore it.
			if(Application.loadedLevel == 0){
				Application.Quit();
			}


			if(Application.loadedLevel == 1){
				Application.LoadLevel(0);
			}

			if(Application.loadedLevel == 2){
				Application.LoadLevel(0);
			}
			
			if(Application.loadedLevel == 3){
				Application.LoadLevel(0);
			}
		}
	}

	public static void write_xml()
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		if (File.Exists (Application.persistentDataPath + "/user_info.xml")) {
			doc.LoadXml(File.ReadAllText(Application.persistentDataPath + "/user_info.xml"));
			
			XmlElement root = doc.DocumentElement;
			XmlNode user_score = doc.GetElementsByTagName("user_score")[0];
			user_score.InnerText = bestLevel.ToString();
			
			// Appending an existing node moves it, so user_score ends up as the root's last child.
			root.AppendChild(user_score);
			
			doc.Save (Application.persistentDataPath + "/user_info.xml");
		} else {
			UTF8Encoding encoding = new UTF8Encoding(false); 
			string content = "<info><app_version>1</app_version><user_score>" + bestLevel + "</user_score>";
			content += "</info>";
			File.WriteAllText(Application.persistentDataPath + "/user_info.xml", content, encoding);
		}
		Debug.Log (Application.persistentDataPath);
	}
	
	public static void read_user_info()
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		Debug.Log (Application.persistentDataPath);
		
		if (File.Exists (Application.persistentDataPath + "/user_info.xml")) {
			doc.LoadXml(File.ReadAllText(Application.persistentDataPath + "/user_info.xml"));
			bestLevel = System.Int32.Parse(doc.GetElementsByTagName("user_score")[0].InnerText) ;
		} else {
			write_xml();
		}
	}
}
