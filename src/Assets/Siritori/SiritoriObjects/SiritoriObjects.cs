/*
 * Base behaviour for spawned physics objects. HP comes from the rigidbody's mass, gravity stays
 * off for the first two seconds, and hard rigidbody hits and SiritoriPhenomenon triggers deal
 * damage. The object is destroyed once HP reaches zero. Destruction spawns a particle from
 * ParticleSaver unless the application is quitting.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody))]
public class SiritoriObjects : MonoBehaviour {

    public int HP = 100;
    private float NowWaiting;
    private float WaitingTime = 2;
    private bool isGRVT;
    public int VanishParticleNum = 1;
    private ParticleSaver Particler;
    private bool isQuitting;
    public bool isBomb;

    // Use this for initialization
    void Start () {
        rigidbody.useGravity = false;
        // The cast applies to mass before the multiply, so mass 2.7 gives 400 and any mass below 1
        // gives 0, which the next check replaces with 200.
        HP = (int)rigidbody.mass * 200;
        if (HP <= 0)
        {
            HP = 200;
        }
        // Needs a scene object named "ParticleSaver" with this component; OnDestroy reads its
        // Particles array.
        Particler = GameObject.Find("ParticleSaver").GetComponent<ParticleSaver>();
    }
	// Update is called once per frame
	public virtual void Update () {
        NowWaiting += Time.deltaTime;
        // isGRVT makes the gravity switch happen only once.
        if (!isGRVT && NowWaiting > WaitingTime)
        {
            isGRVT = true;
            rigidbody.useGravity = true;
        }
        if (HP <= 0)
        {
            Destroy(this.gameObject);
        }
        if (transform.position.y < -57)
        {
            transform.position = new Vector3(transform.position.x, -57, transform.position.z);
            transform.rigidbody.velocity = new Vector3(transform.rigidbody.velocity.x, 0, transform.rigidbody.velocity.z);
        }
        if (transform.position.y > 30)
        {
            transform.position = new Vector3(transform.position.x, 30, transform.position.z);
            transform.rigidbody.velocity = new Vector3(transform.rigidbody.velocity.x, 0, transform.rigidbody.velocity.z);
        }
    }

    public void OnApplicationQuit()
    {
        isQuitting = true;
    }

    void OnDestroy()
    {
        // OnApplicationQuit sets this flag, so no particles are instantiated while the scene is
        // torn down at exit.
        if (!isQuitting)
        {
            Instantiate(Particler.Particles[VanishParticleNum], transform.position, transform.rotation);
        }
    }

    public virtual void OnCollisionEnter(Collision _col)
    {
        // Static scenery has no rigidbody: it deals no damage.
        if (_col.rigidbody != null)
        {
            Vector3 colvel = new Vector3(_col.rigidbody.velocity.x - rigidbody.velocity.x,
                _col.rigidbody.velocity.y - rigidbody.velocity.y,
                _col.rigidbody.velocity.z - rigidbody.velocity.z);

            if (_col.gameObject.tag != "Players")
            {
                // Damage needs the other body moving faster than 2 and a relative speed of at
                // least 3. A mass 10 body closing at 4 removes 40 HP. Bodies tagged "Players"
                // never deal this damage.
                if (_col.rigidbody.velocity.magnitude > 2.0f && colvel.magnitude >= 3.0f)
                {
                    HP -= (int)((_col.rigidbody.mass) * colvel.magnitude);
                }
            }
        }

        // isBomb is checked on every collision, including with static scenery.
        if (isBomb){
            HP = 0;
        }
    }

    void OnTriggerStay(Collider _trg)
    {
        SiritoriPhenomenon phenomenon = _trg.GetComponent<SiritoriPhenomenon>();
        if (phenomenon != null)
        {
            // This runs every physics step inside the trigger, so total damage grows with time
            // spent in it.
            HP -= phenomenon.Attack;
        }
    }
}
