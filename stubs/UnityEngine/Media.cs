// Stand-in for the Unity engine, not the engine: sound, animation and on-screen text, as clocked states.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A blank placeholder: only a name and a length in seconds.
	public class AudioClip
	{
		public string name;
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		bool looping, playing;
		double start, end;

		public AudioSource()
		{
			Engine.sources.Add(this);
		}

		// Clearing the loop lets the pass in progress finish.
		public bool loop
		{
			get => looping;
			set
			{
				if (playing && looping && !value)
					end = start + (Math.Floor((Engine.Now - start) / clip.length) + 1) * clip.length;
				looping = value;
			}
		}

		public bool isPlaying
		{
			get
			{
				if (playing && !looping && Engine.Reached(end))
				{
					playing = false;
					Engine.Log(Name + " ended");
				}
				return playing;
			}
		}

		string Name => gameObject.name + ": " + clip.name;

		public void Play()
		{
			if (clip == null)
				return;
			playing = true;
			start = Engine.Now;
			end = start + clip.length;
			Engine.Log(Name + " started");
		}

		public void Stop()
		{
			if (isPlaying)
				Engine.Log(Name + " stopped");
			playing = false;
		}
	}

	public class Animator : Component
	{
		// Set by the host, as the animator controller would: states that go back to "Default" after so long.
		public readonly Dictionary<string, float> lengths = new Dictionary<string, float>();
		string state = "Default";
		double since;

		public void Play(string stateName)
		{
			state = stateName;
			since = Engine.Now;
			Engine.Log(gameObject.name + " plays " + stateName);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (lengths.TryGetValue(state, out float length) && Engine.Reached(since + length))
				state = "Default";
			return new AnimatorStateInfo(state);
		}
	}

	// A state's tag is its name.
	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state)
		{
			this.state = state;
		}

		public bool IsTag(string tag) => tag == state;
	}

	public static class GUI
	{
		// The last label shown this frame, for the host.
		public static string label;

		public static void Label(Rect position, string text, GUIStyle style)
		{
			label = text;
		}
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public enum TextAnchor { UpperLeft }
}
