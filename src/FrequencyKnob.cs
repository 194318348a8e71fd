/*
 * Turns knob drags into a radio frequency. Each drag maps the knob's 0–1 value to 88–108 and sends
 * it to the parent Radio, and slides the meter along z between the two marker transforms.
 */
using UnityEngine;

public class FrequencyKnob : Knob
{
	private Radio radio;

	public Transform frequencyMeter;
	public Transform minFreq;
	public Transform maxFreq;


	// Use this for initialization
	void Start ()
    {
		radio = GetComponentInParent<Radio>();
	}

	override protected void OnMouseDrag()
	{
		base.OnMouseDrag();
		SetFrequencyMeter(value);
		radio.ChangeFrequency(MapValueToFrequency(value));
	}

	public float MapValueToFrequency(float value)
	{
		float freq = Math.Map(88f, 108f, value);
		return freq;
	}

	public void SetFrequencyMeter(float value)
	{
		float min = minFreq.localPosition.z;
		float max = maxFreq.localPosition.z;

		float newZPos = Math.Map(min, max, value);
		Vector3 pos = frequencyMeter.localPosition;
		pos.z = newZPos;
		frequencyMeter.localPosition = pos;
	}

	// Update is called once per frame
	void Update ()
    {
		
	}
}


class Math
{
	/// <summary>
	/// Linear interpolation with no clamping: min 88, max 108, value 0.5 gives 88 + 0.5 × 20 = 98.
	/// </summary>
	public static float Map(float min, float max, float value)
	{
		float diff = max - min;
		float newValue = (value * diff);
		newValue += min;
		return newValue;
	}
}
