using UnityEngine;

/// <summary>
/// Escape quits at any time; Application.Quit has no effect inside the editor.
/// </summary>
public class EscapeToQuit : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}       
	}
}
