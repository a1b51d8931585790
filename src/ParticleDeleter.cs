/*
 * Counts DeleteTime down each frame and destroys its GameObject once it falls below zero.
 */
using UnityEngine;

public class ParticleDeleter : MonoBehaviour {

    public float DeleteTime = 5.0f;

    void Start () {

    }
	
	void Update () {
        DeleteTime -= Time.deltaTime;
        if (DeleteTime < 0)
        {
            Destroy(gameObject);
        }
    }
}
