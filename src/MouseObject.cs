/*
 * Moves the player mouse from the joystick direction that EasyTouch writes into the static Direct,
 * with speeds and animations chosen by whether SkillCDUpdatce.isRun is set. Each Update first
 * pushes the animation picked on the previous frame, then moves and picks the next one. Collisions
 * end a jump, reset the animation to Stop and collect cheese.
 */
using UnityEngine;

public class MouseObject : MonoBehaviour
{

    public static MouseObject Instance;
    Animator ani;
    public static Vector2 Direct;
    public float jumpSpeed = 220;
    Rigidbody rig;
    public bool Jumping;
    State CurrentAni;
    public State NextAni;
    int MouseType;

    void Awake()
    {
        // The saved type, default 0, is the child index whose Animator is used; ChooseMouseType
        // hides the other children among the first seven.
        MouseType = PlayerPrefs.GetInt("MouseType", 0);
        ani = transform.GetChild(MouseType).gameObject.GetComponent<Animator>();
        rig = GetComponent<Rigidbody>();
        // This static Instance is what CatObject reads in Start to find its target.
        Instance = this;
        ChooseMouseType();
    }

    // Update is called once per frame
    void Update()
    {
        CheckAndChangeAni();
        Move();
    }

    public void CheckAndChangeAni()
    {
        // StateIndex is only written on change. Jump writes State.Jump directly without updating
        // CurrentAni.
        if (CurrentAni != NextAni)
        {
            ani.SetInteger("StateIndex", (int)NextAni);
            CurrentAni = NextAni;
        }
    }

    void Move()
    {
        if (SkillCDUpdatce.isRun)
        {
            if (Direct != Vector2.zero)
            {
                NextAni = State.Run;
                if (Direct.y > 0)
                {
                    // Running doubles forward speed and turns 100 degrees per second per unit of
                    // x, so Direct (0.6,0.8) moves 1.6 units and turns 60 degrees each second.
                    transform.Translate(0, 0, Direct.y * Time.deltaTime * 2);
                    transform.Rotate(0, Direct.x * Time.deltaTime * 100, 0);
                }
                else
                {
                    transform.Translate(0, 0, Direct.y * Time.deltaTime);
                    transform.Rotate(0, Direct.x * Time.deltaTime * 100, 0);
                }
            }
            else
            {
                NextAni = State.Stop;
            }
        }
        else
        {
            if (Direct != Vector2.zero)
            {
                if (Direct.y > 0)
                {
                    NextAni = State.Walk;
                    transform.Translate(0, 0, Direct.y * Time.deltaTime);
                    transform.Rotate(0, Direct.x * Time.deltaTime * 50, 0);
                }
                else
                {
                    NextAni = State.Back;
                    // Walking back goes at half speed: a Direct y of -0.8 gives 0.4 units per
                    // second backward, turning 50 degrees per second per unit of x.
                    transform.Translate(0, 0, Direct.y * Time.deltaTime / 2);
                    transform.Rotate(0, Direct.x * Time.deltaTime * 50, 0);
                }
            }
            else
            {
                NextAni = State.Stop;
            }
        }
    }

    public void Jump()
    {
        if (!Jumping)
        {
            // The Jumping flag lets only one force apply until a collision clears it.
            rig.AddForce(new Vector3(0, jumpSpeed, 0));
            ani.SetInteger("StateIndex", (int)State.Jump);
            Jumping = true;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Every collision clears Jumping, whatever object was hit.
        Jumping = false;
        // The animator may still show the jump, so the next check writes NextAni.
        CurrentAni = State.Jump;
        NextAni = State.Stop;
        if (col.collider.tag == "Cheese")
        {
            col.gameObject.SetActive(false);
            GameUIScript.Instance.OnCheesePicking();
        }
    }

    void ChooseMouseType()
    {
        for (int i = 0; i < 7; i++)
        {
            if (i != MouseType)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}
