using UnityEngine;

/// <summary>
/// Public fields only. Unity serializes them, so they can be set in the Inspector.
/// </summary>
public class ParticleOperater : MonoBehaviour {

    public GameObject StartParticle;
    public ParticleSystem Magic1;
    public ParticleSystem Magic2;
    public float RelativeSize = 1.0f; 

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
