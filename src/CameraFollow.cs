using UnityEngine;

/// <summary>
/// This Camera Controller just rotates the camera based on the Mouse position on the screen.
/// </summary>
public class CameraFollow : MonoBehaviour {
	
	public float ZoomFOV;

	private float DefaultFOV;
	
	private Camera cam;

	void Start() {

		cam = GetComponent<Camera>();

		DefaultFOV = cam.fieldOfView;
	}
	
	// Update is called once per frame
	void Update ()
	{
		LookAtMidpoint();
	}
	
	void LookAtMidpoint()
	{ 
		// The look offset is taken from x = Screen.width, y = 250, not the true screen centre.
		Vector3 Midpoint = new Vector3(Screen.width, 250, 0);
		
		// Dividing by 1500 keeps the look point small, e.g. a 300 px offset gives 0.2.
		Vector3 LookPoint = (Input.mousePosition - Midpoint) / 1500;
		
		if(Input.GetMouseButton(1)) {
			// Moves 15% of the remaining gap each frame, so the zoom eases in and depends on frame
			// rate.
			cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, ZoomFOV, .15f);
		} else {
			cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, DefaultFOV, .15f);
		}

		transform.GetComponent<Camera>().transform.LookAt(LookPoint);
	}
}
