/*
 * Works like PlayerController but reads the arrow keys for movement and Right Control for jumping.
 * Each frame, Update moves the object for every held arrow or set flag, handles a jump, then caps
 * horizontal, upward and downward Rigidbody2D velocity in that order. Jumps are counted down and
 * refilled on contact with an object tagged Ground. The four ControllSwitch methods flip the
 * movement flags only while allowOuterControll is true, but PongAI writes upMove and downMove
 * directly without that check.
 */
using UnityEngine;


public class SecondPlayerCointroller : MonoBehaviour
{
    /// <summary>
    /// These switch arrow-key control on or off per direction. The matching Move flag moves the
    /// object even when they are false.
    /// </summary>
    public bool upMovement = true;
    public bool downMovement = true;
    public bool leftMovement = true;
    public bool rightMovement = true;

    /// <summary>
    /// strgJump enables the Right Control jump. spaceUseAddForce chooses force over translation for
    /// that jump.
    /// </summary>
    public bool strgJump = true;
    public bool spaceUseAddForce = true;
    public bool onlyJumpIfGround = true;
    public bool allowOuterControll = true;

    /// <summary>
    /// When true, that direction calls AddForce with speed each frame. When false, it translates by
    /// 0.01 times speed, for example 0.03 units per frame at speed 3.
    /// </summary>
    public bool upUseAddForce;
    public bool downUseAddForce;
    public bool leftUseAddForce;
    public bool rightUseAddForce;

    public float speed = 1;
    public float jump = 1;

    /// <summary>
    /// Velocity caps stored as magnitudes. An IfKeyTab flag applies its cap only on frames where
    /// the matching arrow key is held.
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
    /// remainingJumps starts from this value in Start and is refilled from it on each Ground
    /// contact.
    /// </summary>
    public int jumps = 1;
    int remainingJumps;

    /// <summary>
    /// Set by PongAI or the ControllSwitch methods, and treated by Update like a held key.
    /// </summary>
    public bool upMove = false;
    public bool leftMove = false;
    public bool downMove = false;
    public bool rightMove = false;

    bool xLimitBreak;
    bool positivYLimitBreak;
    bool negativYLimitBreak;

    Rigidbody2D rB;
    // Start is called before the first frame update
    void Start()
    {
        // A Rigidbody2D must be on the same object, since the force and velocity code reads rB.
        rB = this.gameObject.GetComponent<Rigidbody2D>();
        remainingJumps = jumps;
    }

    // Update is called once per frame
    void Update()
    {

        // Example: with the up arrow held, upUseAddForce false and speed 2, the object rises 0.02
        // units each frame. upMove alone does the same.
        if ((upMovement == true && Input.GetKey(KeyCode.UpArrow)) || upMove == true)
        {
            if (upUseAddForce == false)
            {
                transform.Translate(new Vector3(0, 0.01f * speed, 0));
            }
            else
            {
                rB.AddForce(new Vector2(0, 1 * speed));
            }

        }
        if ((downMovement == true && Input.GetKey(KeyCode.DownArrow)) || downMove == true)
        {
            if (downUseAddForce == false)
            {
                transform.Translate(new Vector3(0, -0.01f * speed, 0));
            }
            else
            {
                rB.AddForce(new Vector2(0, -1 * speed));
            }

        }
        if ((leftMovement == true && Input.GetKey(KeyCode.LeftArrow)) || leftMove == true)
        {
            if (leftUseAddForce == false)
            {
                transform.Translate(new Vector3(-0.01f * speed, 0, 0));
            }
            else
            {
                rB.AddForce(new Vector2(-1 * speed, 0));
            }

        }
        if ((rightMovement == true && Input.GetKey(KeyCode.RightArrow)) || rightMove == true)
        {
            if (rightUseAddForce == false)
            {
                transform.Translate(new Vector3(0.01f * speed, 0, 0));
            }
            else
            {
                rB.AddForce(new Vector2(1 * speed, 0));
            }
        }
        // With jumps at 2, the player can press Right Control twice before touching Ground again.
        if (onlyJumpIfGround == true && remainingJumps > 0)
        {
            if (strgJump == true && Input.GetKeyDown(KeyCode.RightControl))
            {
                if (spaceUseAddForce == false)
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
        else if (onlyJumpIfGround == false)
        {
            // In this mode every press jumps. The counter is still decremented but not checked,
            // and a Ground contact refills it.
            if (strgJump == true && Input.GetKeyDown(KeyCode.RightControl))
            {
                if (spaceUseAddForce == false)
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
        if (xForceLimitationOn == true)
        {
            if (onlyXLimitytionIfKeyTab == true)
            {
                // Only held arrow keys count here, so motion driven by leftMove or rightMove stays
                // uncapped when onlyXLimitytionIfKeyTab is set.
                if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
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
                // Example: with xForceLimitation at 8, an x velocity of 9.5 becomes 8 and -9.5
                // becomes -8, while y is kept.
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
        if (positivYForceLimitationOn == true)
        {
            if (onlyPositivYLimitationIfKeyTab == true)
            {
                if (Input.GetKey(KeyCode.UpArrow))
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
                // Only upward speed is capped here. Downward speed has its own check below.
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
                if (Input.GetKey(KeyCode.DownArrow))
                {
                    negativYLimitBreak = false;
                }
                else
                {
                    negativYLimitBreak = true;
                }
            }
            else
            {
                negativYLimitBreak = false;
            }
            if (negativYLimitBreak == false)
            {
                yForce = rB.velocity.y;
                // With negativYForceLimitation at 10, a y velocity of -14 becomes -10.
                if (yForce <= (negativYForceLimitation * -1))
                {
                    rB.velocity = new Vector2(rB.velocity.x, negativYForceLimitation * -1);
                }
            }
        }
    }

    /// <summary>
    /// Any other tag leaves remainingJumps as it is.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            remainingJumps = jumps;
        }
    }

    /// <summary>
    /// Each switch flips one flag per call, so two calls restore the original state. With
    /// allowOuterControll false the call does nothing.
    /// </summary>
    public void UpControllSwitch()
    {
        if(allowOuterControll)
        {
            if(upMove == true)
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
