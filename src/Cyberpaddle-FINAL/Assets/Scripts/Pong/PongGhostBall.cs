/*
 * Extra Pong balls share a static destroy flag. Setting publicDestroy on any instance sets that
 * flag, every non-master instance destroys itself on its next Update, and both flags clear 0.1
 * seconds later. Non-master balls get the same per-frame push away from low speeds as PongBall.
 * The master neither moves this way nor destroys itself.
 */
using UnityEngine;

public class PongGhostBall : MonoBehaviour
{
    public bool master;
    /// <summary>
    /// Static, so one instance's publicDestroy reaches every instance.
    /// </summary>
    static bool destroy;
    public bool publicDestroy;

    Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (destroy == true && !master)
        {
            Destroy(this.gameObject);
        }
        if (publicDestroy)
        {
            destroy = true;
            Invoke("SetDestroyFalse", 0.1f);
        }
        if (!master)
        {
            if (rb.velocity.x <= 4 && rb.velocity.x >= 0)
            {
                rb.AddForce(new Vector2(Random.Range(20, 40) / 10f, 0));
            }
            else if (rb.velocity.x >= -4 && rb.velocity.x <= 0)
            {
                rb.AddForce(new Vector2(Random.Range(-20, -40) / 10f, 0));
            }
            if (rb.velocity.y <= 4 && rb.velocity.y >= 0)
            {
                rb.AddForce(new Vector2(0, Random.Range(20, 40) / 10f));
            }
            else if (rb.velocity.y >= -4 && rb.velocity.y <= 0)
            {
                rb.AddForce(new Vector2(0, Random.Range(-20, -40) / 10f));
            }
        }
    }

    void SetDestroyFalse()
    {
        publicDestroy = false;
        destroy = false;
    }
}
