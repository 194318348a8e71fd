/*
 * Handles the lifted receiver. Dialed digits collect in phoneInput, and once ten arrive the number
 * is matched against the codeCalls table. A match plays that call's clip after a dial tone and
 * marks it called, but only when the radio is loud enough; with no match, the dial tone plays.
 * When a call ends and every code call has been made, the door starts knocking. Clicking the
 * receiver hangs up by showing the opposite phone, playing its audio and hiding this one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeldPhone : MonoBehaviour
{
	[System.Serializable]
	public struct CodeCall
	{
		public string Location;
		public string CodePhrase;
		public string PhoneNumber;
		public bool Called;

		public AudioClip PhoneCallAudio;

		public void SetCalled()
		{
			Called = true;
		}
	}

	public AudioClip DialTone;
	public CodeCall[] codeCalls;
	public PickUpPhone OppositePhone;
	public AudioSource audioSource;

	MeshCollider meshCollider;
	public Radio radio;
	public Door door;

	[HideInInspector]
	public List<int> phoneInput = new List<int>();


	// Use this for initialization
	void Start ()
    {
		meshCollider = GetComponent<MeshCollider>();
	}

	public void CheckPhoneNumber()
	{
		string calledNumber = GetCalledNumber();

		for(int i = 0; i < codeCalls.Length; ++i)
		{
			// Digits are joined without separators, so input 0, 1, 2 becomes "012"; the first
			// entry with an equal string wins.
			if (codeCalls[i].PhoneNumber == calledNumber)
			{
				if (StartCall(codeCalls[i].PhoneCallAudio))
					codeCalls[i].Called = true;
				phoneInput.Clear();
				return;
			}
		}

		StartDialTone();
		phoneInput.Clear();
	}

	public void AddNumberToCall(int num)
	{
		phoneInput.Add(num);

		if (phoneInput.Count == 10)
		{
			if(gameObject.activeSelf)
				CheckPhoneNumber();
		}
		else if(phoneInput.Count > 10 && gameObject.activeSelf)
		{
			phoneInput.RemoveAt(0);
		}
	}

	public string GetCalledNumber()
	{
		string numberCalled = string.Empty;

		for(int i = 0; i < phoneInput.Count; ++i)
		{
			numberCalled += phoneInput[i];
		}

		// Reading the number also empties the input, so each ten-digit attempt starts fresh.
		phoneInput.Clear();

		return numberCalled;
	}

	public void StartDialTone()
	{
		audioSource.clip = DialTone;
		audioSource.Play();
	}

	void OnMouseDown()
	{
		OppositePhone.gameObject.SetActive(true);
		OppositePhone.GetComponent<AudioSource>().Play();

		phoneInput.Clear();

		gameObject.SetActive(false);
	}

	public bool StartCall(AudioClip call)
	{
		// The call only plays with the radio volume at 0.9 or above; otherwise the digits are
		// dropped and false is returned.
		if (radio.Volume < 0.9f)
		{
			phoneInput.Clear();
			return false;
		}

		StartCoroutine(Call(call));
		return true;
	}

	IEnumerator Call(AudioClip call)
	{
		StartDialTone();
		meshCollider = GetComponent<MeshCollider>();
		// The collider is off during the call so the receiver can't be clicked to hang up until
		// the clip has finished.
		meshCollider.enabled = false;

		yield return new WaitForSecondsRealtime(1.5f);
		
		audioSource.clip = call;
		audioSource.Play();

		while (audioSource.isPlaying)
		{
			yield return null;
		}

		meshCollider.enabled = true;

		if(CheckCodeCalls())
		{
			door.StartKnocking();
		}
	}

	public bool CheckCodeCalls()
	{
		foreach (CodeCall call in codeCalls)
		{
			if (!call.Called)
				return false;
		}

		return true;
	}

	// Update is called once per frame
	void Update ()
    {
		
	}
}
