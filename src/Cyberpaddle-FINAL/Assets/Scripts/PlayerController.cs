/*
 * Moves a 2D object from W, A, S, D and Space, or from four public flags that other scripts set,
 * and can clamp its Rigidbody2D velocity. Each frame, Update moves the object for every held key
 * or set flag, then handles a jump, then caps horizontal, upward and downward speed in that order.
 * Jumps are counted down and refilled on contact with an object tagged Ground. The toggle methods
 * flip the flags only while allowOuterControll is true.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// These switch keyboard control on or off per direction. The matching Move flag still moves
    /// the object when they are false.
    /// </summary>
    public bool wMovement = true;
    public bool sMovement = true;
    public bool aMovement = true;
    public bool dMovement = true;

    /// <summary>
    /// spaceUseAddForce chooses a physics force over a direct position jump. onlyJumpIfGround makes
    /// each jump count against remainingJumps.
    /// </summary>
    public bool spaceJump = true;
    public bool spaceUseAddForce = true;
    public bool onlyJumpIfGround = true;
    public bool allowOuterControll = true;

    /// <summary>
    /// When true, that direction pushes the Rigidbody2D with AddForce of speed each frame. When
    /// false, it translates the transform by 0.01 times speed instead.
    /// </summary>
    public bool wUseAddForce;
    public bool sUseAddForce;
    public bool aUseAddForce;
    public bool dUseAddForce;

    public float speed = 1;
    public float jump = 1;

    /// <summary>
    /// Velocity caps. Each IfKeyTab flag restricts its cap to frames where the matching real key is
    /// held, so with A and D released the horizontal speed is not capped.
    /// </summary>
    public bool xForceLimitationOn;
    public bool onlyXLimitytionIfKeyTab;
    public float xForceLimitation = 10;
    public bool positivYForceLimitationOn;
    public bool onlyPositivYLimitationIfKeyTab;
    public float positivYForceLimitation = 10;
    public bool negativYForceLimitationOn;
    public bool onlyNegativYLimitationIfKeyTab;
    public float negativYForceLimitation = 10;

    float xForce;
    float yForce;

    /// <summary>
    /// Number of jumps allowed between Ground contacts. remainingJumps is copied from it in Start
    /// and on each Ground collision.
    /// </summary>
    public int jumps = 1;
    int remainingJumps;

    /// <summary>
    /// Update reads these movement flags just like held keys. PongAI and the ControllSwitch methods
    /// write them.
    /// </summary>
    public bool upMove = false;
    public bool leftMove = false;
    public bool downMove = false;
    public bool rightMove = false;

    bool xLimitBreak;
    bool positivYLimitBreak;
    bool negativeYLimitBreak;

    Rigidbody2D rB;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a Rigidbody2D on the same object, because the AddForce and velocity code below
        // reads rB directly.
        rB = this.gameObject.GetComponent<Rigidbody2D>();
        remainingJumps = jumps;
    }

    // Update is called once per frame
    void Update()
    {
        // Key and flag are ORed, so a flag set by another script moves the object even with W
        // disabled. Translation happens per frame: at speed 5 the object moves 0.05 units each
        // frame W is held.
        if ((wMovement == true && Input.GetKey(KeyCode.W)) || upMove == true)
        {
            if (wUseAddForce == false)
            {
                transform.Translate(new Vector3(0, 0.01f * speed, 0));
            }
            else
            {
                rB.AddForce(new Vector2 (0, 1 * speed));
            }

        }
        if ((sMovement == true && Input.GetKey(KeyCode.S)) || downMove == true)
        {
            if (sUseAddForce == false)
            {
                transform.Translate(new Vector3(0, -0.01f * speed, 0));
            }
            else
            {
                rB.AddForce(new Vector2(0, -1 * speed));
            }

        }
        if ((aMovement == true && Input.GetKey(KeyCode.A)) || leftMove == true)
        {
            if (aUseAddForce == false)
            {
                transform.Translate(new Vector3(-0.01f * speed, 0, 0));
            }
            else
            {
                rB.AddForce(new Vector2(-1 * speed, 0));
            }

        }
        if ((dMovement == true && Input.GetKey(KeyCode.D)) || rightMove == true)
        {
            if (dUseAddForce == false)
            {
                transform.Translate(new Vector3(0.01f * speed, 0, 0));
            }
            else
            {
                rB.AddForce(new Vector2(1 * speed, 0));
            }
        }
        // With onlyJumpIfGround set, Space jumps only while remainingJumps is above zero. With
        // jumps at 1, a single jump uses it up until the next Ground contact.
        if (onlyJumpIfGround == true && remainingJumps >0)
        {
            if(spaceJump == true && Input.GetKeyDown(KeyCode.Space))
            {
                if (spaceUseAddForce == false)
                {
                    // The translate jump moves the object up by jump units at once. The force
                    // branch instead adds 300 times jump as a single frame's force.
                    transform.Translate(new Vector3(0, 1 * jump, 0));
                }
                else
                {
                    rB.AddForce(new Vector2(0, 300 * jump));
                }

                remainingJumps--;
            }
        }
        else if (onlyJumpIfGround == false)
        {
            // Without the ground rule every Space press jumps. remainingJumps is still decremented
            // but is not checked here, and a Ground contact refills it.
            if (spaceJump == true && Input.GetKeyDown(KeyCode.Space))
            {
                if(spaceUseAddForce == false)
                {
                    transform.Translate(new Vector3(0, 1 * jump, 0));
                }
                else
                {
                    rB.AddForce(new Vector2(0, 300 * jump));
                }
                remainingJumps--;
            }
        }
        // Example: with xForceLimitation at 10, an x velocity of 12 becomes 10 and -12 becomes
        // -10, while y is kept.
        if (xForceLimitationOn == true)
        {
            if (onlyXLimitytionIfKeyTab == true)
            {
                // Only the real keys count here, so motion driven by leftMove or rightMove leaves
                // the cap off when onlyXLimitytionIfKeyTab is set.
                if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
                {
                    xLimitBreak = false;
                }
                else
                {
                    xLimitBreak = true;
                }
            }
            else
            {
                xLimitBreak = false;
            }
            if (xLimitBreak == false)
            {
                xForce = rB.velocity.x;
                if (xForce >= xForceLimitation)
                {
                    rB.velocity = new Vector2(xForceLimitation, rB.velocity.y);
                }
                else if (xForce <= (xForceLimitation * -1))
                {
                    rB.velocity = new Vector2(xForceLimitation * -1, rB.velocity.y);
                }
            }
        }
        // Caps only upward speed. Falling speed is handled by the negative cap below.
        if (positivYForceLimitationOn == true)
        {
            if (onlyPositivYLimitationIfKeyTab == true)
            {
                if (Input.GetKey(KeyCode.W))
                {
                    positivYLimitBreak = false;
                }
                else
                {
                    positivYLimitBreak = true;
                }
            }
            else
            {
                positivYLimitBreak = false;
            }
            if (positivYLimitBreak == false)
            {
                yForce = rB.velocity.y;
                if (yForce >= positivYForceLimitation)
                {
                    rB.velocity = new Vector2(rB.velocity.x, positivYForceLimitation);
                }
            }
        }
        if (negativYForceLimitationOn == true)
        {
            if (onlyNegativYLimitationIfKeyTab == true)
            {
                if (Input.GetKey(KeyCode.S))
                {
                    negativeYLimitBreak = false;
                }
                else
                {
                    negativeYLimitBreak = true;
                }
            }
            else
            {
                negativeYLimitBreak = false;
            }
            if (negativeYLimitBreak == false)
            {
                yForce = rB.velocity.y;
                // negativYForceLimitation is a positive magnitude, so a value of 10 holds the fall
                // speed at -10 and no lower.
                if (yForce <= (negativYForceLimitation * -1))
                {
                    rB.velocity = new Vector2(rB.velocity.x, negativYForceLimitation * -1);
                }
            }
        }
    }

    /// <summary>
    /// Contacts with any other tag leave the jump count unchanged.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            remainingJumps = jumps;
        }
    }

    /// <summary>
    /// Flips upMove, and the other three switches do the same for their own flags. When
    /// allowOuterControll is false the call does nothing.
    /// </summary>
    public void UpControllSwitch()
    {
        if (allowOuterControll)
        {
            if (upMove == true)
            {
                upMove = false;
            }
            else
            {
                upMove = true;
            }
        }
    }
    public void LeftControllSwitch()
    {
        if (allowOuterControll)
        {
            if (leftMove == true)
            {
                leftMove = false;
            }
            else
            {
                leftMove = true;
            }
        }
    }
    public void DownControllSwitch()
    {
        if (allowOuterControll)
        {
            if (downMove == true)
            {
                downMove = false;
            }
            else
            {
                downMove = true;
            }
        }
    }
    public void RightControllSwitch()
    {
        if (allowOuterControll)
        {
            if (rightMove == true)
            {
                rightMove = false;
            }
            else
            {
                rightMove = true;
            }
        }
    }
}
