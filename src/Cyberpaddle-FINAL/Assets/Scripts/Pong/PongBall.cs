/*
 * Serves and speeds up the Pong ball and reports goals to PongGameController. A serve happens on
 * Space, or at once with autoPlay, but only while no round is running and the hot-key display is
 * hidden. Serving sets gameStarted, hides the info texts and gives the ball a random velocity
 * toward lastHit's side. During play, any velocity component between -4 and 4 gets an extra push
 * away from zero each frame. Hitting WallLeft or WallRight spawns an explosion, plays a sound and
 * calls LeftHit or RightHit.
 */
using UnityEngine;

public class PongBall : MonoBehaviour
{
    Rigidbody2D rb;
    public PongGameController GameController;
    public PongHotKeyController hotKey;
    public bool autoPlay;
    public GameObject explosion;
    public AudioClip explosionSFX;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if ((Input.GetKeyDown(KeyCode.Space) && GameController.gameStarted == false) || (autoPlay == true && GameController.gameStarted == false))
        {
            if (hotKey.hotKeyShowing == false)
            {
                GameController.gameStarted = true;
                GameController.InfoDisable();
                // Integer Random.Range excludes its maximum. So the x speed is 2.0 to 3.9 times
                // lastHit, and y is -0.2, -0.1 or 0.
                rb.velocity = new Vector2(GameController.lastHit * Random.Range(20, 40) / 10f, Random.Range(-2, 1) / 10f);
            }
        }
        if (GameController.gameStarted == true)
        {
            // A velocity of exactly 0 on an axis takes this first branch and is pushed positive.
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

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("WallLeft"))
        {
            ExplosionSet();
            GameController.LeftHit();
        }
        else if (collision.gameObject.CompareTag("WallRight"))
        {
            ExplosionSet();
            GameController.RightHit();
        }
    }

    /// <summary>
    /// Centres x and y but keeps the current z.
    /// </summary>
    public void BallReset()
    {
        rb.velocity = new Vector2(0, 0);
        this.transform.position = new Vector3(0, 0, this.transform.position.z);
    }

    void ExplosionSet()
    {
        Instantiate(explosion, new Vector3(this.transform.position.x + 1, this.transform.position.y, this.transform.position.z), Quaternion.identity);
        AudioSource.PlayClipAtPoint(explosionSFX, new Vector3(0, 0, -10));
    }
}
