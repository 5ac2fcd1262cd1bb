/*
 * Does the host's part that the Unity editor and player did: builds the scenes "data", "menu" and
 * "ingame" and the prefabs in code, with blank placeholder textures, runs frames through the
 * stand-in engine in stubs/, takes one command a line from standard input and prints what the
 * last frame drew, with a top-down view of the dungeon around the player in "ingame".
 */
using System;
using System.Globalization;
using UnityEngine;

public class host
{
	static GameObject player;

	public static void Main(string[] args)
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Command(line);
		}
	}

	/// <summary>
	/// Starts the program: the first scene, "data", loads "menu", which is shown.
	/// </summary>
	public static void Boot()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		engine.Reset();
		engine.scenes["data"] = Data;
		engine.scenes["menu"] = Menu;
		engine.scenes["ingame"] = Ingame;
		Resources.prefabs["chest"] = Encounter("chest");
		Resources.prefabs["monster"] = Encounter("monster");
		Data();
		Frames(2);
		Show();
	}

	/// <summary>
	/// Runs one command: click LABEL, click X Y, key up|left|right, tap NAME or wait SECONDS.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		float seconds;
		switch (words[0])
		{
			case "click":
				GUI.click = Spot(rest);
				if (GUI.click == null)
				{
					Console.WriteLine("no button \"" + rest + "\" on the screen");
					return;
				}
				Frames(2);
				break;
			case "key":
				if (rest != "up" && rest != "left" && rest != "right")
				{
					Console.WriteLine("unknown key \"" + rest + "\"");
					return;
				}
				Input.keys.Add(rest);
				Frames(2);
				break;
			case "tap":
				engine.tapped = Nearest(rest);
				if (!engine.tapped)
				{
					Console.WriteLine("nothing named \"" + rest + "\" to tap");
					return;
				}
				Frames(2);
				break;
			case "wait":
				if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					Console.WriteLine("wait how many seconds?");
					return;
				}
				Frames((int)Math.Round(seconds / engine.step));
				break;
			default:
				Console.WriteLine("unknown command \"" + line + "\"");
				return;
		}
		Show();
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			engine.Frame();
		}
	}

	/// <summary>
	/// The centre of the first button with that label in the last frame, or the pixel "X Y".
	/// </summary>
	static Vector2? Spot(string what)
	{
		string[] xy = what.Split(' ');
		float x;
		float y;
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
		{
			return new Vector2(x, y);
		}
		foreach ((string kind, Rect rect, string text) in GUI.drawn)
		{
			if (kind == "button" && text == what)
			{
				return new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
			}
		}
		return null;
	}

	/// <summary>
	/// The object of that name nearest to the player whose collider can be touched.
	/// </summary>
	static GameObject Nearest(string name)
	{
		GameObject best = null;
		foreach (GameObject o in engine.objects)
		{
			if (o.name == name && o.collider != null && o.collider.enabled && (!best || Vector3.Distance(o.transform.position, player.transform.position) < Vector3.Distance(best.transform.position, player.transform.position)))
			{
				best = o;
			}
		}
		return best;
	}

	static void Show()
	{
		foreach ((string kind, Rect rect, string text) in GUI.drawn)
		{
			if (kind == "button")
			{
				Console.WriteLine("[" + (text == string.Empty ? " " : text) + "] " + rect.x + "," + rect.y + " " + rect.width + " x " + rect.height);
			}
			else if (text != string.Empty)
			{
				Console.WriteLine(text.Replace("\n", " | "));
			}
		}
		GameObject g = GameObject.Find("gamelogic");
		if (g)
		{
			View(g.GetComponent<gamelogic>());
		}
	}

	/// <summary>
	/// Eleven by eleven tiles, north up: # wall, . floor, > exit, $ chest, a monster's first letter
	/// and the player as ^ > v < by facing.
	/// </summary>
	static void View(gamelogic gl)
	{
		int px = (int)Math.Round(gl.player.transform.position.x);
		int pz = (int)Math.Round(gl.player.transform.position.z);
		for (int z = pz + 5; z >= pz - 5; z--)
		{
			char[] row = new string(' ', 11).ToCharArray();
			foreach (tileclass t in gl.map)
			{
				if (t.z == z && Math.Abs(t.x - px) <= 5)
				{
					row[t.x - px + 5] = "#.>"[t.t];
				}
			}
			foreach (encounterclass e in gl.encounter)
			{
				if (e.z == z && Math.Abs(e.x - px) <= 5)
				{
					row[e.x - px + 5] = e.type == 0 ? '$' : e.g.name[0];
				}
			}
			if (z == pz)
			{
				row[5] = gl.facingN ? '^' : (gl.facingE ? '>' : (gl.facingS ? 'v' : '<'));
			}
			Console.WriteLine("  " + new string(row));
		}
	}

	static void Data()
	{
		new GameObject("data").AddComponent<data>();
	}

	static void Menu()
	{
		menulogic m = new GameObject("menulogic").AddComponent<menulogic>();
		m.black = new Texture2D(1, 1);
		m.map = new Texture2D(1, 1);
		m.map_door = new Texture2D(1, 1);
		m.artwork = Blank(5);
		m.artworkButton = Blank(3);
	}

	static void Ingame()
	{
		player = new GameObject("player");
		GameObject cam = new GameObject("playerCam");
		cam.AddComponent<Camera>();
		cam.transform.SetParent(player.transform);
		GameObject mapCam = new GameObject("playerCamMap");
		mapCam.AddComponent<Camera>();
		gamelogic gl = new GameObject("gamelogic").AddComponent<gamelogic>();
		gl.player = player;
		gl.playerCam = cam;
		gl.playerLight = new GameObject("playerLight");
		gl.playerCamMap = mapCam;
		gl.playerCompass = new GameObject("playerCompass");
		gl.cubeRED = Prefab("wall", true);
		gl.cubeGREEN = Prefab("floor", false);
		gl.cubeBLUE = Prefab("exit", false);
		gl.playerAttack = new GameObject("playerAttack").AddComponent<ParticleSystem>();
		gl.playerRanged = new GameObject("playerRanged").AddComponent<ParticleSystem>();
		gl.playerDamage = new GameObject("playerDamage").AddComponent<ParticleSystem>();
		gl.black = new Texture2D(1, 1);
		gl.artworkButton = Blank(7);
		gl.artworkTexture = Blank(3);
	}

	static Texture2D[] Blank(int count)
	{
		Texture2D[] t = new Texture2D[count];
		for (int i = 0; i < count; i++)
		{
			t[i] = new Texture2D(1, 1);
		}
		return t;
	}

	static GameObject Prefab(string name, bool solid)
	{
		GameObject p = new GameObject(name);
		if (solid)
		{
			p.AddComponent<Collider>();
		}
		engine.Asset(p);
		return p;
	}

	/// <summary>
	/// A chest or monster: a collider that starts disabled, a child whose renderer shows the
	/// picture, and look, which takes the taps.
	/// </summary>
	static GameObject Encounter(string name)
	{
		GameObject p = new GameObject(name);
		p.AddComponent<Collider>().enabled = false;
		GameObject picture = new GameObject("picture");
		picture.AddComponent<Renderer>();
		picture.transform.SetParent(p.transform);
		p.AddComponent<look>();
		engine.Asset(p);
		return p;
	}
}
