// The host: builds the scenes the scripts load, plays the player's input from standard input and
// prints what the player would see.
using System;
using System.Linq;
using UnityEngine;

public static class Play {
	/// <summary>
	/// The four winnable levels: the status line lists the won ones in this order, and the hub gets
	/// one link and one marker for each.
	/// </summary>
	static string[] levels = { "instructions", "level1", "level2", "level3" };
	static Texture2D blank = new Texture2D();

	/// <summary>
	/// Boots once, then prints one reply per line of standard input until input ends; an exception
	/// thrown for a line ends the program.
	/// </summary>
	public static void Main () {
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine(Do(line));
		}
	}

	public static void Boot () {
		// Engine.Start wipes every object and saved int, then calls Build for "init"; each later
		// load calls Build again with its scene name.
		Engine.Start(Build, "init");
	}

	// One line of input; returns what is printed for it.
	public static string Do (string line) {
		// name is the rest of the line, trimmed, so "show Main Camera" finds "Main Camera"; the
		// added space leaves an empty last word that the input loop skips.
		string[] words = (line + " ").Split(' ');
		string name = line.Substring(words[0].Length).Trim(), shown = "";
		GameObject player = GameObject.Find("Player");
		float seconds;
		if (words[0] == "show") {
			shown = Show(GameObject.Find(name), name) + "\n";
		} else if (words[0] == "touch" && player != null) {
			// Fakes the ball entering the named trigger; an unknown name does nothing.
			GameObject.Find(name)?.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		} else if (words[0] == "at" && player != null) {
			// Moves the ball without stepping; throws when fewer than three numbers follow.
			player.transform.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
		} else if (float.TryParse(words[0], out seconds)) {
			foreach (string[] held in words.Skip(1).Select(w => w.Split('='))) {
				if (held.Length == 2) {
					Input.axes[held[0]] = float.Parse(held[1]);
				} else if (held[0] != "") {
					Input.keys.Add(Enum.Parse<KeyCode>(held[0]));
				}
			}
			// "0.5" runs 25 steps; "0.01" runs none, since Math.Round takes 0.5 to the even 0.
			for (int i = 0; i < Math.Round(seconds / Time.step); i++) {
				Engine.Step();
			}
			// Nothing stays held into the next line.
			Input.keys.Clear();
			Input.axes.Clear();
		}
		GameObject fade = GameObject.Find("Screen Fade");
		// Looked up on every call, show lines too, so a scene without GameControl makes this
		// throw.
		GameControl control = GameObject.Find("GameControl").GetComponent<GameControl>();
		return shown + string.Format("{0} t={1:F2} fade={2:F2} won={3}", Application.loadedLevelName, Time.time,
			fade == null ? 0 : fade.GetComponent<Renderer>().material.color.a, string.Join(",", levels.Where(l => control.isLevelWon(l))));
	}

	static string Show (GameObject o, string name) {
		if (o == null) {
			return "no " + name + " here";
		}
		Material m = o.GetComponent<Renderer>()?.material;
		Rigidbody body = o.GetComponent<Rigidbody>();
		AudioSource a = o.GetComponent<AudioSource>();
		return name + " pos=" + Numbers(o.transform.position) + " facing=" + Numbers(o.transform.forward)
			+ (m == null ? "" : " colour=" + Numbers(m.color.r, m.color.g, m.color.b, m.color.a) + " offset=" + Numbers(m.mainTextureOffset.x, m.mainTextureOffset.y))
			+ (body == null ? "" : " spin=" + Numbers(body.angularVelocity))
			+ (a == null ? "" : string.Format(" volume={0:F2} pitch={1:F2} playing={2}", a.volume, a.pitch, a.isPlaying));
	}

	static string Numbers (Vector3 v) {
		return Numbers(v.x, v.y, v.z);
	}

	static string Numbers (params float[] values) {
		return "(" + string.Join(", ", values.Select(v => v.ToString("F2"))) + ")";
	}

	/// <summary>
	/// Engine calls this on every load: "init" makes the controllers and the Boot script,
	/// "winScreen" the rings and plane, and any other name the ball's course.
	/// </summary>
	static void Build (string scene) {
		if (scene == "init") {
			new GameObject("GameControl").AddComponent<GameControl>();
			GameObject music = new GameObject("Sound Control");
			music.AddComponent<AudioSource>();
			music.AddComponent<SoundControl>();
			new GameObject("Boot").AddComponent<init>();
		} else if (scene == "winScreen") {
			winFade win = new GameObject("Win").AddComponent<winFade>();
			win.ring1 = Painted("Ring1");
			win.ring2 = Painted("Ring2");
			win.colorTex = blank;
			GameObject plane = Painted("Plane");
			plane.AddComponent<winFadePlane>().plane = plane;
		} else {
			Course(scene);
		}
	}

	static GameObject Painted (string name) {
		GameObject o = new GameObject(name);
		o.AddComponent<Renderer>();
		return o;
	}

	// The ball's course, shared by the levels, "instructions" and "theHub".
	static void Course (string scene) {
		GameObject player = new GameObject("Player");
		player.tag = "playerTag";
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		player.AddComponent<AudioSource>();
		Movement move = player.AddComponent<Movement>();
		move.ring1 = Painted("Ring1");
		move.ring2 = Painted("Ring2");
		move.normalMaterial = new PhysicMaterial();
		move.slowMaterial = new PhysicMaterial();
		move.fastMaterial = new PhysicMaterial();
		move.colorTex = blank;
		Death death = player.AddComponent<Death>();
		death.deathHeight = -10;
		death.colorTex = blank;
		player.AddComponent<soundOfBall>();
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<CameraMovement>().objToFollow = player.transform;
		new GameObject("Shadow").AddComponent<BlobShadow>().objToFollow = player.transform;
		new GameObject("Sign").AddComponent<billboard>().target = camera.AddComponent<Camera>();
		Painted("Fog").AddComponent<fogPlane>();
		GameObject windmill = new GameObject("Windmill");
		windmill.AddComponent<Rigidbody>();
		windmill.AddComponent<ObjectRotation>().yRotation = 2;
		GameObject sound = new GameObject("Sound");
		foreach (string name in new[] { "Wind", "Water" }) {
			GameObject source = new GameObject(name);
			source.transform.parent = sound.transform;
			source.AddComponent<AudioSource>().volume = 0;
		}
		// Outside the hub, one link named theHub carries the current scene as level2Win; the hub
		// instead gets a link per level with level2Win "theHub", plus a level + "Win" marker.
		if (scene != "theHub") {
			Link("theHub", scene);
			return;
		}
		foreach (string level in levels) {
			Link(level, "theHub");
			new GameObject(level + "Win");
		}
		new GameObject("Hub").AddComponent<hub>();
	}

	static void Link (string levelName, string level2Win) {
		// The object is named for levelName, which is how touch and Find reach the link.
		LevelLink link = new GameObject(levelName).AddComponent<LevelLink>();
		link.levelName = levelName;
		link.level2Win = level2Win;
		link.colorTex = blank;
	}
}
