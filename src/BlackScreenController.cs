/*
 * Runs the opening sequence. Start hides every overlay object, then either plays a timed intro
 * coroutine or skips straight to play. The coroutine mutes the radio through SetMute and shows a
 * black backdrop with a splash. It then shows a title that waits for a left click and two text
 * cards, then plays the informant clip and waits for it to end. Both paths end by calling
 * phone.SetRinging(0); the intro path also unmutes the radio, hides the backdrop and frees the
 * cursor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlackScreenController : MonoBehaviour
{
    public GameObject BlackImage;
    public GameObject MireRelSplash;
    public GameObject TitleText;
    public GameObject PenAndPaperText;
    public GameObject IntroText;

    public PickUpPhone phone;
	public Radio radio;

    private AudioSource audioSource;
    public AudioClip InformantDialogue;

    /// <summary>
    /// When false, Start skips the intro and only confines the cursor and starts the phone ringing.
    /// </summary>
    public bool Enabled = true;

	// Use this for initialization
	void Start ()
	{
		audioSource = GetComponent<AudioSource>();
        audioSource.clip = InformantDialogue;

		BlackImage.SetActive(false);
		MireRelSplash.SetActive(false);
		PenAndPaperText.SetActive(false);
		TitleText.SetActive(false);
        IntroText.SetActive(false);

        if (Enabled)
        {
            StartCoroutine(IntroSequence());
        }
        else
        {
            Cursor.lockState = CursorLockMode.Confined;
            phone.SetRinging(0);
        }
	}

    IEnumerator IntroSequence()
    {
        radio.SetMute(true);

        BlackImage.SetActive(true);
		Cursor.lockState = CursorLockMode.Locked;
        // Realtime waits run on unscaled time, so the sequence keeps its pacing even if
        // Time.timeScale changes.
        yield return new WaitForSecondsRealtime(1);

		MireRelSplash.SetActive(true);
        yield return new WaitForSecondsRealtime(3);

        MireRelSplash.SetActive(false);
        yield return new WaitForSecondsRealtime(.5f);

        TitleText.SetActive(true);
        bool clicked = false;

        while(!clicked)
        {
            // GetMouseButtonDown is true only on the frame of the press, so the loop polls once
            // per frame until a left click lands.
            clicked = Input.GetMouseButtonDown(0);
            yield return null;
        }

        TitleText.SetActive(false);
        yield return new WaitForSecondsRealtime(1);

		PenAndPaperText.SetActive(true);
        yield return new WaitForSecondsRealtime(5);

		PenAndPaperText.SetActive(false);
        yield return new WaitForSecondsRealtime(1);

        IntroText.SetActive(true);
        yield return new WaitForSecondsRealtime(3);

        IntroText.SetActive(false);
        yield return new WaitForSecondsRealtime(.5f);

        audioSource.Play();

        while(audioSource.isPlaying)
        {
            yield return null;
        }

        yield return new WaitForSecondsRealtime(1);
		
		Cursor.lockState = CursorLockMode.None;
		BlackImage.SetActive(false);
        radio.SetMute(false);
        phone.SetRinging(0);
    }

	// Update is called once per frame
	void Update ()
    {
        
	}
}
