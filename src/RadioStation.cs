/*
 * Each station starts its own clip at load, looping if set; Radio sets its volume and marks it
 * Heard once it is tuned while Volume exceeds 0.25.
 */
using UnityEngine;

public class RadioStation : MonoBehaviour
{
	public float Frequency;
	public AudioClip Broadcast;
	public string Description;
	public bool Looping;
	public bool Static;

	[HideInInspector]
	public bool Heard;

	[HideInInspector]
	public AudioSource source;

	void Start()
	{
		source = GetComponent<AudioSource>();
		source.clip = Broadcast;
		source.loop = Looping;
		source.Play();
	}

	public void SetHeard()
	{
		if(!Heard)
		{
			Heard = true;
		}
	}

	// Update is called once per frame
	void Update ()
    {
	}
}
