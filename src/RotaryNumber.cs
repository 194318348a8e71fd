using UnityEngine;

public class RotaryNumber : MonoBehaviour
{
	public int Number;
	RotaryPhone rotary;

	// Use this for initialization
	void Start ()
    {
		rotary = GetComponentInParent<RotaryPhone>();
	}
	
	/// <summary>
	/// Each digit object passes its own Number to the parent dial.
	/// </summary>
	void OnMouseDown()
	{
		rotary.SpinDial(Number);
	}

	void OnMouseHeld()
	{

	}

	// Update is called once per frame
	void Update ()
    {
		
	}
}
