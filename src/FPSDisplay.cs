/*
 * Shows smoothed frame time and frames per second in black text at the top left while enable is
 * set.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	float deltaTime = 0.0f;
	public bool enable;

	void Update()
	{
		// Each frame moves the average a tenth of the way toward the newest frame time: from 10
		// ms, two 20 ms frames give 11 then 11.9 ms.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
	
	
	
	void OnGUI(){

		if (enable) {
			int w = Screen.width, h = Screen.height;

			GUIStyle style = new GUIStyle();

			Rect rect = new Rect(0, 0, w, h * 2 / 100);
			style.alignment = TextAnchor.UpperLeft;
			style.fontSize = h * 4 / 100;
			style.normal.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);
			float msec = deltaTime * 1000.0f;
			float fps = 1.0f / deltaTime;
			string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
			GUI.Label(rect, text, style);
		}
	}
}
