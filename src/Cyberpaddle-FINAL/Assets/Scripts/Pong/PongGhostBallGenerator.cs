/*
 * Counts collisions with this object while on is true and, when the count reaches ballAt, resets
 * it and spawns a ghostBall instance at the origin with the spawn clip. On every frame the game is
 * not started, it sets ghostBallClass.publicDestroy and zeroes the count.
 */
using UnityEngine;

public class PongGhostBallGenerator : MonoBehaviour
{
    public bool on = false;
    public GameObject ghostBall;
    public PongGameController game;
    public PongGhostBall ghostBallClass;
    public AudioClip spawn;

    private int counter = 0;
    public int ballAt = 5;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (game.gameStarted == false)
        {
            ghostBallClass.publicDestroy = true;
            counter = 0;
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (on == true)
        {
            counter++;
        }
        
        if(counter == ballAt)
        {
            counter = 0;
            Instantiate(ghostBall, new Vector3(0f, 0f, 0f),Quaternion.identity);
            AudioSource.PlayClipAtPoint(spawn, new Vector3(0f, 0f, -10f));
        }
    }
}
