/*
 * Moves a rigidbody straight up or down at SpeedY, with the same optional timed goBurst spawning
 * as SiritoriForwarder and a height clamp from -72 to 25.
 */
using UnityEngine;

public class SiritoriUpper : SiritoriObjects {

    public float SpeedY;
    public GameObject goBurst;
    public bool UseBoost;
    private float IntervalWaitingTIme;
    public Vector3 BoostStartPosition = new Vector3(0, 0, 0);
    public float IntervalTime = 5;


    public override void Update()
    {

        IntervalWaitingTIme += Time.deltaTime;

        if (UseBoost && IntervalWaitingTIme > IntervalTime)
        {
            IntervalWaitingTIme = 0;
            Instantiate(goBurst, transform.position + transform.TransformDirection(BoostStartPosition)
                , transform.rotation);
        }

        rigidbody.useGravity = true;
        // The whole velocity is replaced each frame, so gravity, collisions and horizontal drift
        // never build up.
        transform.rigidbody.velocity = new Vector3(0, SpeedY, 0);
        if (HP <= 0)
        {
            Destroy(gameObject);
        }

        if (transform.position.y < -72)
        {
            transform.position = new Vector3(transform.position.x, -72, transform.position.z);
            transform.rigidbody.velocity = new Vector3(transform.rigidbody.velocity.x, 0, transform.rigidbody.velocity.z);
        }
        if (transform.position.y > 25)
        {
            transform.position = new Vector3(transform.position.x, 25, transform.position.z);
            transform.rigidbody.velocity = new Vector3(transform.rigidbody.velocity.x, 0, transform.rigidbody.velocity.z);
        }
    }

    /// <summary>
    /// This replaces the base collision handler entirely, so impacts deal no damage; only an isBomb
    /// object is destroyed on contact.
    /// </summary>
    public override void OnCollisionEnter(Collision _col)
    {
        if (isBomb)
        {
            HP = 0;
        }
    }

}
