/*
 * Damaging trigger volume: anything staying inside subtracts Attack every physics step. When
 * destroyed outside application shutdown, it spawns ParticleSaver's Particles[1] at its position.
 */
using UnityEngine;

public class SiritoriPhenomenon : MonoBehaviour {

    public int Attack = 5;
    private ParticleSaver Particler;
    private bool isQuitting;

	// Use this for initialization
	void Start () {
        Particler = GameObject.Find("ParticleSaver").GetComponent<ParticleSaver>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnApplicationQuit()
    {
        isQuitting = true;
    }

    void OnDestroy()
    {
        if (!isQuitting)
        {
            Instantiate(Particler.Particles[1], transform.position, transform.rotation);
        }
    }
}
