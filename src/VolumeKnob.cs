using UnityEngine;

public class VolumeKnob : Knob
{
	private Radio radio;

	// Use this for initialization
	void Start ()
    {
		// Starting at the default rotation gives value 0, so the radio begins at zero volume.
		SetDefaultRotation(new Vector3(0f, 0f, -90f));
		SetToRotation(defaultRotation);
		radio = GetComponentInParent<Radio>();
		radio.ChangeRadioVolume(value);
	}

	override protected void OnMouseDrag()
	{
		base.OnMouseDrag();
		radio.ChangeRadioVolume(value);
	}

	// Update is called once per frame
	void Update ()
    {
		
	}
}
