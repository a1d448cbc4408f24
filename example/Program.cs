// The start: does the part of Unity's host that these scripts need. Build() makes the scene and
// Frame(line) runs one frame with the line's held keys, touches and button messages.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Program
{
	/// <summary>
	/// Objects already sent Start, so each gets it once, on the first Frame that finds it active.
	/// </summary>
	static HashSet<GameObject> started = new HashSet<GameObject>();

	/// <summary>
	/// Resets the static scene list, started set and clock, so each call, as in every test, begins
	/// at time 0; deltaTime 0.1 gives ten frames per second.
	/// </summary>
	public static void Build()
	{
		GameObject.all.Clear();
		started.Clear();
		Time.time = 0;
		Time.deltaTime = 0.1f;

		// NGameMenu.Instance and SoundPlayer.Instance are set by these components' Start, so only
		// once the first Frame runs.
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<NGameMenu>();
		SoundPlayer sound = menu.AddComponent<SoundPlayer>();
		sound.AUDIO = menu.AddComponent<AudioSource>();
		sound.clips = new AudioClip[] { new AudioClip { name = "loose" } };

		GameObject p = Make("Player", "PLAYER");
		p.AddComponent<Animation>();
		PlayerControllerScr player = p.AddComponent<PlayerControllerScr>();
		player.text = p.AddComponent<UILabel>();
		player.Health = 100;
		player.speed_move = 5;
		player.speed_rotate = 90;
		player.Need_Reload = true;
		player.CountPatronInMagazine = player.currentCountPatronInMagazine = 5;
		player.AUDIO1 = p.AddComponent<AudioSource>();
		player.AUDIO1.clip = new AudioClip { name = "shot" };
		player.AUDIO2 = p.AddComponent<AudioSource>();
		player.AUDIO2.clip = new AudioClip { name = "heal" };
		player.Effects = new GameObject[] { new GameObject("flash") };
		player.Effects[0].SetActive(false);

		Make("Enemy", "Enemy").AddComponent<EnemyControllerScr>().health = 2;
		Make("Spike", null).AddComponent<PatronEnemyControllerScr>().Strange = 4;
		Make("Small", "HP1");
		Make("Big", "HP2");

		// No Collider, since Make isn't used, so it can't be named in a touch pair.
		NonStopRotateOrMove mover = new GameObject("Mover").AddComponent<NonStopRotateOrMove>();
		mover.MoveIt = mover._moveX = mover.RotateIt = mover._RotX = true;
		mover.moveX = 1;
		mover.maxX = 0.25f;
		mover.RotX = 90;
	}

	static GameObject Make(string name, string tag)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.AddComponent<Collider>();
		return g;
	}

	static Collider Touching(string name)
	{
		GameObject g = GameObject.Find(name);
		return g == null ? null : g.GetComponent<Collider>();
	}

	/// <summary>
	/// Per frame: Start to newly active objects, the words, Update to active objects, then keys
	/// cleared, clock advanced and destroyed objects dropped; objects made while words are handled
	/// get Update before their Start next frame.
	/// </summary>
	public static void Frame(string line)
	{
		foreach (GameObject g in GameObject.all.FindAll(g => g.activeSelf))
			if (started.Add(g))
				g.SendMessage("Start");

		foreach (string word in line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
		{
			KeyCode key;
			string[] pair = word.Split('+');
			Collider a = Touching(pair[0]), b = pair.Length == 2 ? Touching(pair[1]) : null;
			// TryParse accepts numbers too, so IsDefined is needed: "4" holds UpArrow, "42" falls
			// through.
			if (Enum.TryParse(word, out key) && Enum.IsDefined(typeof(KeyCode), key))
				Input.held.Add(key);
			else if (a != null && b != null)
			{
				a.gameObject.SendMessage("OnTriggerEnter", b);
				b.gameObject.SendMessage("OnTriggerEnter", a);
			}
			else if (pair.Length == 2 || !GameObject.Find("Player").SendMessage(word))
				Console.WriteLine("skipped: " + word);
		}

		foreach (GameObject g in GameObject.all.FindAll(g => g.activeSelf))
			g.SendMessage("Update");
		Input.held.Clear();
		Time.time += Time.deltaTime;
		// The half-frame margin absorbs float drift in the summed clock, so a destroyAt of 2.1
		// goes at the frame end where time reads about 2.1.
		GameObject.all.RemoveAll(g => g.destroyAt < Time.time + Time.deltaTime / 2);
	}

	public static void Main()
	{
		Build();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Frame(line);
			GameObject player = GameObject.Find("Player"), enemy = GameObject.Find("Enemy");
			Transform p = player.transform, m = GameObject.Find("Mover").transform;
			Console.WriteLine("time {0:F1} player {1} facing {2} health {3} magazine {4} enemy {5} mover {6} facing {7} {8}",
				Time.time, p.position, p.rotation * new Vector3(0, 0, 1), player.GetComponent<UILabel>().text,
				player.GetComponent<PlayerControllerScr>().currentCountPatronInMagazine,
				enemy == null ? "gone" : enemy.GetComponent<EnemyControllerScr>().health.ToString(),
				m.position, m.rotation * new Vector3(0, 0, 1), NGameMenu.Instance.State);
		}
	}
}
