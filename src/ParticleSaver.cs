/*
 * Holds a public array of sixteen GameObject slots; Start and Update are empty.
 */
using UnityEngine;

public class ParticleSaver : MonoBehaviour{

    public GameObject[] Particles = new GameObject[16];
	
	void Start () {

	}
	
	void Update () {

    }
}
