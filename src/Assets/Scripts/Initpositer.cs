/*
 * Moves its object to the world origin in Awake, before any Start.
 */
using UnityEngine;

public class Initpositer : MonoBehaviour {

	// このスクリプトを入れるだけで、0,0,0に置けるやーつ
	void Awake () {
		transform.position = new Vector3(0, 0, 0);
	}
}
