/*
 * Third-person controller for one of up to four local players. Each Update picks an input set from
 * the is3P, is4P and is1P flags and turns it into digital -1/0/1 move and turn values. It drives
 * the Animator, sets horizontal velocity from the facing, turns, and jumps once a contact below
 * has set JumpFlag. HP drops on hard hits from non-player rigidbodies, inside SiritoriPhenomenon
 * triggers, and when other code calls AirDamaging or OxygenDamaging. HP is written every frame to
 * the Text found for the chosen player.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Third person character controller.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Animator))]
public class UnityChanControlScriptWithRgidBody : MonoBehaviour {

	private Animator anim;							// 參照動畫。
    private float animSpeed = 1.5f;					// 動畫再生速度設定。
	private bool JumpFlag;
	private float useCurvesHeight = 0.5f;		// 有效化曲線修正對象的碰撞體高度。
	public float RelativeSpeed = 1.0f;
	private float forwardSpeed = 10.0f;
	private float backwardSpeed = 6.0f;
	private float rotateSpeed = 2.5f;
	public float RelativeJump = 1.0f;
    public float RelativeHP = 1.0f;
    private float jumpPower = 8.0f;
    /// <summary>
    /// Awake overwrites this with 50000 scaled by RelativeHP, so a value set in the inspector has
    /// no effect.
    /// </summary>
    public int HP = 50000;
    public Text HPText;
    public float RelativeAirDamage = 1.0f;
    private int AirDamage = 2;
    private int OxygenDamage = 10;
    /// <summary>
    /// This is static, so every instance shares it; SiritoriForwarder also reads it for its kill
    /// threshold.
    /// </summary>
    public static float AttackSpeed = 7.0f;
    private Rigidbody rb;
    private Vector3 velocity;

    public bool is1P;
    public bool is3P;
    public bool is4P;

    private Audioer Auor;

    public void AirDamaging(){
        // The int cast truncates: AirDamage 2 with RelativeAirDamage 1.2 removes 2, and with 1.5
        // removes 3. OxygenDamaging uses the same multiplier.
        HP -= (int)(AirDamage * RelativeAirDamage);
    }
    public void OxygenDamaging()
    {
        HP -= (int)(OxygenDamage * RelativeAirDamage);
    }

	/// <summary>
	/// A	はじめの処理、コンポーネントの取得。
	/// </summary>
	void Awake ()
	{
        HP = 50000;
		// Awake runs once, so the scaling never compounds. With RelativeSpeed 1, forward becomes
		// 20, backward 12 and turning 5 degrees per frame; with RelativeJump 1, jumpPower becomes
		// 16.
		forwardSpeed *= RelativeSpeed * 2.0f;
		backwardSpeed *= RelativeSpeed * 2.0f;
		rotateSpeed *= RelativeSpeed * 2.0f;
		jumpPower *= RelativeJump * 2.0f;
        HP = (int)(HP * RelativeHP);

       //對象が持ってるAnimatorコンポーネントを取得する
anim = GetComponent<Animator>();	
            // Needs a scene object named "SEs" with an Audioer; the damage sounds are played
            // through it.
            Auor = GameObject.Find("SEs").GetComponent<Audioer>();
//Rigidbodyコンポーネント（剛体）を取得する
rb = GetComponent<Rigidbody>();		
	}

/// <summary>
/// Fs the update.	メインの処理（物理演算に依らない更新処理）
/// </summary>
void Update ()
{
    // The flags are checked in order: is3P, then is4P, then the player 2 keys whenever is1P is
    // false, otherwise player 1. A character with both is3P and is1P set therefore reads joystick
    // 3.
    int XVectord = 0;				
    int ZVectord = 0;
    bool Space=false;

    //Joystickとか対戦時の挙動
    if (is3P)
    {
        // A stick axis counts only beyond ±0.9, and opposite directions cancel to 0.
        if (Input.GetAxisRaw("XJoy3") > 0.9f)
        {
            XVectord++;
        }
        if (Input.GetAxisRaw("XJoy3") < -0.9f)
        {
            XVectord--;
        }
        if (Input.GetAxisRaw("YJoy3") > 0.9f)
        {
            ZVectord++;
        }
        if (Input.GetAxisRaw("YJoy3") < -0.9f)
        {
            ZVectord--;
        }

        //A\B\X\Yいずれかを押したのでジャンプ
        if (ReturnJoyKeyDownABCDButton(3))
        {
            Space = true;
        }
        // This is looked up by name every frame for the selected player, so the scene must contain
        // that object.
        HPText = GameObject.Find("HP3P").GetComponent<Text>();
       
    }
    else if (is4P)
    {
        if (Input.GetAxisRaw("XJoy4") > 0.9f)
        {
            XVectord++;
        }
        if (Input.GetAxisRaw("XJoy4") < -0.9f)
        {
            XVectord--;
        }
        if (Input.GetAxisRaw("YJoy4") > 0.9f)
        {
            ZVectord++;
        }
        if (Input.GetAxisRaw("YJoy4") < -0.9f)
        {
            ZVectord--;
        }

        //A\B\X\Yいずれかを押したのでジャンプ
        if (ReturnJoyKeyDownABCDButton(4))
        {
            Space = true;
        }
        HPText = GameObject.Find("HP4P").GetComponent<Text>();
        
    }
    else if (!is1P)
    {
        // Player 2 uses the arrow keys or joystick 2 and jumps on Backslash; player 1 below uses
        // WASD or joystick 1 and jumps on E.
        if (Input.GetKey(KeyCode.RightArrow)||Input.GetAxisRaw("XJoy2") > 0.9f)
        {
            XVectord++;
        }
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetAxisRaw("XJoy2") < -0.9f)
        {
            XVectord--;
        }
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetAxisRaw("YJoy2") > 0.9f)
        {
            ZVectord++;
        }
        if (Input.GetKey(KeyCode.DownArrow)||Input.GetAxisRaw("YJoy2") < -0.9f)
        {
            ZVectord--;
        }

        //A\B\X\Yいずれかを押したのでジャンプ
        if (Input.GetKeyDown(KeyCode.Backslash) || ReturnJoyKeyDownABCDButton(2))
        {
            Space = true;
        }
        HPText = GameObject.Find("HP2P").GetComponent<Text>();
    }
    else
    {
        if (Input.GetKey(KeyCode.D) || Input.GetAxisRaw("XJoy1") > 0.9f)
        {
            XVectord++;
        }
        if (Input.GetKey(KeyCode.A) || Input.GetAxisRaw("XJoy1") < -0.9f)
        {
            XVectord--;
        }
        if (Input.GetKey(KeyCode.W) || Input.GetAxisRaw("YJoy1") > 0.9f)
        {
            ZVectord++;
        }
        if (Input.GetKey(KeyCode.S) || Input.GetAxisRaw("YJoy1") < -0.9f)
        {
            ZVectord--;
        }

        //A\B\X\Yいずれかを押したのでジャンプ
        if (Input.GetKeyDown(KeyCode.E) || ReturnJoyKeyDownABCDButton(1))
        {
            Space = true;
        }
        HPText = GameObject.Find("HP1P").GetComponent<Text>();
    }
    // The Animator receives the same whole -1, 0 or 1 values that drive movement.
    anim.SetFloat("Speed", ZVectord);
    anim.SetFloat("Direction", XVectord);
    anim.speed = animSpeed;

    float FinalSpeed = ZVectord;

    // Example with RelativeSpeed 1: forward gives 1 × 20 = 20, back gives -1 × 12 = -12, and no
    // input gives 0.
    if (ZVectord > 0.1)
    {
        FinalSpeed *= forwardSpeed;
    }
    else if (ZVectord < -0.1)
    {
        FinalSpeed *= backwardSpeed;
    }

    // Only the vertical component is kept, so falling and jumps continue while horizontal motion
    // always follows the facing. X input only turns; there is no sideways movement.
    rb.velocity = transform.forward * FinalSpeed + new Vector3(0, rb.velocity.y, 0);
    transform.Rotate(0, XVectord * rotateSpeed, 0);
    // JumpFlag is consumed here, so one press gives one jump until a contact below sets it again.
    // Space comes only from key-down checks, so holding the button does not repeat the jump.
    if (JumpFlag && Space)
    {
        rb.velocity = new Vector3(rb.velocity.x, jumpPower, rb.velocity.z);
        JumpFlag = false;
    }

    // Damage that takes HP below zero is clamped, so the display never shows a negative value.
    if (HP < 0)
    {
        HP = 0;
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
    HPText.text = "HP:" + HP;

    // This damping runs after the jump, so a 16 jump becomes 15.84. Horizontal damping is
    // overwritten next frame when velocity is rebuilt.
    rigidbody.velocity = 0.99f * rigidbody.velocity;
}

void OnCollisionStay(Collision _col){
    // This compares object origins, not contact points: any touching object whose origin is lower
    // than this one counts as ground.
    if (_col.transform.position.y < transform.position.y)
    {
        JumpFlag = true;
    }
}

    void OnCollisionExit(Collision _col)
    {
        // Ending any contact clears the flag, even while still standing on something else, until
        // the next Stay from a lower object sets it again.
        JumpFlag = false;
    }

    static Vector3 YZeroVec(Vector3 _vec)
    {
        return new Vector3(_vec.x, 0, _vec.z);
    }

    void OnCollisionEnter(Collision _col){
        // Static scenery, such as the ground, has no rigidbody and deals no damage.
        if (_col.rigidbody == null)
        {
            return;
        }
        if (_col.gameObject.tag != "Players")
        {
            // Only horizontal speeds count. The relative speed must exceed AttackSpeed and the
            // other body must move faster than 1. A mass 3 body moving at 8 removes 24 HP and
            // plays sound 5.
            if (YZeroVec(_col.relativeVelocity).magnitude > UnityChanControlScriptWithRgidBody.AttackSpeed)
            {
                if (YZeroVec(_col.rigidbody.velocity).magnitude > 1)
                {
                    HP -= (int)((_col.rigidbody.mass) * YZeroVec(_col.rigidbody.velocity).magnitude);
                    Auor.OneShotSE(5);
                }

            }
        }
    }

    string ReturnFromVel(Vector3 vrc)
    {
        return "x:" + Keta2(vrc.x) + "  y:" + Keta2(vrc.y) + "  z:" + Keta2(vrc.z) + "  mag:" + Keta2(vrc.magnitude) + "\n";
    }

    float Keta2(float f)
    {
        // Truncates toward zero to two decimals: 1.239 gives 1.23, and -1.239 gives -1.23.
        return (float)((int)(f * 100)) / 100;
    }

    void OnTriggerStay(Collider _trg)
    {
        // This runs every physics step inside the trigger, so HP falls by Attack each step and
        // sound 6 replays; a negative Attack raises HP. The message text is chosen by the trigger
        // object's name.
        if (_trg.GetComponent<SiritoriPhenomenon>() != null)
        {
            HP -= _trg.GetComponent<SiritoriPhenomenon>().Attack;
            Auor.ShotSE(6);
            if (_trg.name == "WaterFallChild")
            {
                Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                ExText.text = "滝に打たれて痛い！";
            }
            else if (_trg.name == "TowerFlame(Clone)")
            {
                Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                ExText.text = "火柱にぶつかって熱い！";
            }
            else if (_trg.name == "Spark(Clone)")
            {
                Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                ExText.text = "広範囲に及ぶ闇の力でダメージ！";
            }
            else if (_trg.name == "SandStorm(Clone)")
            {
                Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                ExText.text = "砂嵐でダメージ！";
            }
            else if (_trg.name == "Inferno(Clone)")
            {
                Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                ExText.text = "地獄の炎に焼かれて死んだ！";
            }
            else if (_trg.name == "GreenCore(Clone)")
            {
                Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                ExText.text = "謎のグリーンコアで回復中！";
            }
            else if (_trg.name == "GodHaze(Clone)")
            {
                Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                ExText.text = "天の光で回復中！";
            }
            else if (_trg.name == "ErekiBall(Clone)")
            {
                Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                ExText.text = "超危険なエネルギーで大きなダメージを受けた！";
            }
            else if (_trg.name == "PlaneFire(Clone)")
            {
                Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                ExText.text = "燃え盛る炎でダメージ！";
            }
            else if (_trg.name == "WaterSplash(Clone)")
            {
                Text ExText = GameObject.Find("ExplainText").GetComponent<Text>();
                ExText.text = "勢いある水の力でダメージ！";
            }
        }
    }

    /// <summary>
    /// Returns true in the frame that button 0, 1, 3 or 4 of joystick n is pressed. Button 2 is not
    /// checked, and any n outside 1 to 4 gives false.
    /// </summary>
    public bool ReturnJoyKeyDownABCDButton(int n)
    {
        if (n == 1)
        {
            return Input.GetKeyDown(KeyCode.Joystick1Button0)
                || Input.GetKeyDown(KeyCode.Joystick1Button1)
                || Input.GetKeyDown(KeyCode.Joystick1Button3)
                || Input.GetKeyDown(KeyCode.Joystick1Button4);
        }
        if (n == 2)
        {
            return Input.GetKeyDown(KeyCode.Joystick2Button0)
                || Input.GetKeyDown(KeyCode.Joystick2Button1)
                || Input.GetKeyDown(KeyCode.Joystick2Button3)
                || Input.GetKeyDown(KeyCode.Joystick2Button4);
        }
        if (n == 3)
        {
            return Input.GetKeyDown(KeyCode.Joystick3Button0)
                || Input.GetKeyDown(KeyCode.Joystick3Button1)
                || Input.GetKeyDown(KeyCode.Joystick3Button3)
                || Input.GetKeyDown(KeyCode.Joystick3Button4);
        }
        if (n == 4)
        {
            return Input.GetKeyDown(KeyCode.Joystick4Button0)
                || Input.GetKeyDown(KeyCode.Joystick4Button1)
                || Input.GetKeyDown(KeyCode.Joystick4Button3)
                || Input.GetKeyDown(KeyCode.Joystick4Button4);
        }
        return false;
    }
}
