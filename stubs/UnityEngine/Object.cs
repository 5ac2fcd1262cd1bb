/*
 * Stand-in for the Unity engine, not Unity itself: the objects of a scene and the components that
 * the game's scripts use, with only the members they call.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Copies a game object with its children and components into the scene; the copy is
		/// named "name(Clone)".
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy(Object o)
		{
			Destroy(o, 0f);
		}

		/// <summary>
		/// The object goes at the end of the frame in which t seconds have passed.
		/// </summary>
		public static void Destroy(Object o, float t)
		{
			engine.doomed.Add(new KeyValuePair<GameObject, float>((GameObject)o, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object o)
		{
			((GameObject)o).kept = true;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool kept;

		/// <summary>
		/// A new game object stands in the scene until the host makes it an asset.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			engine.objects.Add(this);
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		internal bool active
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
		}

		public static GameObject Find(string name)
		{
			return engine.objects.Find(o => o.name == name && o.active);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return c as T;
				}
			}
			return null;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
			{
				engine.fresh.Add((MonoBehaviour)c);
			}
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject g = new GameObject(parent == null ? name + "(Clone)" : name);
			g.activeSelf = activeSelf;
			g.transform.position = transform.position;
			g.transform.eulerAngles = transform.eulerAngles;
			if (parent != null)
			{
				g.transform.SetParent(parent);
			}
			foreach (Component c in components)
			{
				if (!(c is Transform))
				{
					g.Attach(c.Clone());
				}
			}
			foreach (Transform child in transform)
			{
				child.gameObject.Copy(g.transform);
			}
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public bool enabled = true;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	/// <summary>
	/// Position and rotation in world space; a child does not follow its parent.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Transform parent;
		Vector3 angles;
		List<Transform> children = new List<Transform>();

		/// <summary>
		/// Each angle reads back between 0 and 360, as Unity gives it.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f)); }
		}

		public void SetParent(Transform p)
		{
			parent = p;
			p.children.Add(this);
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = (float)System.Math.Atan2(d.x, d.z) * 57.29578f;
			float pitch = -(float)System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * 57.29578f;
			eulerAngles = new Vector3(pitch, yaw, 0f);
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}

	public class Collider : Component
	{
	}

	public class Material
	{
		public Texture mainTexture;

		public void SetTexture(string propertyName, Texture texture)
		{
			mainTexture = texture;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component Clone()
		{
			Renderer r = (Renderer)base.Clone();
			r.material = new Material();
			r.material.mainTexture = material.mainTexture;
			return r;
		}
	}

	public class Camera : Component
	{
		/// <summary>
		/// The first enabled camera on an active object of the scene.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in engine.objects)
				{
					Camera c = o.GetComponent<Camera>();
					if (c != null && c.enabled && o.active)
					{
						return c;
					}
				}
				return null;
			}
		}
	}

	public class ParticleSystem : Component
	{
		public int emitted;

		public void Emit(int count)
		{
			emitted += count;
		}
	}

	/// <summary>
	/// Scripts derive from it; the engine finds their private message methods by name.
	/// </summary>
	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
