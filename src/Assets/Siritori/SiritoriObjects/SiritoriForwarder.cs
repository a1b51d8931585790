/*
 * Moves a rigidbody object forward at SpeedX and sideways at SpeedZ each frame, optionally spawns
 * a goBurst copy every IntervalTime seconds, and can turn in yaw toward goEnemy. It reuses
 * SiritoriObjects for HP, the particle on destruction and trigger damage. Both Update and
 * OnCollisionEnter are overridden without calling the base versions, so gravity is on from the
 * first frame and only a fast hit on a "Players" object removes it. Height is clamped between -57
 * and 30, as in the base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class SiritoriForwarder : SiritoriObjects {

    public float SpeedX;
    public float SpeedZ;
    public GameObject goBurst;
    public bool UseBoost;
    /// <summary>
    /// Seconds since the last burst; reset to 0 each time goBurst is spawned.
    /// </summary>
    private float IntervalWaitingTIme;
    public bool isGotoEnemy;
    public GameObject goEnemy;
    public Vector3 BoostStartPosition = new Vector3(0, 0, 0);
    public float IntervalTime = 5;


    public override void Update()
    {

        IntervalWaitingTIme += Time.deltaTime;

        if (UseBoost && IntervalWaitingTIme > IntervalTime) {
            IntervalWaitingTIme = 0;
            // BoostStartPosition is a local offset turned into world space, so the burst appears
            // at the same spot relative to the object whichever way it faces.
            Instantiate(goBurst, transform.position + transform.TransformDirection(BoostStartPosition)
                , transform.rotation);
        }

        rigidbody.useGravity = true;

        if (isGotoEnemy && goEnemy != null)
        {
            // Steering uses only the horizontal plane: x and z positions, with height ignored.
            Vector2 Position_Jibun = new Vector2(transform.position.x, transform.position.z);
            Vector2 Position_Player = new Vector2(goEnemy.transform.position.x, goEnemy.transform.position.z);

            Vector2 Velocity_Jibun_and_Player = Position_Player - Position_Jibun;
            Vector2 Velocity_Forward = new Vector2(transform.forward.x, transform.forward.z);

            Vector2 Velocity_kakari = Velocity_Jibun_and_Player - Velocity_Forward;


            float Zenkei_Angle_jibun_forward = Mathf.Atan2(Velocity_Forward.x, Velocity_Forward.y);
            float Zenkei_Angle_Velocity_Player = Mathf.Atan2(Velocity_kakari.x, Velocity_kakari.y);
            // Both angles come from Atan2(x, z), measured clockwise from world +z, so the
            // difference is a yaw difference in radians.
            float Zenkei_Angle_Difference = Zenkei_Angle_jibun_forward - Zenkei_Angle_Velocity_Player;

            // C# % keeps the sign of the dividend, so a negative result is lifted by 2π into [0,
            // 2π) and then shifted by π into [-π, π).
            float Wraped_Angle_Difference = Zenkei_Angle_Difference % (Mathf.PI * 2);

            if (Wraped_Angle_Difference < 0)
            {
                Wraped_Angle_Difference += (Mathf.PI * 2);
            }

            Wraped_Angle_Difference -= (Mathf.PI);
            // There is no turn while the shifted value is within 0.1π (18°) of zero; otherwise its
            // sign picks the direction. Example: forward (0,1) and the enemy 5 to the right give
            // Velocity_kakari (5,-1), angle about 1.77, difference -1.77, wrapped 4.51, shifted
            // 1.37, so it turns +SpeedX*0.72 degrees this frame, clockwise toward the right.
            if (!(Mathf.Abs(Wraped_Angle_Difference) < (Mathf.PI * 0.1f)))
            {
                if (Wraped_Angle_Difference > 0)
                {
                    transform.Rotate(0, SpeedX * 0.72f, 0);
                }
                else
                {
                    transform.Rotate(0, SpeedX * -0.72f, 0);
                }
            }
        }

        // Horizontal velocity is rebuilt from the facing each frame, and the current vertical
        // component is kept so gravity still acts.
        transform.rigidbody.velocity =
            transform.forward * SpeedX
            + transform.rigidbody.velocity.y * transform.up
            + transform.right * SpeedZ;


        if (HP <= 0)
        {
            Destroy(gameObject);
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

    public override void OnCollisionEnter(Collision _col)
    {

        if (_col.gameObject.tag == "Players")
        {
            // With the default static AttackSpeed of 7, this needs SpeedX above 5.04. Setting HP
            // to 0 makes the next Update destroy the object, and the base OnDestroy then spawns
            // its particle.
            if (SpeedX > UnityChanControlScriptWithRgidBody.AttackSpeed*0.72f)
            {
                HP = 0;
                // The text is chosen by the name Unity gives a prefab copy, so an object whose
                // name matches none of these branches shows no message.
                if (name == "Bullet(Clone)")
                {
                    Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                    ExText.text = "弾丸にぶつかった！";
                }
                else if (name == "Horse(Clone)")
                {
                    Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                    ExText.text = "馬にぶつかって馬が消えた！";
                }
                else if (name == "Car(Clone)")
                {
                    Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                    ExText.text = "車にぶつかって車が消えた！";
                }
                else if (name == "Track(Clone)")
                {
                    Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                    ExText.text = "トラックにぶつかってトラックが消えた！";
                }
            }
        }
    }

}
