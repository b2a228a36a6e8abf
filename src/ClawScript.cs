/*
 * Drives a physics claw from joystick axes read through CnControls. Update shapes the input, moves
 * the cord Rigidbody2D with speed-capped forces and freezes the cord along any axis with no input.
 * It also tilts the middle prong to follow the two side prongs and pushes the body back upright.
 * FixedUpdate applies opening or closing torque to the side prongs depending on ClawClosed, and
 * CloseClaw toggles that flag while working with GAMEMANAGER's grab count.
 */
using UnityEngine;

using CnControls;
using UnityEngine.Advertisements;

public class ClawScript : MonoBehaviour
{
    float horizontal;
    float vertical;

    public float MoveSpeed = 1;
    public float HorizontalSpeed = 1;
    
    public float MoveUp = 1; 
    public float MoveDown = 0.5f;
    public float StandardUpForce = 10;

    public float MaxMoveSpeed = 1;

    public float RotateForce = 500;
    public float ClawCloseForce = 10;
    public float ClawOpenForce = 5;

    Rigidbody2D CordRigid;
    Rigidbody2D BodyRigid;
    Rigidbody2D LeftClawRigid;
    Rigidbody2D RightClawRigid;
    Transform MiddleClaw;

    public bool ClawClosed = false;

    GAMEMANAGER GAMEMANAGER;
    public AdvertisementScript AdvertisementScript;

    void Awake()
    {
        CordRigid = transform.Find("Cord").GetComponent<Rigidbody2D>();

        BodyRigid = transform.Find("Body").GetComponent<Rigidbody2D>();
        LeftClawRigid = BodyRigid.transform.Find("ClawLeft").GetComponent<Rigidbody2D>();
        RightClawRigid = BodyRigid.transform.Find("ClawRight").GetComponent<Rigidbody2D>();
        MiddleClaw = BodyRigid.transform.Find("ClawMiddle");

        GAMEMANAGER = FindObjectOfType<GAMEMANAGER>();
    }

    /// <summary>
    /// The claw starts open each time it is enabled.
    /// </summary>
    private void OnEnable()
    {
        ClawClosed = false;
    }

    void FixedUpdate()
    {
        if (!ClawClosed)
        {
            // Torque is applied on every physics step, so the prongs keep pressing toward open or
            // closed. Inside FixedUpdate, Time.deltaTime returns the fixed timestep. The opposite
            // signs turn the two prongs in opposite directions.
            LeftClawRigid.AddTorque(-ClawOpenForce * Time.deltaTime);
            RightClawRigid.AddTorque(ClawOpenForce * Time.deltaTime);
        }
        else
        {
            LeftClawRigid.AddTorque(ClawCloseForce * Time.deltaTime);
            RightClawRigid.AddTorque(-ClawCloseForce * Time.deltaTime);
        }
    }

    void Update()
    {
        float horiz = CnInputManager.GetAxis("Horizontal");
        float verti = CnInputManager.GetAxis("Vertical");

        // Cubing keeps the sign but softens small tilts. For example, an axis value of 0.5 becomes
        // 0.125, while full tilt stays at 1.
        horizontal = horiz * horiz * horiz;
        vertical = verti * verti * verti;

        // HorizontalSpeed is applied here and again in Move, so horizontal force grows with its
        // square.
        horizontal *= HorizontalSpeed * Time.deltaTime;
        vertical *= Time.deltaTime;

        // Converts the 0 to 360 Euler angle into a signed angle and then adds 35. For example, 350
        // becomes -10 and then 25.
        float LeftClawRotation = LeftClawRigid.transform.localEulerAngles.z;
        if(LeftClawRigid.transform.localEulerAngles.z < 360)
        {
            if(LeftClawRigid.transform.localEulerAngles.z > 180)
            {
                LeftClawRotation = -(360 - LeftClawRigid.transform.localEulerAngles.z);
            }
        }
        LeftClawRotation += 35;

        float RightClawRotation = RightClawRigid.transform.localEulerAngles.z;
        if (RightClawRigid.transform.localEulerAngles.z < 360)
        {
            if (RightClawRigid.transform.localEulerAngles.z > 180)
            {
                RightClawRotation = -(360 - RightClawRigid.transform.localEulerAngles.z);
            }
        }
        RightClawRotation += 35;

        // Both values map the prong angles onto a 0 to 1 scale and are then averaged. For example,
        // if both raw angles are 0, both values are 0.5, and the middle prong sits at -45*(1-0.5)
        // = -22.5 degrees.
        float topRight = 1 - (Mathf.Abs(RightClawRotation) / 70);
        float bottomLeft = Mathf.Abs(LeftClawRotation) / (70);
        float middleOffset = (bottomLeft + topRight) / 2;

        MiddleClaw.localRotation = Quaternion.Euler(-45 * (1 - middleOffset), 0, 0);

        // Any axis with no input is frozen so the cord holds that coordinate. With no input at
        // all, the cord is frozen completely. Rotation stays frozen in every case.
        if (vertical == 0 && horizontal != 0)
        {
            CordRigid.constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
        }
        else if (vertical != 0 && horizontal == 0)
        {
            CordRigid.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
        }
        else if (vertical == 0 && horizontal == 0)
        {
            CordRigid.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        else
        {
            CordRigid.constraints = RigidbodyConstraints2D.FreezeRotation;
        }


        if (horizontal != 0 || vertical != 0)
        {
            Move(horizontal, vertical);
        }

        // If the body leans more than 2 degrees from upright, torque pushes it back toward 0.
        // Angles between 180 and 358 get positive torque, and angles between 2 and 180 get
        // negative torque.
        if (BodyRigid.transform.eulerAngles.z < 358 && BodyRigid.transform.eulerAngles.z > 180)
        {
            BodyRigid.AddTorque(RotateForce * Time.deltaTime);
        }
        else if (BodyRigid.transform.eulerAngles.z > 2 && BodyRigid.transform.eulerAngles.z < 180)
        {
            BodyRigid.AddTorque( -RotateForce * Time.deltaTime);
        }
    }

    void Move(float horizontal, float vertical)
    {
        // Upward input is scaled by MoveUp and downward input by MoveDown. With the defaults of 1
        // and 0.5, going down is half as strong as going up.
        float moveUpOrDown = vertical;
        if (vertical > 0)
        {
            moveUpOrDown = vertical * MoveUp;
        }
        else if (vertical < 0)
        {
            moveUpOrDown = vertical * MoveDown;
        }

        float newHorizontal = horizontal * HorizontalSpeed;

        CordRigid.AddForce(new Vector2(newHorizontal, moveUpOrDown) * MoveSpeed);

        // Once speed in the input's direction passes MaxMoveSpeed, a counter-force in proportion
        // to the excess is added. For example, a velocity.y of 1.5 with a MaxMoveSpeed of 1 adds
        // -0.5 times the input force.
        if (CordRigid.velocity.y > MaxMoveSpeed && moveUpOrDown > 0)
        {
            CordRigid.AddForce(new Vector2(0, moveUpOrDown) * MoveSpeed * -(CordRigid.velocity.y - MaxMoveSpeed));
        }
        else if(CordRigid.velocity.y < -MaxMoveSpeed && moveUpOrDown < 0)
        {
            CordRigid.AddForce(new Vector2(0, moveUpOrDown) * MoveSpeed * (CordRigid.velocity.y + MaxMoveSpeed));
        }

        if (CordRigid.velocity.x > MaxMoveSpeed && newHorizontal > 0)
        {
            CordRigid.AddForce(new Vector2(newHorizontal, 0) * MoveSpeed * -(CordRigid.velocity.x - MaxMoveSpeed));
        }
        else if (CordRigid.velocity.x < -MaxMoveSpeed && newHorizontal < 0)
        {
            CordRigid.AddForce(new Vector2(newHorizontal, 0) * MoveSpeed * (CordRigid.velocity.x + MaxMoveSpeed));
        }
    }

    public void CloseClaw()
    {
        // If no grabs remain, the count is reset to 10 before the claw toggles.
        if(GAMEMANAGER.GetAmountOfGrabsLeft() <= 0)
        {
            GAMEMANAGER.SetAmountOfGrabsLeft(10);
        }

        // Each call flips the state, but only a close calls GAMEMANAGER.CloseClaw.
        ClawClosed = !ClawClosed;

        if(ClawClosed)
        {
            GAMEMANAGER.CloseClaw();
        }

        // The count is read again after GAMEMANAGER.CloseClaw, so an interstitial ad is shown
        // whenever the count is now zero or below.
        if(GAMEMANAGER.GetAmountOfGrabsLeft() <= 0)
        {
            AdvertisementScript.ShowInterstitial();
        }

    }

}
