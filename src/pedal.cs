using UnityEngine;

/// <summary>
/// Draws the gas and brake pedals and, while one is held, sends Gaz or Fren to the car's controller.
/// </summary>
public class pedal : MonoBehaviour
{
	void OnGUI()
	{
		// Laid out on the same 1280x800 canvas as the HUD.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, 			
		                           new Vector3(Screen.width / 1280f, Screen.height / 800f, 1f));
		if (GUI.RepeatButton(new Rect(1050, 600, 200, 150), "Gaz"))
		{SendMessage("Gaz");}
		if (GUI.RepeatButton(new Rect(30, 600, 200, 150), "Fren"))
		{SendMessage("Fren");}
	}
}
