/*
 * Keeps the Pong score and round state. The ball calls LeftHit or RightHit, which award the point
 * to the other side, stop the round, set lastHit for the next serve direction and run RoundReset.
 * RoundReset resets ball and player, refreshes the two-digit score texts and shows the info texts
 * and buttons until InfoDisable hides them on the next serve. BackClick returns to the menu and
 * deactivates this object after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PongGameController : MonoBehaviour
{
    public int leftPoint;
    public int rightPoint;
    public bool gameStarted;
    /// <summary>
    /// Sign of the next serve's x velocity: 1 serves right and -1 serves left. It starts at 1, and
    /// FullReset restores that.
    /// </summary>
    public int lastHit = 1;

    public PongPlayer Player;
    public PongHotKeyController hotKeyController;
    public PongBall ball;
    public Text pLText;
    public Text pRText;
    public Text info0;
    public Text info1;
    public GameObject resetButton;
    public GameObject menueObj;
    public GameObject backButton;
    public MenueController menue;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LeftHit()
    {
        rightPoint++;
        gameStarted = false;
        // After the ball reaches the left wall, the right side scores and the next serve goes
        // left.
        lastHit = -1;
        RoundReset();
    }

    public void RightHit()
    {
        leftPoint++;
        gameStarted = false;
        lastHit = 1;
        RoundReset();
    }

    public void RoundReset()
    {
        ball.BallReset();
        Player.PosReset();
        UpdateLable();
        info0.gameObject.SetActive(true);
        info1.gameObject.SetActive(true);
        resetButton.SetActive(true);
        backButton.SetActive(true);
    }

    public void GameReset()
    {
        RoundReset();
        gameStarted = false;
    }

    public void FullReset()
    {
        GameReset();
        leftPoint = 0;
        rightPoint = 0;
        lastHit = 1;
        ball.autoPlay = false;
        UpdateLable();
    }

    public void UpdateLable()
    {
        // Pads scores to two digits: 7 shows as "07" and 12 as "12".
        if (rightPoint < 10)
        {
            pRText.text = "0" + rightPoint.ToString();
        }
        else
        {
            pRText.text = rightPoint.ToString();
        }
        if (leftPoint < 10)
        {
            pLText.text = "0" + leftPoint.ToString();
        }
        else
        {
            pLText.text = leftPoint.ToString();
        }
    }

    public void InfoDisable()
    {
        info0.gameObject.SetActive(false);
        info1.gameObject.SetActive(false);
        resetButton.SetActive(false);
        backButton.SetActive(false);
    }

    public void BackClick()
    {
        ball.autoPlay = false;
        GameReset();
        hotKeyController.SetLightGlobal();
        menueObj.SetActive(true);
        menue.Appear();
        // RoundReset shows the back button again. The next line hides it until SetActiveFalse
        // restores it, just before this object is deactivated.
        RoundReset();
        backButton.SetActive(false);
        Invoke("SetActiveFalse", 1.5f);
        hotKeyController.SetPartyModeOff();
    }

    void SetActiveFalse()
    {
        backButton.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
