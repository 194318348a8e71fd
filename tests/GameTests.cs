using UnityEngine;
using Xunit;

// The engine stand-in's state is shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static void Play(params string[] actions)
	{
		foreach (string action in actions)
			Game.Do(action);
	}

	static T Get<T>(string name) where T : Component => Engine.Find(name).GetComponent<T>();

	static bool Shown(string name) => Engine.Find(name).activeSelf;

	static void Dial(string number)
	{
		foreach (char digit in number)
			Play("click " + digit, "wait 1.5");
	}

	static bool Plays(string name, string clip) => Engine.sources.Exists(s => s.gameObject.name == name && s.isPlaying && s.clip.name == clip);

	// Skips the intro, turns the radio up and takes the informant's call to its end.
	static void Answer()
	{
		Game.Build(false);
		Play("wait 0.1", "drag VolumeKnob 3 10", "click Phone", "wait 14");
	}

	[Fact]
	public void IntroShowsItsOverlaysInOrderThenRings()
	{
		Game.Build(true);
		PickUpPhone phone = Get<PickUpPhone>("Phone");
		Play("wait 0.5");
		Assert.True(Shown("BlackImage"));
		Assert.False(Shown("MireRelSplash"));
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Assert.Equal(0, Get<Radio>("Radio").mute);
		Play("wait 1");
		Assert.True(Shown("MireRelSplash"));
		Play("wait 3.5");
		Assert.False(Shown("MireRelSplash"));
		Assert.True(Shown("TitleText"));
		Play("wait 10");
		Assert.True(Shown("TitleText"));
		Play("click", "wait 1.5");
		Assert.False(Shown("TitleText"));
		Assert.True(Shown("PenAndPaperText"));
		Play("wait 6");
		Assert.False(Shown("PenAndPaperText"));
		Assert.True(Shown("IntroText"));
		Play("wait 3.5");
		Assert.False(Shown("IntroText"));
		Assert.True(Plays("BlackScreen", "InformantDialogue"));
		Assert.False(phone.Ringing);
		Play("wait 7");
		Assert.False(Shown("BlackImage"));
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		Assert.Equal(1, Get<Radio>("Radio").mute);
		Assert.True(phone.Ringing);
		Assert.Equal(0, phone.CallNumber);
		Assert.True(Plays("Phone", "PhoneRing"));
	}

	[Fact]
	public void WithoutTheIntroThePhoneRingsAtOnce()
	{
		Game.Build(false);
		Play("wait 0.1");
		Assert.True(Get<PickUpPhone>("Phone").Ringing);
		Assert.Equal(CursorLockMode.Confined, Cursor.lockState);
		Assert.False(Shown("BlackImage"));
	}

	[Fact]
	public void FrequencyKnobTunesTheRadioAndMovesTheMeter()
	{
		Game.Build(false);
		Play("drag VolumeKnob 3 10", "drag FrequencyKnob 2.75 9", "wait 0.1");
		Radio radio = Get<Radio>("Radio");
		Assert.Equal(104.5f, radio.CurrentFrequency, 2);
		Assert.Equal(0.65f, Engine.Find("FrequencyMeter").transform.localPosition.z, 2);
		Assert.Equal(1f, Get<AudioSource>("Station104.5").volume, 2);
		Assert.Equal(0f, Get<AudioSource>("Station98").volume);
		Assert.Equal(0.1f, radio.StaticAudioSource.volume, 2);
		Assert.True(Get<RadioStation>("Station104.5").Heard);
	}

	[Fact]
	public void RadioMixesStationAndStaticByTuning()
	{
		Game.Build(false);
		Radio radio = Get<Radio>("Radio");
		Play("wait 0.1");
		radio.ChangeRadioVolume(1);
		radio.ChangeFrequency(98.02f);
		Play("wait 0.1");
		Assert.Equal(1f, Get<AudioSource>("Station98").volume, 3);
		Assert.Equal(0.1f, radio.StaticAudioSource.volume, 3);
		radio.ChangeFrequency(98.5f);
		Play("wait 0.1");
		Assert.Equal(0.5f, Get<AudioSource>("Station98").volume, 3);
		Assert.Equal(0.6f, radio.StaticAudioSource.volume, 3);
		Assert.Equal(0f, Get<AudioSource>("Station91.5").volume);
		Assert.Equal(0f, Get<AudioSource>("Station104.5").volume);
		radio.ChangeFrequency(95f);
		Play("wait 0.1");
		Assert.Equal(0f, Get<AudioSource>("Station98").volume);
		Assert.Equal(1.1f, radio.StaticAudioSource.volume, 3);
		radio.ChangeFrequency(120f);
		Assert.Equal(108f, radio.CurrentFrequency);
		radio.ChangeFrequency(50f);
		Assert.Equal(88f, radio.CurrentFrequency);
	}

	[Fact]
	public void VolumeKnobTurnsEverySourceUp()
	{
		Game.Build(false);
		Radio radio = Get<Radio>("Radio");
		Play("wait 0.1");
		Assert.Equal(0f, radio.Volume);
		Assert.Equal(0f, radio.StaticAudioSource.volume);
		Play("drag VolumeKnob 3 5");
		Assert.Equal(0.5f, radio.Volume, 2);
		Assert.Equal(0.55f, radio.StaticAudioSource.volume, 2);
		Play("drag VolumeKnob 3 10");
		Assert.Equal(1f, radio.Volume, 3);
	}

	[Fact]
	public void MutingSilencesAndLowVolumeIsNotHeard()
	{
		Game.Build(false);
		Radio radio = Get<Radio>("Radio");
		Play("wait 0.1");
		radio.ChangeFrequency(91.5f);
		radio.ChangeRadioVolume(0.25f);
		Play("wait 0.1");
		Assert.False(Get<RadioStation>("Station91.5").Heard);
		radio.ChangeRadioVolume(0.3f);
		radio.SetMute(true);
		Play("wait 0.1");
		Assert.True(Get<RadioStation>("Station91.5").Heard);
		Assert.Equal(0f, Get<AudioSource>("Station91.5").volume);
		Assert.Equal(0f, radio.StaticAudioSource.volume);
	}

	[Fact]
	public void AnsweringNeedsTheRadioUpAndHoldsTheCall()
	{
		Game.Build(false);
		Play("wait 0.1", "drag VolumeKnob 3 8", "click Phone");
		Assert.False(Shown("Handset"));
		Play("drag VolumeKnob 3 10", "click Phone");
		Assert.True(Shown("Handset"));
		Assert.False(Shown("Phone"));
		Assert.True(Plays("Handset", "DialTone"));
		Assert.False(Plays("Phone", "PhoneRing"));
		Play("wait 1.6", "click Handset");
		Assert.True(Plays("Handset", "InformantCall"));
		Assert.True(Shown("Handset"));
	}

	[Fact]
	public void ARingWhileRingingIsDropped()
	{
		Game.Build(false);
		Play("wait 0.1");
		PickUpPhone phone = Get<PickUpPhone>("Phone");
		phone.SetRinging(1);
		Assert.Equal(0, phone.CallNumber);
	}

	[Fact]
	public void DialingACodeNumberPlaysItsCall()
	{
		Answer();
		HeldPhone handset = Get<HeldPhone>("Handset");
		// Dialed with the radio down, a code call is not heard and stays to be made.
		Play("drag VolumeKnob -3 10");
		Dial(handset.codeCalls[0].PhoneNumber);
		Play("wait 2", "drag VolumeKnob 3 10");
		Assert.False(Plays("Handset", "CodeCall1"));
		Dial(handset.codeCalls[1].PhoneNumber);
		Play("wait 2");
		Assert.True(Plays("Handset", "CodeCall2"));
		Assert.True(handset.codeCalls[1].Called);
		Assert.False(handset.codeCalls[0].Called);
	}

	[Fact]
	public void DialingRules()
	{
		Answer();
		HeldPhone handset = Get<HeldPhone>("Handset");
		Play("click 5");
		Assert.False(Shown("3"));
		Play("wait 1.5");
		Assert.True(Shown("3"));
		Assert.Equal(new[] { 5 }, handset.phoneInput);
		Dial("123456789");
		Play("wait 0.5");
		Assert.True(Plays("Handset", "DialTone"));
		Assert.Empty(handset.phoneInput);
		Play("click Handset");
		Dial(handset.codeCalls[0].PhoneNumber);
		Assert.Equal(10, handset.phoneInput.Count);
		Play("click Phone", "wait 1.6");
		Assert.True(Plays("Handset", "CodeCall1"));
		Assert.True(handset.codeCalls[0].Called);
	}

	[Fact]
	public void HangingUpPutsThePhoneBack()
	{
		Answer();
		Play("click 1", "wait 1.5", "click Handset");
		Assert.True(Shown("Phone"));
		Assert.False(Shown("Handset"));
		Assert.Empty(Get<HeldPhone>("Handset").phoneInput);
	}

	[Fact]
	public void TheLastCodeCallBringsTheKnockAndTheEnding()
	{
		Answer();
		HeldPhone handset = Get<HeldPhone>("Handset");
		Door door = Get<Door>("Door");
		AudioSource knock = door.GetComponent<AudioSource>();
		Dial(handset.codeCalls[0].PhoneNumber);
		Play("wait 10");
		Dial(handset.codeCalls[2].PhoneNumber);
		Play("wait 10");
		Assert.False(knock.isPlaying);
		Dial(handset.codeCalls[1].PhoneNumber);
		for (int i = 0; i < 900 && !knock.isPlaying; ++i)
			Engine.Frame();
		Assert.True(knock.isPlaying);
		Play("click Door");
		for (int i = 0; i < 300 && !door.gunSoundSource.isPlaying; ++i)
			Engine.Frame();
		Assert.True(door.gunSoundSource.isPlaying);
		Assert.False(knock.isPlaying);
		Assert.True(Shown("BlackImage"));
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Play("wait 3");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheDoorCannotBeClickedBeforeTheKnock()
	{
		Game.Build(false);
		Play("wait 0.1", "click Door", "wait 3");
		Assert.False(Engine.quit);
		Play("key P");
		Assert.True(Plays("Door", "Knock"));
		Assert.True(Get<BoxCollider>("Door").enabled);
	}

	[Fact]
	public void CameraLooksAtTheMouseAndZooms()
	{
		Game.Build(false);
		Play("mouse 960 850", "wait 0.1");
		Vector3 forward = Engine.Find("Main Camera").transform.forward;
		Assert.Equal(-0.64f / 0.4f, forward.x / forward.y, 2);
		Camera camera = Get<Camera>("Main Camera");
		Play("zoom on", "wait 0.02");
		Assert.Equal(55.5f, camera.fieldOfView, 2);
		Play("wait 1");
		Assert.Equal(30f, camera.fieldOfView, 1);
		Play("zoom off", "wait 1");
		Assert.Equal(60f, camera.fieldOfView, 1);
	}

	[Fact]
	public void EscapeQuits()
	{
		Game.Build(false);
		Play("wait 0.1", "key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void FpsLabelShowsTheSmoothedFrameTime()
	{
		Game.Build(false);
		Play("wait 2");
		Assert.Equal("16.7 ms (60 fps)", GUI.label);
		Get<FPSDisplay>("Main Camera").enable = false;
		Play("wait 0.1");
		Assert.Null(GUI.label);
	}
}
