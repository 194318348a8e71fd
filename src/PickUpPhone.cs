/*
 * Acts as a clickable desk phone. A click hides it, shows and sounds the held phone, and if
 * ringing, passes the queued call's audio to it. SetRinging stores a call index and starts the
 * ring animation and clip. Later requests are ignored until the phone is picked up.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Animator))]
public class PickUpPhone : MonoBehaviour
{

    [HideInInspector] public bool Ringing;
    public IncomingCall[] incomingCalls;
    [HideInInspector] public int CallNumber;

    public HeldPhone OppositePhone;
    public AudioClip phoneRing;

    public AudioSource audioSource;

    private MeshCollider meshCollider;
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>(); //This is just to transition to a new idle when the phone is picked up.
    }

    private void OnMouseDown()
    {
        if (Ringing && OppositePhone.radio.Volume < 0.9f)
            return; //Make sure player hears radio or we're walking in circles

        animator.Play("Default");
        audioSource.Stop();
        OppositePhone.gameObject.SetActive(true);
        OppositePhone.GetComponent<AudioSource>().Play();

        // A full ten-digit entry on the held phone is checked whenever this phone is clicked.
        if (OppositePhone.phoneInput.Count == 10)
        {
            OppositePhone.CheckPhoneNumber();
        }

        gameObject.SetActive(false);

        if (Ringing)
        {
            // The index stored by SetRinging picks the clip, so SetRinging(2) followed by a click
            // plays incomingCalls[2]'s audio.
            OppositePhone.StartCall(incomingCalls[CallNumber].PhoneCallAudio);
            Ringing = false;
        }
    }

    public void SetRinging(int callNum)
    {
        // A call arriving while already ringing is dropped, so the first call number stays.
        if (!Ringing)
        {
            Ringing = true;
            CallNumber = callNum;

            animator.Play("PhoneRing");
            audioSource.clip = phoneRing;
            audioSource.Play();
        }
    }

    [Serializable]
    public struct IncomingCall
    {
        public string CallDescription;
        public AudioClip PhoneCallAudio;
    }

    void Update()
    {

    }
}
