using UnityEngine;

public static class Program
{
	static void Main ()
	{
		Load ();
		System.Console.Write (Show ());
		string line;
		while ((line = System.Console.ReadLine ()) != null)
			System.Console.Write (Do (line));
	}

	static GameObject Add (string name, GameObject parent, float x, float y, float z, string text = null)
	{
		GameObject o = new GameObject (name);
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3 (x, y, z);
		if (text != null)
			o.AddComponent<GUIText> ().text = text;
		return o;
	}

	public static void Load ()
	{
		Engine.Clear ();
		GameObject camera = Add ("Main Camera", null, 0, 1, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();

		//预制体
		GameObject feiPan = Add ("FeiPan", null, 0, 0, 0);
		GameObject target = Add ("Target", feiPan, 0, 0, 0);
		target.tag = "Target";
		target.AddComponent<Collider> ();
		// Inactive, so Find and FindObjectsOfType skip this prefab and its Target child, and the
		// child's collider is neither drawn nor hit.
		feiPan.SetActive (false);

		GameObject manager = Add ("GameManager", null, 0, 0, 0);
		manager.AddComponent<AudioSource> ();
		manager.AddComponent<FeiPanController> ().prefab_FeiPan = feiPan;
		manager.AddComponent<GameManager> ();

		Add ("StartUI", null, 0.45f, 0.45f, 0, "开始游戏").AddComponent<StartUI> ();

		GameObject game = Add ("GameUI", null, 0, 0, 0);
		Add ("time", game, 0.05f, 0.95f, 0, "时间:20秒");
		Add ("score", game, 0.7f, 0.95f, 0, "分数：0分");
		game.AddComponent<GameUI> ();

		GameObject end = Add ("EndUI", null, 0, 0, 0);
		Add ("score", end, 0.4f, 0.6f, 0, "");
		Add ("reset", end, 0.45f, 0.4f, 0, "再来一次").AddComponent<ResetUI> ();
		end.AddComponent<EndUI> ();

		GameObject gun = Add ("Gun", null, 0, -1, -5);
		gun.AddComponent<AudioSource> ();
		gun.AddComponent<GunController> ();
		Add ("Point", gun, 0, -1, -4).AddComponent<LineRenderer> ();
		// One 0.1 s frame runs Awake and Start before the first Show.
		Engine.Frame (0.1f, false);
	}

	public static string Do (string command)
	{
		string[] words = command.Split (' ');
		if (words [0] == "wait") {
			// The wait is counted in 0.1 s frames, so "wait 1.1" runs 11 frames; rounding the
			// bound stops float error from adding or dropping a frame.
			for (int i = 0; i < System.MathF.Round (float.Parse (words [1]) * 10); i++)
				Engine.Frame (0.1f, false);
		} else {
			// Other commands are "move x y" or "click x y" in screen pixels; only "click" presses
			// the button, and only for this one frame.
			Input.mousePosition = new Vector3 (float.Parse (words [1]), float.Parse (words [2]), 0);
			Engine.Frame (0.1f, words [0] == "click");
		}
		return Show ();
	}

	static string Show ()
	{
		string screen = "";
		foreach (GUIText t in Object.FindObjectsOfType<GUIText> ()) {
			Vector3 p = t.gameObject.transform.position;
			// Text positions are screen fractions, so 0.45, 0.45 prints as 360 270 on the 800 by
			// 600 screen.
			screen += t.text + Pixel (new Vector3 (p.x * Screen.width, p.y * Screen.height, 0)) + (t.color.Equals (Color.red) ? " red\n" : "\n");
		}
		foreach (Collider c in Object.FindObjectsOfType<Collider> ())
			screen += "disc" + Pixel (Camera.main.WorldToScreenPoint (c.gameObject.transform.position)) + "\n";
		// Show needs an active object named Point with a LineRenderer, or it throws.
		Vector3 end = GameObject.Find ("Point").GetComponent<LineRenderer> ().GetPosition (1);
		return screen + "line" + Pixel (Camera.main.WorldToScreenPoint (end)) + "\n\n";
	}

	static string Pixel (Vector3 p)
	{
		return " " + System.MathF.Round (p.x) + " " + System.MathF.Round (p.y);
	}
}
