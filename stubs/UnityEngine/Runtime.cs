/*
 * Stand-in for the Unity engine, not Unity itself: the player loop that the host drives frame by
 * frame in simulated time, scene loading, input, resources, line casts and preferences kept in a
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// The player loop. The host registers its scenes, builds the first one and calls Frame.
	/// </summary>
	public static class engine
	{
		public static float step = 1f / 60f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>
		/// Set by the host: the object touched in the next frame, which gets OnMouseDown.
		/// </summary>
		public static GameObject tapped;
		internal static List<MonoBehaviour> fresh = new List<MonoBehaviour>();
		internal static List<KeyValuePair<GameObject, float>> doomed = new List<KeyValuePair<GameObject, float>>();
		internal static string nextScene;
		static int frames;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Back to the state of a program that has just started.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			fresh.Clear();
			doomed.Clear();
			nextScene = null;
			tapped = null;
			frames = 0;
			Time.time = 0f;
			Input.keys.Clear();
			GUI.click = null;
			GUI.drawn.Clear();
			PlayerPrefs.values = null;
			Social.Active = new Social.Local();
		}

		/// <summary>
		/// Takes an object and its children out of the scene, as a prefab the host hands on.
		/// </summary>
		public static void Asset(GameObject g)
		{
			objects.Remove(g);
			foreach (Transform child in g.transform)
			{
				Asset(child.gameObject);
			}
		}

		/// <summary>
		/// Awake on every new component, then Start, then FixedUpdate, Update, LateUpdate and OnGUI;
		/// at the end, the destroyed objects go and a loaded scene replaces the old one.
		/// </summary>
		public static void Frame()
		{
			Time.time = frames * step;
			Time.deltaTime = step;
			while (fresh.Count > 0)
			{
				List<MonoBehaviour> batch = fresh.FindAll(m => objects.Contains(m.gameObject));
				fresh.Clear();
				batch.ForEach(m => Send(m, "Awake"));
				batch.ForEach(m => Send(m, "Start"));
			}
			GUI.drawn.Clear();
			if (tapped)
			{
				tapped.components.FindAll(c => c is MonoBehaviour).ForEach(m => Send((MonoBehaviour)m, "OnMouseDown"));
			}
			tapped = null;
			foreach (string message in new string[] { "FixedUpdate", "Update", "LateUpdate", "OnGUI" })
			{
				List<MonoBehaviour> live = new List<MonoBehaviour>();
				foreach (GameObject o in objects)
				{
					if (o.active)
					{
						o.components.ForEach(c => { if (c is MonoBehaviour && c.enabled && !fresh.Contains((MonoBehaviour)c)) live.Add((MonoBehaviour)c); });
					}
				}
				live.ForEach(m => Send(m, message));
			}
			GUI.click = null;
			Input.keys.Clear();
			foreach (KeyValuePair<GameObject, float> d in doomed.ToArray())
			{
				if (d.Value <= Time.time)
				{
					doomed.Remove(d);
					Remove(d.Key);
				}
			}
			if (nextScene != null)
			{
				foreach (GameObject o in objects.ToArray())
				{
					if (!o.kept && (o.transform.parent == null || !o.transform.parent.gameObject.kept))
					{
						Remove(o);
					}
				}
				string scene = nextScene;
				nextScene = null;
				scenes[scene]();
			}
			frames++;
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (Transform child in g.transform)
			{
				Remove(child.gameObject);
			}
		}

		/// <summary>
		/// Calls the message method of that name, private or not, if the script has one; an
		/// exception is logged and the frame goes on, as in Unity.
		/// </summary>
		static void Send(MonoBehaviour m, string message)
		{
			string id = m.GetType().FullName + "." + message;
			if (!methods.ContainsKey(id))
			{
				methods[id] = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			}
			try
			{
				methods[id]?.Invoke(m, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Input
	{
		/// <summary>
		/// The keys pressed in this frame, set by the host.
		/// </summary>
		public static HashSet<string> keys = new HashSet<string>();

		public static bool GetKeyDown(string name)
		{
			return keys.Contains(name);
		}
	}

	public static class Screen
	{
		public static int width = 1600;
		public static int height = 800;
	}

	public static class Application
	{
		/// <summary>
		/// The scene is built at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			engine.nextScene = name;
		}
	}

	public static class Resources
	{
		public static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>
		/// The host's prefab of that name, else a texture for the picture at folder/path.png,
		/// else null.
		/// </summary>
		public static Object Load(string path)
		{
			if (path != null && prefabs.ContainsKey(path))
			{
				return prefabs[path];
			}
			if (File.Exists(Path.Combine(folder, path + ".png")))
			{
				Texture2D t = new Texture2D(1, 1);
				t.name = path;
				return t;
			}
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public struct RaycastHit
	{
	}

	public static class Physics
	{
		/// <summary>
		/// True where the segment from start to end passes through an enabled collider, a unit box
		/// around its object; a collider that holds start is not hit.
		/// </summary>
		public static bool Linecast(Vector3 start, Vector3 end)
		{
			foreach (GameObject o in engine.objects)
			{
				Collider c = o.collider;
				if (c != null && c.enabled && o.active && !Crosses(start, start, o.transform.position) && Crosses(start, end, o.transform.position))
				{
					return true;
				}
			}
			return false;
		}

		static bool Crosses(Vector3 a, Vector3 b, Vector3 box)
		{
			float[] from = { a.x - box.x, a.y - box.y, a.z - box.z };
			float[] along = { b.x - a.x, b.y - a.y, b.z - a.z };
			float enter = 0f;
			float leave = 1f;
			for (int i = 0; i < 3; i++)
			{
				if (along[i] == 0f)
				{
					if (Math.Abs(from[i]) >= 0.5f)
					{
						return false;
					}
					continue;
				}
				float t0 = (-0.5f - from[i]) / along[i];
				float t1 = (0.5f - from[i]) / along[i];
				enter = Math.Max(enter, Math.Min(t0, t1));
				leave = Math.Min(leave, Math.Max(t0, t1));
			}
			return enter < leave;
		}
	}

	/// <summary>
	/// Strings by key, kept in a file so that they outlive the program.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string file = "playerprefs.json";
		internal static Dictionary<string, string> values;

		static Dictionary<string, string> All()
		{
			if (values == null)
			{
				values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
			}
			return values;
		}

		public static bool HasKey(string key)
		{
			return All().ContainsKey(key);
		}

		public static string GetString(string key)
		{
			string value;
			return All().TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			All()[key] = value ?? string.Empty;
			File.WriteAllText(file, JsonSerializer.Serialize(values));
		}
	}
}
