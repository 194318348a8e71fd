/*
 * Base class for draggable knobs. Horizontal mouse movement spins the knob about its local y axis
 * and the rotation is clamped. The value is then recomputed as the angle from defaultRotation
 * divided by 180, giving 0 at rest and 1 at a half turn. Subclasses override OnMouseDrag and read
 * value after calling the base.
 */
using UnityEngine;

[RequireComponent(typeof(MeshCollider))]
public class Knob : MonoBehaviour
{
	protected float value;
	public float sensitivity = 6f;
	protected Vector3 defaultRotation = new Vector3(0, 0, -90);

	// Use this for initialization
	void Start () {
		
	}

	protected void SetToRotation(Vector3 rot)
	{
		transform.localEulerAngles = rot;
		SetValue();
	}

	protected void SetDefaultRotation(Vector3 defaultRot)
	{
		defaultRotation = defaultRot;
	}

	virtual protected void OnMouseDrag()
	{
		// Scaling by Time.timeScale stops the knob turning while time is frozen.
		float deltaX = -1 * Input.GetAxis("Mouse X") * Time.timeScale * sensitivity;

		Quaternion deltaRot = Quaternion.Euler(new Vector3(0, deltaX, 0));
		transform.localRotation *= deltaRot;
		transform.localRotation = ClampKnobRotation(transform.localRotation);
		SetValue();
	}

	protected void SetValue()
	{
		value = Quaternion.Angle(Quaternion.Euler(defaultRotation), transform.localRotation) / 180f;
	}

	Quaternion ClampKnobRotation(Quaternion knobRot)
	{
		float rotX = Mathf.Clamp(knobRot.x, -0.7f, 0);
		float rotY = Mathf.Clamp(knobRot.y, -0.7f, 0);
		float rotZ = Mathf.Clamp(knobRot.z, -0.7f, 0);
		float rotW = Mathf.Clamp(knobRot.w, 0, 0.7f);
		return new Quaternion(rotX, rotY, rotZ, rotW);
	}

	void Update ()
    {
		
	}
}
