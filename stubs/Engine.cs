// Host side of the Unity stand-in, not in Unity's API: what Unity itself would do each frame.
// The host (a test or the example) builds a scene's objects, sets their fields, feeds input and
// calls Step; Reset forgets everything, so each run starts as a fresh install.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double wake;
		}

		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static int frame;
		static double time;

		/// <summary>
		/// What the scripts asked of the outside (Android calls, ads, URLs, levels, resources), in
		/// order; each is also written as a line.
		/// </summary>
		public static readonly List<string> records = new List<string>();

		internal static void Record(string line)
		{
			records.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>
		/// One frame: Awake and OnEnable for components added before it, Start before the first
		/// Update, Update, OnGUI, then the coroutines that are due.
		/// </summary>
		public static void Step(float seconds)
		{
			frame++;
			time += seconds;
			GUI.labels.Clear();
			foreach (MonoBehaviour behaviour in Live())
				if (!behaviour.awoken && behaviour.addedFrame < frame && Running(behaviour, false))
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
					Call(behaviour, "OnEnable");
				}
			foreach (MonoBehaviour behaviour in Live())
				if (behaviour.awoken && !behaviour.started && Running(behaviour, true))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			foreach (string method in new[] { "Update", "OnGUI" })
				foreach (MonoBehaviour behaviour in Live())
					if (behaviour.started && Running(behaviour, true))
						Call(behaviour, method);
			foreach (Routine routine in routines.ToArray())
				if (routine.owner.destroyed)
					routines.Remove(routine);
				else if (routine.frame < frame && routine.wake <= time)
					Advance(routine);
			Input.EndFrame();
		}

		public static void Reset()
		{
			foreach (GameObject obj in objects.ToArray())
				Object.Destroy(obj);
			routines.Clear();
			records.Clear();
			frame = 0;
			time = 0;
			Input.Reset();
			PlayerPrefs.Reset();
			ChartBoostAndroid.cached.Clear();
			Screen.width = 720;
			Screen.height = 1280;
			AudioListener.pause = false;
			Application.loadedLevel = 0;
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject obj in objects)
				foreach (Component component in obj.components)
					if (component is MonoBehaviour behaviour)
						live.Add(behaviour);
			return live;
		}

		static bool Running(MonoBehaviour behaviour, bool needsEnabled)
		{
			return !behaviour.destroyed && behaviour.gameObject.activeSelf && (behaviour.enabled || !needsEnabled);
		}

		/// <summary>
		/// Calls a method with no arguments by name, any visibility; an IEnumerator it returns is
		/// started as a coroutine of the component.
		/// </summary>
		internal static void Call(Component component, string methodName)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, AnyInstance, null, Type.EmptyTypes, null);
			if (method != null && method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator routine)
				((MonoBehaviour)component).StartCoroutine(routine);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Advance(new Routine { owner = owner, body = body });
		}

		/// <summary>
		/// Runs a coroutine to its next yield: WaitForSeconds resumes once that much engine time
		/// has passed, anything else on the next frame.
		/// </summary>
		static void Advance(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.body.MoveNext())
				return;
			routine.frame = frame;
			routine.wake = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			routines.Add(routine);
		}
	}
}
