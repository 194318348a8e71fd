/*
 * Plays a rotary dial animation for each digit and passes the digit to the held phone once the
 * animator returns to a state tagged Default. Number buttons stay hidden during the spin, so
 * digits go through one at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotaryPhone : MonoBehaviour
{

    public RotaryNumber[] numbers;

    private Animator animator;

    public HeldPhone heldPhone;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    public void SetNumbersActive(bool active)
    {
        foreach (RotaryNumber num in numbers)
        {
            num.gameObject.SetActive(active);
        }
    }

    public void SpinDial(int num)
    {
        StartCoroutine(SpinRotaryDial(num));
    }

    IEnumerator SpinRotaryDial(int num)
    {
        SetNumbersActive(false);
        //Start animation
        string animation = "RotateDial" + num;
        animator.Play(animation);
        // The short real-time wait lets the new state start before the tag is polled, so the
        // previous Default state cannot end the loop at once.
        yield return new WaitForSecondsRealtime(0.01f);
        
        while (!animator.GetCurrentAnimatorStateInfo(0).IsTag("Default"))
        {
            yield return null;
        }
        heldPhone.AddNumberToCall(num);
        SetNumbersActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
