/*
 * Lets the player end the game by clicking the door. The collider stays off until StartKnocking
 * plays the knock audio, and the first click then runs a coroutine that blacks out the screen,
 * waits for the knock to finish, plays the gun sound and quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Door : MonoBehaviour
{
	AudioSource audioSource;
	BoxCollider boxCollider;

	public BlackScreenController blackScreenController;
	public AudioSource gunSoundSource;


	// Use this for initialization
	void Start ()
	{
		audioSource = GetComponent<AudioSource>();
		boxCollider = GetComponent<BoxCollider>();
		boxCollider.enabled = false;
	}

	public void StartKnocking()
	{
		audioSource.Play();
		boxCollider.enabled = true;
	}

	void OnMouseDown()
	{
		// Turning the collider off lets only the first click start the ending.
		boxCollider.enabled = false;
		StartCoroutine(AmbiguousEnding());
	}

	IEnumerator AmbiguousEnding()
	{
		// Looping is turned off so the current knock clip can end and the isPlaying wait below can
		// finish.
		audioSource.loop = false;

		yield return new WaitForSecondsRealtime(1);
		blackScreenController.BlackImage.SetActive(true);
		Cursor.lockState = CursorLockMode.Locked;

		while(audioSource.isPlaying)
		{
			yield return null;
		}

		gunSoundSource.Play();

		while(gunSoundSource.isPlaying)
		{
			yield return null;
		}

		yield return new WaitForSecondsRealtime(1);
		Application.Quit();
	}

	// Update is called once per frame
	void Update ()
    {
		if(Input.GetKeyDown(KeyCode.P))
		{
			StartKnocking();
		}
        
	}
}
