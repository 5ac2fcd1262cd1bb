/*
 * Plays the game through the example's scenes as a user would, with the example's commands, and
 * reads what was printed; each game starts over stored preferences of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class play
{
	/// <summary>
	/// Starts the program over new stored preferences.
	/// </summary>
	public static string Start()
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
		return Restart();
	}

	/// <summary>
	/// Starts the program again over the preferences that the last one stored.
	/// </summary>
	public static string Restart()
	{
		return Printed(host.Boot);
	}

	public static string Run(params string[] commands)
	{
		return Printed(() => Array.ForEach(commands, host.Command));
	}

	static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	public static data d
	{
		get { return GameObject.Find("data").GetComponent<data>(); }
	}

	public static gamelogic gl
	{
		get { return GameObject.Find("gamelogic").GetComponent<gamelogic>(); }
	}

	static int[,] steps = { { 0, 1 }, { 1, 0 }, { 0, -1 }, { -1, 0 } };

	public static int X
	{
		get { return (int)Math.Round(gl.player.transform.position.x); }
	}

	public static int Z
	{
		get { return (int)Math.Round(gl.player.transform.position.z); }
	}

	/// <summary>
	/// North, east, south or west as 0 to 3.
	/// </summary>
	public static int Facing
	{
		get { return gl.facingN ? 0 : (gl.facingE ? 1 : (gl.facingS ? 2 : 3)); }
	}

	public static void Face(int direction)
	{
		while (Facing != direction)
		{
			Run((direction - Facing + 4) % 4 == 3 ? "key left" : "key right", "wait 0.5");
		}
	}

	/// <summary>
	/// Waits until the player may act again.
	/// </summary>
	public static void Settle()
	{
		for (int i = 0; i < 40 && (i == 0 || !gl.waitForInput); i++)
		{
			Run("wait 0.5");
		}
	}

	/// <summary>
	/// The direction of a living monster next to the player, or -1.
	/// </summary>
	public static int Foe()
	{
		for (int i = 0; i < 4; i++)
		{
			if (gl.encounter.Exists(e => e.type > 0 && e.hp > 0 && e.x == X + steps[i, 0] && e.z == Z + steps[i, 1]))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Walks the shortest way over the floor to x, z, fighting every monster that comes next to
	/// the player and closing each "found!" popup.
	/// </summary>
	public static void Go(int x, int z)
	{
		for (int turn = 0; turn < 300 && d.characterHealth > 0 && (X != x || Z != z); turn++)
		{
			Step(x, z);
		}
	}

	/// <summary>
	/// One action on the way to x, z.
	/// </summary>
	public static void Step(int x, int z)
	{
		if (gl.popup == 6)
		{
			Run("click Ok");
		}
		int foe = Foe();
		Face(foe > -1 ? foe : Toward(x, z));
		Run(foe > -1 ? "click J" : "key up");
		Settle();
	}

	/// <summary>
	/// Stays until the hero falls: waits beside a monster, else rests facing the floor until one
	/// comes.
	/// </summary>
	public static void Die()
	{
		for (int turn = 0; turn < 300 && d.characterHealth > 0; turn++)
		{
			if (gl.popup == 6)
			{
				Run("click Ok");
			}
			for (int i = 0; Foe() < 0 && !Floor(X + steps[Facing, 0], Z + steps[Facing, 1], 1); i++)
			{
				Face(i);
			}
			Run(Foe() > -1 ? "click Wait" : "click Rest", "wait 2.5");
			Settle();
		}
	}

	public static string NewCharacter(string gender, string race, string kind)
	{
		return Run("click New Character", "click " + gender, "click " + race, "click " + kind, "click BEGIN");
	}

	/// <summary>
	/// From the world map into the dungeon, past the "Entering layer" popup.
	/// </summary>
	public static string Enter()
	{
		return Run("click Enter Dungeon", "wait 1", "click Start");
	}

	/// <summary>
	/// A new program, a new hero and the first layer of the first dungeon.
	/// </summary>
	public static void Dungeon(string gender = "Male", string race = "Human", string kind = "Fighter")
	{
		Start();
		NewCharacter(gender, race, kind);
		Enter();
	}

	public static bool Sees(encounterclass e)
	{
		return !Physics.Linecast(e.g.transform.position, gl.player.transform.position);
	}

	/// <summary>
	/// Walks toward the monster until it sees the hero.
	/// </summary>
	public static void Meet(encounterclass e)
	{
		while (!Sees(e))
		{
			Step(e.x, e.z);
		}
	}

	/// <summary>
	/// A fighter clears the first layer, goes down and falls on the second.
	/// </summary>
	public static void Fall()
	{
		Dungeon();
		Go(Exit.x, Exit.z);
		Run("click Ok", "wait 2", "click Start");
		Die();
	}

	public static int Toward(int x, int z)
	{
		Dictionary<(int, int), int> far = new Dictionary<(int, int), int>();
		far[(x, z)] = 0;
		Queue<(int, int)> open = new Queue<(int, int)>();
		open.Enqueue((x, z));
		while (open.Count > 0)
		{
			(int ox, int oz) = open.Dequeue();
			for (int i = 0; i < 4; i++)
			{
				(int, int) next = (ox + steps[i, 0], oz + steps[i, 1]);
				if (!far.ContainsKey(next) && (Floor(next.Item1, next.Item2, 1) || Floor(next.Item1, next.Item2, 2)))
				{
					far[next] = far[(ox, oz)] + 1;
					open.Enqueue(next);
				}
			}
		}
		int best = 0;
		int bestFar = int.MaxValue;
		for (int i = 0; i < 4; i++)
		{
			int f;
			if (far.TryGetValue((X + steps[i, 0], Z + steps[i, 1]), out f) && f < bestFar)
			{
				best = i;
				bestFar = f;
			}
		}
		return best;
	}

	public static tileclass Exit
	{
		get { return gl.map.Find(t => t.t == 2); }
	}

	static bool Floor(int x, int z, int kind)
	{
		return gl.map.Exists(t => t.x == x && t.z == z && t.t == kind);
	}
}
