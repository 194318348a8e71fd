using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the scene in code, then plays the player's actions read from
/// standard input, one a line, until the input ends or the game quits.
/// </summary>
public static class Game
{
	public static void Main(string[] args)
	{
		Build(!args.Contains("--no-intro"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	/// <summary>
	/// Builds the scene with its fields set as the scene sets them; Start runs in the order the
	/// objects are made.
	/// </summary>
	public static void Build(bool intro)
	{
		Engine.Reset();
		Screen.width = 1920;
		Screen.height = 1080;

		GameObject cameraObject = Make("Main Camera");
		cameraObject.AddComponent<Camera>().fieldOfView = 60;
		cameraObject.AddComponent<CameraFollow>().ZoomFOV = 30;
		cameraObject.AddComponent<FPSDisplay>().enable = true;
		cameraObject.AddComponent<EscapeToQuit>();

		GameObject radioObject = Make("Radio");
		Radio radio = radioObject.AddComponent<Radio>();
		// A scene's static source plays on awake; no script starts it.
		radio.StaticAudioSource = Source(radioObject, Clip("Static", 2), true);
		radio.StaticAudioSource.Play();
		radio.stations = new Radio.Stations();
		radio.stations.radioStations = new[] { 91.5f, 98f, 104.5f }.Select(f => Station(radioObject, "Station" + f, f, Clip("Broadcast" + f, 30))).ToArray();
		radio.stations.StaticStation = Station(radioObject, "StaticStation", 0, null);
		radio.stations.StaticStation.Static = true;
		GameObject knobObject = Make("FrequencyKnob", radioObject);
		knobObject.transform.localEulerAngles = new Vector3(0, 0, -90);
		FrequencyKnob knob = knobObject.AddComponent<FrequencyKnob>();
		knob.frequencyMeter = Make("FrequencyMeter", radioObject).transform;
		knob.minFreq = Make("MinFreq", radioObject).transform;
		knob.minFreq.localPosition = new Vector3(0, 0, -1);
		knob.maxFreq = Make("MaxFreq", radioObject).transform;
		knob.maxFreq.localPosition = new Vector3(0, 0, 1);
		Make("VolumeKnob", radioObject).AddComponent<VolumeKnob>();

		GameObject phoneObject = Make("Phone");
		Source(phoneObject, Clip("HangUp", 0.5f), false);
		phoneObject.AddComponent<MeshCollider>();
		PickUpPhone phone = phoneObject.AddComponent<PickUpPhone>();
		phone.phoneRing = Clip("PhoneRing", 2);
		phone.audioSource = Source(phoneObject, null, true);
		phone.incomingCalls = new[] { new PickUpPhone.IncomingCall { CallDescription = "The informant", PhoneCallAudio = Clip("InformantCall", 12) } };

		GameObject handsetObject = Make("Handset");
		handsetObject.AddComponent<MeshCollider>();
		HeldPhone handset = handsetObject.AddComponent<HeldPhone>();
		handset.DialTone = Clip("DialTone", 3);
		handset.audioSource = Source(handsetObject, handset.DialTone, false);
		handset.codeCalls = new[]
		{
			Code("5550142871", "The harbour", "The gulls are quiet", Clip("CodeCall1", 8)),
			Code("5550193304", "The old mill", "The wheel still turns", Clip("CodeCall2", 8)),
			Code("5550167725", "The station", "The last train is late", Clip("CodeCall3", 8)),
		};
		handset.radio = radio;
		handset.OppositePhone = phone;
		phone.OppositePhone = handset;
		handsetObject.SetActive(false);

		GameObject rotaryObject = Make("RotaryPhone");
		Animator dial = rotaryObject.AddComponent<Animator>();
		RotaryPhone rotary = rotaryObject.AddComponent<RotaryPhone>();
		rotary.heldPhone = handset;
		rotary.numbers = new RotaryNumber[10];
		for (int i = 0; i < 10; ++i)
		{
			dial.lengths["RotateDial" + i] = 0.5f + 0.1f * i;
			GameObject digit = Make(i.ToString(), rotaryObject);
			digit.AddComponent<BoxCollider>();
			rotary.numbers[i] = digit.AddComponent<RotaryNumber>();
			rotary.numbers[i].Number = i;
		}

		GameObject doorObject = Make("Door");
		doorObject.AddComponent<BoxCollider>();
		Source(doorObject, Clip("Knock", 1.5f), true);
		Door door = doorObject.AddComponent<Door>();
		door.gunSoundSource = Source(doorObject, Clip("Gunshot", 1), false);
		handset.door = door;

		GameObject blackObject = Make("BlackScreen");
		Source(blackObject, null, false);
		BlackScreenController blackScreen = blackObject.AddComponent<BlackScreenController>();
		blackScreen.InformantDialogue = Clip("InformantDialogue", 6);
		blackScreen.BlackImage = Make("BlackImage");
		blackScreen.MireRelSplash = Make("MireRelSplash");
		blackScreen.TitleText = Make("TitleText");
		blackScreen.PenAndPaperText = Make("PenAndPaperText");
		blackScreen.IntroText = Make("IntroText");
		blackScreen.phone = phone;
		blackScreen.radio = radio;
		blackScreen.Enabled = intro;
		door.blackScreenController = blackScreen;
	}

	/// <summary>
	/// Plays one action: wait S, click [NAME], drag NAME DX N, key NAME, mouse X Y, zoom on|off, show.
	/// </summary>
	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		GameObject target = words.Length > 1 ? Engine.Find(words[1]) : null;
		if ((words[0] == "click" || words[0] == "drag") && words.Length > 1 && target == null)
		{
			Console.WriteLine("no object: " + words[1]);
			return;
		}

		switch (words[0])
		{
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) * Engine.FramesPerSecond); i > 0 && !Engine.quit; --i)
					Engine.Frame();
				break;
			case "click":
				Input.target = target;
				Input.leftDown = true;
				Engine.Frame();
				break;
			case "drag":
				Input.target = target;
				Input.leftDown = Input.left = true;
				Engine.Frame();
				for (int i = int.Parse(words[3]); i > 0 && !Engine.quit; --i)
				{
					Input.mouseX = Number(words[2]);
					Engine.Frame();
				}
				Input.left = false;
				break;
			case "key" when Enum.TryParse(words[1], out KeyCode key):
				Input.key = key;
				Engine.Frame();
				break;
			case "mouse":
				Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				break;
			case "zoom":
				Input.right = words[1] == "on";
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown action: " + line);
				break;
		}
		Input.target = null;
	}

	static void Show()
	{
		Radio radio = Engine.Find("Radio").GetComponent<Radio>();
		string heard = string.Join(", ", radio.stations.radioStations.Where(s => s.Heard).Select(s => s.Frequency));
		Engine.Log(string.Format("radio {0:0.00} MHz, volume {1:0.00}, heard: {2}", radio.CurrentFrequency, radio.Volume, heard));
		foreach (AudioSource source in Engine.sources.Where(s => s.isPlaying))
			Engine.Log(string.Format("  {0}: {1} at volume {2:0.00}", source.gameObject.name, source.clip.name, source.volume));
		Transform camera = Engine.Find("Main Camera").transform;
		Engine.Log(string.Format("meter at {0:0.00}, field of view {1:0.0}, looking {2}, label {3}",
			Engine.Find("FrequencyMeter").transform.localPosition.z, camera.GetComponent<Camera>().fieldOfView, camera.forward, GUI.label));
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent?.transform;
		return gameObject;
	}

	static AudioClip Clip(string name, float length) => new AudioClip(name, length);

	static AudioSource Source(GameObject gameObject, AudioClip clip, bool loop)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.loop = loop;
		return source;
	}

	static RadioStation Station(GameObject radio, string name, float frequency, AudioClip broadcast)
	{
		GameObject stationObject = Make(name, radio);
		Source(stationObject, null, true);
		RadioStation station = stationObject.AddComponent<RadioStation>();
		station.Frequency = frequency;
		station.Broadcast = broadcast;
		station.Looping = true;
		return station;
	}

	static HeldPhone.CodeCall Code(string number, string location, string phrase, AudioClip call) =>
		new HeldPhone.CodeCall { PhoneNumber = number, Location = location, CodePhrase = phrase, PhoneCallAudio = call };
}
