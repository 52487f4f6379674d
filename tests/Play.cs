using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state, as they do in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays Unity's part for a test: each starts as a fresh install, builds its objects as a scene
/// would hold them and feeds a player's touches.
/// </summary>
public abstract class Play
{
	// The game's static fields as a new process has them.
	static readonly Dictionary<FieldInfo, object> fresh = new Dictionary<FieldInfo, object>();
	readonly Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();

	static Play()
	{
		foreach (Type type in typeof(AppController).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					fresh[field] = field.GetValue(null);
	}

	protected Play()
	{
		Engine.Reset();
		foreach (KeyValuePair<FieldInfo, object> field in fresh)
			field.Key.SetValue(null, field.Value);
		Add<GoogleAnalytics>();
		Add<SoundPoolInit>();
	}

	protected static T Add<T>(GameObject obj = null) where T : Component
	{
		return (T)(obj ?? new GameObject(typeof(T).Name)).AddComponent(typeof(T));
	}

	protected static GameObject Obj(params Type[] components)
	{
		GameObject obj = new GameObject("Object");
		foreach (Type component in components)
			obj.AddComponent(component);
		return obj;
	}

	/// <summary>
	/// An object with script T and a collider at the screen point (x, y).
	/// </summary>
	protected static T Button<T>(float x, float y) where T : Component
	{
		GameObject obj = Obj(typeof(BoxCollider2D));
		obj.transform.position = Camera.main.ScreenToWorldPoint(new Vector2(x, y));
		return Add<T>(obj);
	}

	protected T Wire<T>(T script) where T : Component
	{
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(GameObject) && field.GetValue(script) == null)
				field.SetValue(script, Named(field.Name));
		return script;
	}

	/// <summary>
	/// The scene's object of that name, made on first use with an Animator and a SpriteRenderer;
	/// Wire gives it to every unset GameObject field of that name, as the inspector would.
	/// </summary>
	protected GameObject Named(string name)
	{
		if (!scene.TryGetValue(name, out GameObject obj))
		{
			scene[name] = obj = Obj(typeof(Animator), typeof(SpriteRenderer));
			obj.name = name;
		}
		return obj;
	}

	/// <summary>
	/// Gives the decoration a sprite and the eating script that copies it.
	/// </summary>
	protected static an Eatable(GameObject decoration)
	{
		((SpriteRenderer)decoration.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load("Decoration/Placed", typeof(Sprite));
		return Add<an>(decoration);
	}

	protected static void Tap(float x, float y)
	{
		Input.SetTouch(new Vector2(x, y), TouchPhase.Began);
		Engine.Step(0.1f);
		Input.SetTouch(new Vector2(x, y), TouchPhase.Ended);
		Engine.Step(0.1f);
		Input.ClearTouch();
	}

	protected static void Run(float seconds)
	{
		for (float time = 0; time < seconds; time += 0.25f)
			Engine.Step(0.25f);
	}

	/// <summary>
	/// Nothing is loaded for the first seconds, and the level is loaded within the next.
	/// </summary>
	protected static void LoadsAfter(float first, float next, int level)
	{
		Run(first);
		Assert.Equal(0, Application.loadedLevel);
		Run(next);
		Assert.Equal(level, Application.loadedLevel);
	}

	protected static Animator Anim(GameObject obj)
	{
		return (Animator)obj.GetComponent(typeof(Animator));
	}

	protected static string SpriteOf(GameObject obj)
	{
		return ((SpriteRenderer)obj.GetComponent(typeof(SpriteRenderer))).sprite.name;
	}

	protected static bool Asked(string record)
	{
		return Engine.records.Contains(record);
	}
}
