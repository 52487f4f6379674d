// Stand-in for Unity 4's UnityEngine objects and components: just the members that the game's
// scripts call, doing their plain work on the engine stand-in (Engine.cs) instead of Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int created;
		internal readonly int order = created++;
		internal bool destroyed;
		public string name;

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				foreach (Component component in gameObject.components)
					component.destroyed = true;
				Engine.objects.Remove(gameObject);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf => active;
		public Collider2D collider2D => (Collider2D)GetComponent(typeof(Collider2D));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(obj => obj.active && obj.name == name);
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			component.name = name;
			if (component is MonoBehaviour behaviour)
				behaviour.addedFrame = Engine.frame;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the method of that name, with no arguments, on every component; one that returns
		/// IEnumerator is started as a coroutine of its component.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
				Engine.Call(component, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Collider2D collider2D => gameObject.collider2D;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal int addedFrame;
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool OverlapPoint(Vector2 point)
		{
			return false;
		}
	}

	/// <summary>
	/// A box one world unit square centred on the object's position.
	/// </summary>
	public class BoxCollider2D : Collider2D
	{
		internal override bool OverlapPoint(Vector2 point)
		{
			Vector3 centre = transform.position;
			return Math.Abs(point.x - centre.x) <= 0.5f && Math.Abs(point.y - centre.y) <= 0.5f;
		}
	}

	public static class Physics2D
	{
		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			List<Collider2D> found = new List<Collider2D>();
			foreach (GameObject obj in Engine.objects)
				foreach (Component component in obj.components)
					if (obj.activeSelf && component is Collider2D collider && collider.enabled && collider.OverlapPoint(point))
						found.Add(collider);
			return found.ToArray();
		}

		/// <summary>
		/// The collider with the lowest z at the point; of equal ones, the first created.
		/// </summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			Collider2D nearest = null;
			foreach (Collider2D collider in OverlapPointAll(point))
				if (nearest == null || collider.transform.position.z < nearest.transform.position.z ||
				    collider.transform.position.z == nearest.transform.position.z && collider.order < nearest.order)
					nearest = collider;
			return nearest;
		}
	}

	/// <summary>
	/// Records the triggers set, in order, for the host to read.
	/// </summary>
	public class Animator : Behaviour
	{
		public readonly List<string> triggersSet = new List<string>();

		public void SetTrigger(string name)
		{
			triggersSet.Add(name);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>
	/// Orthographic, keeping its size as Unity does: 6.4 world units from the centre to the top
	/// edge, so a unit is Screen.height / 12.8 pixels up and Screen.width / (12.8 * aspect) across
	/// (100 both ways on the 720 x 1280 reference); world origin at the screen's centre.
	/// </summary>
	public class Camera : Behaviour
	{
		static Camera current;
		public float aspect = (float)Screen.width / Screen.height;

		public static Camera main
		{
			get
			{
				if (!current)
					current = (Camera)new GameObject("Main Camera").AddComponent(typeof(Camera));
				return current;
			}
		}

		float across => Screen.width / (12.8f * aspect);
		float up => Screen.height / 12.8f;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3((position.x - Screen.width / 2f) / across, (position.y - Screen.height / 2f) / up, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x * across + Screen.width / 2f, position.y * up + Screen.height / 2f, position.z);
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
	}

	public class Texture2D : Object
	{
		public int width { get; }
		public int height { get; }
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			Array.Fill(pixels, Color.white);
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(Color[] colors)
		{
			colors.CopyTo(pixels, 0);
		}

		public Color GetPixel(int x, int y)
		{
			return pixels[y * width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[y * width + x] = color;
		}

		public void Apply()
		{
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}

	/// <summary>
	/// The art is missing: every sprite asked for is a blank placeholder (white, opaque, 100 x 100)
	/// named after its path, and the load is recorded.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			Engine.Record("Resources.Load " + path);
			Sprite sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
			sprite.name = path;
			return sprite;
		}
	}

	/// <summary>
	/// Scenes are not written: LoadLevel unloads the current one and the host builds the next.
	/// </summary>
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static void LoadLevel(int index)
		{
			Engine.Record("LoadLevel " + index);
			loadedLevel = index;
			foreach (GameObject obj in Engine.objects.ToArray())
				if (!obj.kept)
					Object.Destroy(obj);
		}

		public static void Quit()
		{
			Engine.Record("Quit");
		}

		public static void OpenURL(string url)
		{
			Engine.Record("OpenURL " + url);
		}
	}

	public enum RuntimePlatform
	{
		Android
	}

	/// <summary>
	/// Values persist in PlayerPrefs.txt in the working directory, one "key=value" a line.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (System.IO.File.Exists(file))
						foreach (string line in System.IO.File.ReadAllLines(file))
							values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
				}
				return values;
			}
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out int value) ? value : 0;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values)
				lines.Add(pair.Key + "=" + pair.Value);
			System.IO.File.WriteAllLines(file, lines);
		}

		internal static void Reset()
		{
			values = null;
			System.IO.File.Delete(file);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
