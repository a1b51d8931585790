/*
 * Draws one GUI button per clip that switches the Animator to that clip at once. Animator layer
 * 1's weight is 1 while the left mouse button is held and eases toward 0 after release.
 */
using UnityEngine;

public class FaceUpdate : MonoBehaviour {
	
	public AnimationClip[] animations;
	private Animator anim;
    public float delayWeight;

    private float current;
	
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	void OnGUI () {
		
		foreach (AnimationClip anim in animations) {
			
			if (GUILayout.Button (anim.name)) {
				
				this.anim.CrossFade(anim.name, 0);
			}
		}
	}
	
	void Update () {
		
		if ( Input.GetMouseButton (0) ) {
			current = 1;
		} else {
			// Each frame keeps 1 - delayWeight of the weight: with 0.1 it goes 1, 0.9, 0.81.
			current = Mathf.Lerp( current, 0, delayWeight );
		}

        anim.SetLayerWeight(1, current);
	}
}
