/*
 * Menu key handler that, on each frame, checks for a press from the first key group and then loads
 * "Select Menu". Otherwise, a press from the second group loads "Select MenuFor1P". The two public
 * loaders can also be called directly by other code.
 */
using UnityEngine;

public class LOADERDER : MonoBehaviour {

	public void LoadNormal(){
		Application.LoadLevel("Select Menu");
	}

	public void LoadFor1P(){
		Application.LoadLevel("Select MenuFor1P");
	}

	void Update () {
		// The first group is tested first, so if keys from both groups are pressed in the same
		// frame, the normal menu loads.
		if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.E) || 
		   Input.GetKeyDown(KeyCode.Q) || Input.GetKeyDown(KeyCode.W) || 
		   Input.GetKeyDown(KeyCode.Slash) || Input.GetKeyDown(KeyCode.Backslash) || 
		   Input.GetKeyDown(KeyCode.UpArrow) || 
		   Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.Joystick1Button1) || 
		   Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.Joystick1Button4) || 
		   Input.GetKeyDown(KeyCode.Joystick2Button0) || Input.GetKeyDown(KeyCode.Joystick2Button1) || 
		   Input.GetKeyDown(KeyCode.Joystick2Button3) || Input.GetKeyDown(KeyCode.Joystick2Button4))
		{
			LoadNormal();
		}

		else if(Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow) || 
				Input.GetKeyDown(KeyCode.Space) || 
				Input.GetKeyDown(KeyCode.Joystick1Button6) || Input.GetKeyDown(KeyCode.Joystick1Button7) || 
				Input.GetKeyDown(KeyCode.Joystick1Button8) || Input.GetKeyDown(KeyCode.Joystick1Button9))
		{
			// The second group includes pad-1 buttons 6–9, the same buttons GameManagerFor1P uses
			// as its answer modifier.
			LoadFor1P();
		}
	}
}
