/*
 * Drives the main menu. A game button plays a click sound, activates its game object, spawns the
 * effect prefab and sends the bottom and top MoveTo objects to y -8 and 8. The menu object then
 * deactivates itself after 1.5 seconds, re-enabling both buttons first so they work once Appear
 * brings the panels back to y -2.8 and 2.8. Clicks are ignored while bottom reports moving, so a
 * click during a slide does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenueController : MonoBehaviour
{
    public GameObject pongGame;
    public GameObject breakOutGame;

    public MoveTo bottom;
    public MoveTo top;
    public Button pongButton;
    public Button breakOutButton;

    public AudioClip menueClick;

    public GameObject effect;

    public PongGameController pongGameController;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Disappear()
    {
        bottom.y = -8;
        top.y = 8;
        bottom.startMove = true;
        top.startMove = true;
        // Invoked by name. The 1.5 seconds is the time this code allows for the slide before the
        // menu is hidden.
        Invoke("SetActiveFalse", 1.5f);
    }

    public void PongClick()
    {
        if (bottom.moving == false)
        {
            AudioSource.PlayClipAtPoint(menueClick, new Vector3(0, 0, -10));
            pongGame.SetActive(true);
            Invoke("PongGameReset", 0.2f);
            Disappear();
            pongButton.interactable = false;
            breakOutButton.interactable = false;
            Instantiate(effect, new Vector3(0, 0, 10), Quaternion.identity);
        }
    }

    public void BreakOutClick()
    {
        if (bottom.moving == false)
        {
            AudioSource.PlayClipAtPoint(menueClick, new Vector3(0, 0, -10));
            breakOutGame.SetActive(true);
            Disappear();
            pongButton.interactable = false;
            breakOutButton.interactable = false;
            Instantiate(effect, new Vector3(0, 0, 10), Quaternion.identity);
        }
    }

    void SetActiveFalse()
    {
        pongButton.interactable = true;
        breakOutButton.interactable = true;
        this.gameObject.SetActive(false);
    }

    public void Appear()
    {
        bottom.y = -2.8f;
        top.y = 2.8f;
        bottom.startMove = true;
        top.startMove = true;
    }

    void PongGameReset()
    {
        pongGameController.GameReset();
    }
}
