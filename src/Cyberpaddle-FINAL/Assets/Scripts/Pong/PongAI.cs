/*
 * Steers one Pong paddle by writing the up and down flags of PlayerController or
 * SecondPlayerCointroller, chosen by firstPlayer. Each frame it compares this object's height with
 * the ball's. It only steers while the ball's x velocity points toward its side, zero included;
 * otherwise the flags keep their last values. Turning aIOn off clears both flags every frame.
 */
using UnityEngine;

public class PongAI : MonoBehaviour
{
    public GameObject ball;
    public PlayerController player1;
    public SecondPlayerCointroller player2;
    public bool aIOn;
    public bool firstPlayer;

    Rigidbody2D rB;
    // Start is called before the first frame update
    void Start()
    {
        rB = ball.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (aIOn)
        {
            // The first player reacts while the ball's x velocity is zero or negative, and the
            // second player while it is zero or positive. At a standstill both react.
            if (firstPlayer && rB.velocity.x <= 0)
            {
                // Example: with the paddle at y 1 and the ball at y 2.5, upMove is set and
                // downMove cleared. Equal heights stop the paddle.
                if (this.transform.position.y < ball.transform.position.y)
                {
                    player1.upMove = true;
                    player1.downMove = false;
                }
                else if (this.transform.position.y > ball.transform.position.y)
                {
                    player1.upMove = false;
                    player1.downMove = true;
                }
                else
                {
                    player1.upMove = false;
                    player1.downMove = false;
                }
            }
            else if (!firstPlayer && rB.velocity.x >= 0)
            {
                if (this.transform.position.y < ball.transform.position.y)
                {
                    player2.upMove = true;
                    player2.downMove = false;
                }
                else if (this.transform.position.y > ball.transform.position.y)
                {
                    player2.upMove = false;
                    player2.downMove = true;
                }
                else
                {
                    player2.upMove = false;
                    player2.downMove = false;
                }
            }
        }
        else
        {
            if (firstPlayer)
            {
                player1.upMove = false;
                player1.downMove = false;
            }
            else
            {
                player2.upMove = false;
                player2.downMove = false;
            }
        }
    }
}
