/*
 * Keeps an object inside a rectangle by checking its position every frame. When the object reaches
 * a bound, it is placed 0.001 units inside that bound. The optional reset flags then zero the
 * Rigidbody2D velocity along the clamped axis, so the object is not carried straight back out.
 * Each of the four bounds is switched on separately.
 */
using UnityEngine;

public class PositionLimitation : MonoBehaviour
{
    public bool positivXLimitationOn = true;
    public float positivXLimitation = 10;
    public bool negativXLimitationOn = true;
    public float negativXLimitation = -10;
    public bool positivYLimitationOn = true;
    public float positivYLimitation = 10;
    public bool negativYLimitationOn = true;
    public float negativYLimitation = -10;

    public bool xResetVelocity = true;
    public bool yResetVelocity = true;

    Rigidbody2D rB;

    void Start()
    {
        // A Rigidbody2D is needed here whenever a reset flag is on, because rB is read as soon as
        // a bound is hit.
        rB = this.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (positivXLimitationOn && transform.position.x >= positivXLimitation)
        {
            // Example: with positivXLimitation at 10, a position x of 10.3 becomes 9.999. That is
            // just inside the bound, so the >= test stops firing until the object moves out again.
            transform.position = new Vector3(positivXLimitation - 0.001f, transform.position.y, transform.position.z);
            if (xResetVelocity)
            {
                rB.velocity = new Vector2(0, rB.velocity.y);
            }
        }

        if (negativXLimitationOn && transform.position.x <= negativXLimitation)
        {
            transform.position = new Vector3(negativXLimitation + 0.001f, transform.position.y, transform.position.z);
            if (xResetVelocity)
            {
                rB.velocity = new Vector2(0, rB.velocity.y);
            }
        }
        if (positivYLimitationOn && transform.position.y >= positivYLimitation)
        {
            transform.position = new Vector3(transform.position.x, positivYLimitation - 0.001f, transform.position.z);
            if (yResetVelocity)
            {
                rB.velocity = new Vector2(rB.velocity.x, 0);
            }
        }

        if (negativYLimitationOn && transform.position.y <= negativYLimitation)
        {
            transform.position = new Vector3(transform.position.x, negativYLimitation + 0.001f, transform.position.z);
            if (yResetVelocity)
            {
                rB.velocity = new Vector2(rB.velocity.x, 0);
            }
        }
    }
}
