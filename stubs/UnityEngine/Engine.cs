// Stand-in for the Unity engine, not the engine: the frame loop, clock, input and output that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const int FramesPerSecond = 60;

		public static int frameCount;
		public static bool quit;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<AudioSource> sources = new List<AudioSource>();
		static readonly List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		public static double Now => frameCount / (double)FramesPerSecond;

		// Whether the clock has reached the time, allowing for rounding in the sums of seconds.
		internal static bool Reached(double time) => Now >= time - 1e-6;

		public static void Reset()
		{
			frameCount = 0;
			quit = false;
			objects.Clear();
			sources.Clear();
			routines.Clear();
			Time.timeScale = 1;
			Cursor.mode = CursorLockMode.None;
			Input.mousePosition = new Vector3();
			Input.left = Input.right = false;
		}

		public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

		public static void Log(string what) => Console.WriteLine("[{0:0.00}] {1}", Now, what);

		// One frame: the clock moves, then Start, the mouse, Update, coroutines and OnGUI.
		public static void Frame()
		{
			frameCount++;
			foreach (AudioSource source in sources)
				_ = source.isPlaying;
			foreach (MonoBehaviour behaviour in Live())
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}

			GameObject target = Input.target;
			if (target != null && target.activeInHierarchy && target.GetComponent<Collider>() is Collider collider && collider.enabled && (Input.leftDown || Input.left))
				foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
					behaviour.Send(Input.leftDown ? "OnMouseDown" : "OnMouseDrag");

			Send("Update");
			foreach (Routine routine in routines.ToList())
				if (routines.Contains(routine) && routine.frame < frameCount && Reached(routine.until))
					Step(routine);
			GUI.label = null;
			Send("OnGUI");

			Input.leftDown = false;
			Input.mouseX = 0;
			Input.key = KeyCode.None;
		}

		static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Live())
				if (behaviour.started && behaviour.gameObject.activeInHierarchy)
					behaviour.Send(message);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			routine.frame = frameCount;
			routine.until = routine.body.Current is WaitForSecondsRealtime wait ? Now + wait.seconds : 0;
		}

		// Deactivating an object stops its coroutines and its sound.
		internal static void Deactivated()
		{
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
			foreach (AudioSource source in sources)
				if (!source.gameObject.activeInHierarchy)
					source.Stop();
		}
	}

	public class WaitForSecondsRealtime
	{
		public float seconds;

		public WaitForSecondsRealtime(float time)
		{
			seconds = time;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => timeScale / Engine.FramesPerSecond;
	}

	public enum KeyCode { None, P, Escape }

	// Set by the host: the pointer's position and target, the buttons, this frame's X movement and key.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static GameObject target;
		public static bool leftDown, left, right;
		public static float mouseX;
		public static KeyCode key;

		public static bool GetMouseButtonDown(int button) => button == 0 && leftDown;
		public static bool GetMouseButton(int button) => button == 1 && right;
		public static bool GetKeyDown(KeyCode code) => code == key;
		public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : 0;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum CursorLockMode { None, Locked, Confined }

	public static class Cursor
	{
		internal static CursorLockMode mode;

		public static CursorLockMode lockState
		{
			get => mode;
			set
			{
				if (value != mode)
					Engine.Log("cursor " + value);
				mode = value;
			}
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Engine.Log("quit");
			Engine.quit = true;
		}
	}
}
