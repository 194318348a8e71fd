/*
 * Mixes static and station audio each frame from the current frequency. Update picks a station
 * within 1 of the frequency and silences the others. It then splits volume so the station grows
 * louder and the static quieter as tuning gets closer. Every volume is scaled by the knob-driven
 * Volume and by mute.
 */
using UnityEngine;

public class Radio : MonoBehaviour
{
	[System.Serializable]
	public class Stations
	{
		public RadioStation[] radioStations;
		public RadioStation StaticStation;

		public RadioStation ClosestStation(float frequency, out float distFromFrequency)
		{
			// Returns the first station in array order within 1 of the frequency, not necessarily
			// the nearest; a gap under 0.025 counts as exact tuning.
			foreach(RadioStation radioStation in radioStations)
			{
				distFromFrequency = Mathf.Abs(radioStation.Frequency - frequency);

				if (distFromFrequency < 1f)
				{
					if (distFromFrequency < 0.025f)
						distFromFrequency = 0f;
					return radioStation;
				}
			}

			distFromFrequency = 1f;
			return StaticStation;
		}

		public void MuteAllStationsExcept(RadioStation except)
		{
			foreach(RadioStation radioStation in radioStations)
			{
				if(radioStation != except)
				{
					radioStation.source.volume = 0;
				}
			}
		}
	}

	public AudioSource StaticAudioSource;
	public AudioSource BroadcastAudioSource;

	float frequency;
	public Stations stations;

	public float CurrentFrequency
	{
		get
		{
			return frequency;
		}
		set
		{
			frequency = Mathf.Clamp(value, 88f, 108f);
		}
	}
	
	public float Volume;

	[HideInInspector]
	public RadioStation CurrentStation;

	[HideInInspector]
	public int mute = 1;

	// Use this for initialization
	void Start ()
    {
		
	}

	public void ChangeRadioVolume(float volume)
	{
		Volume = volume;
	}

	public void SetMute(bool muted)
	{
		if(muted)
		{
			// mute is a multiplier, so 0 silences every source set through ChangeSourceVolume.
			mute = 0;
		}
		else
		{
			mute = 1;
		}
	}

	public void ChangeSourceVolume(AudioSource audioSource, float volume)
	{
		audioSource.volume = volume * Volume * mute;
	}

	public void ChangeFrequency(float freq)
	{
		CurrentFrequency = freq;
	}

	void Update()
	{
		SetCurrentStation();
	}

	public void SetCurrentStation()
	{
		float distFromFrequency;
		RadioStation radioStation = stations.ClosestStation(CurrentFrequency, out distFromFrequency);

		if (Volume > 0.25f)
			radioStation.SetHeard();

		stations.MuteAllStationsExcept(radioStation);

		// With Volume 1 and a station 0.4 away, static gets 0.5 and the station 0.6.
		ChangeSourceVolume(StaticAudioSource, distFromFrequency + 0.1f);
		ChangeSourceVolume(radioStation.source, 1f - distFromFrequency);
	}
}
