/*
 * Reads keyboard hotkeys every frame and toggles camera following, the left and right AI paddles,
 * automatic ball start, light presets, ghost balls and party mode. Each action shows a status text
 * that slides in and hides itself infoShowTime seconds after the last message, and most also play
 * an activate or deactivate clip. Control slides the hotkey panel in or out, but only while no
 * game is running, and camera following is paused while the panel shows. Party mode blocks the
 * camera and light keys until P or F turns it off.
 */
using UnityEngine;
using UnityEngine.UI;


public class PongHotKeyController : MonoBehaviour
{
    public Follower followerClass;
    public PongAI leftAI;
    public PongAI rightAI;
    public PongGameController Game;
    /// <summary>
    /// Both MoveTo objects are driven by writing a target y and then setting startMove;
    /// hotKeyInfo.moving is read so the hotkey panel only gets a new target while it reports not
    /// moving.
    /// </summary>
    public MoveTo infoLable;
    public MoveTo hotKeyInfo;
    public PongBall ball;
    public PongGhostBallGenerator ghostBall;
    public AudioClip activated;
    public AudioClip deActivaded;
    public AudioClip spawn;
    public PongPartyMode partyMode;

    public GameObject hoodRoof;
    public GameObject gloablLight;
    public GameObject darknessLight;
    public GameObject realisticLight;
    public GameObject hotKeyLight;
    public GameObject darknessHotKeyLight;

    public GameObject leftHuman;
    public GameObject leftRobot;
    public GameObject rightHuman;
    public GameObject rightRobot;


    public Text infoLableObject;

    /// <summary>
    /// True from the first ShowMessage until HideMessage runs.
    /// </summary>
    private bool moving = false;
    private float moveStartTime = 0;
    private readonly float infoShowTime = 2;
    /// <summary>
    /// The L and D keys compare this only with "realistic" and "darkness", so any other value means
    /// neither preset is on and the next press of either key turns its preset on.
    /// </summary>
    private string lightTyp = "global";
    /// <summary>
    /// The follow choices last made with X and Y, kept apart from the follower's own flags so
    /// SetHotKeyShowingFalse can restore them after the panel switched following off.
    /// </summary>
    private bool xfollowing = false;
    private bool yfollowing = false;
    private bool partyModeOn = false;

    /// <summary>
    /// Stays true from when the panel is sent in until SetHotKeyShowingFalse runs two seconds after
    /// it is sent out; X and Y are ignored for that whole time.
    /// </summary>
    public bool hotKeyShowing = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl))
        {
            // While a game runs the panel can be neither opened nor closed; only a message is
            // shown.
            if (Game.gameStarted)
            {
                ShowMessage("Anzeigen der HotKeys <color=red>gerade nicht möglich! </color>      (Es können keine Hotkey während des Spielens angezeigt werden.)");
            }
            else if (hotKeyShowing == true && hotKeyInfo.moving == false)
            {
                // Sends the panel back to y 0; hotKeyShowing stays true until the invoked
                // SetHotKeyShowingFalse clears it and restores following and hoodRoof.
                hotKeyInfo.y = 0;
                hotKeyInfo.startMove = true;
                Invoke("SetHotKeyShowingFalse", 2f);
            }
            else if(hotKeyShowing == false && hotKeyInfo.moving == false)
            {
                // Following is paused on the follower only; xfollowing and yfollowing keep the
                // user's choice for the later restore.
                followerClass.followX = false;
                followerClass.followY = false;

                hoodRoof.SetActive(false);

                hotKeyInfo.y = 9.9f;
                hotKeyInfo.startMove = true;

                hotKeyShowing = true;
            }
        }

        // A message shown at 10 s is hidden on the first frame at or after 12 s; another message
        // at 11 s moves that to 13 s, because ShowMessage restarts moveStartTime.
        if(moving == true && (Time.time - moveStartTime) / infoShowTime >= 1)
        {
            HideMessage();
        }

        // Blocked while the panel shows or party mode is on; the follower position is reset after
        // either direction of the toggle.
        if (Input.GetKeyDown(KeyCode.X) && hotKeyShowing == false && !partyModeOn)
        {
            if (followerClass.followX == false)
            {
                followerClass.followX = true;
                xfollowing = true;

                ShowMessage("Kamera Verfolgnung X: <color=green>[aktiviert]</color>");
                AudioSource.PlayClipAtPoint(activated, new Vector3(0f, 0f, -10f));
            }
            else
            {
                followerClass.followX = false;
                xfollowing = false;

                ShowMessage("Kamera Verfolgnung X: <color=red>[deaktiviert]</color>");
                AudioSource.PlayClipAtPoint(deActivaded, new Vector3(0f, 0f, -10f));
            }

            followerClass.FollowerPosReset();
        }

        if (Input.GetKeyDown(KeyCode.Y) && hotKeyShowing == false && !partyModeOn)
        {
            if (followerClass.followY == false)
            {
                followerClass.followY = true;
                yfollowing = true;

                ShowMessage("Kamera Verfolgnung Y: <color=green>[aktiviert]</color>");
                AudioSource.PlayClipAtPoint(activated, new Vector3(0f, 0f, -10f));
            }
            else
            {
                followerClass.followY = false;
                yfollowing = false;
                AudioSource.PlayClipAtPoint(deActivaded, new Vector3(0f, 0f, -10f));

                ShowMessage("Kamera Verfolgnung Y: <color=red>[deaktiviert]</color>");
            }

            followerClass.FollowerPosReset();
        }

        // A acts as a modifier: it must be held while an arrow is pressed, and pressing both
        // arrows in one frame toggles both AIs.
        if (Input.GetKey(KeyCode.A))
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                // Switching the AI also swaps which of the human and robot objects is active for
                // that side.
                if (leftAI.aIOn == true)
                {
                    leftAI.aIOn = false;

                    ShowMessage("Linker Roboter: <color=red>[deaktiviert]</color>");

                    leftHuman.SetActive(true);
                    leftRobot.SetActive(false);

                    AudioSource.PlayClipAtPoint(deActivaded, new Vector3(0f, 0f, -10f));
                }
                else
                {
                    leftAI.aIOn = true;

                    ShowMessage("Linker Roboter: <color=green>[aktiviert]</color>");

                    leftHuman.SetActive(false);
                    leftRobot.SetActive(true);

                    AudioSource.PlayClipAtPoint(activated, new Vector3(0f, 0f, -10f));
                }
            }

            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (rightAI.aIOn == true)
                {
                    rightAI.aIOn = false;

                    ShowMessage("Rechter Roboter: <color=red>[deaktiviert]</color>");

                    rightHuman.SetActive(true);
                    rightRobot.SetActive(false);

                    AudioSource.PlayClipAtPoint(deActivaded, new Vector3(0f, 0f, -10f));
                }
                else
                {
                    rightAI.aIOn = true;

                    ShowMessage("Rechter Roboter: <color=green>[aktiviert]</color>");

                    rightHuman.SetActive(false);
                    rightRobot.SetActive(true);

                    AudioSource.PlayClipAtPoint(activated, new Vector3(0f, 0f, -10f));
                }
            }
        }

        // R calls GameReset and leaves party mode as it is; F calls FullReset and also stops party
        // mode, which unblocks X, Y, L and D.
        if (Input.GetKeyDown(KeyCode.R))
        {
            Game.GameReset();

            ShowMessage("Neue Runde Erstellt");

            AudioSource.PlayClipAtPoint(spawn, new Vector3(0f, 0f, -10f));
        }

        if (Input.GetKeyDown(KeyCode.F))
        {
            Game.FullReset();

            ShowMessage("Neues Spiel Erstellt");

            partyMode.SetOff();
            partyModeOn = false;

            AudioSource.PlayClipAtPoint(spawn, new Vector3(0f, 0f, -10f));
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            if (ball.autoPlay == true)
            {
                ball.autoPlay = false;

                ShowMessage("Automatischer Beginn: <color=red>[deaktiviert]</color>");

                AudioSource.PlayClipAtPoint(deActivaded, new Vector3(0f, 0f, -10f));
            }
            else
            {
                ball.autoPlay = true;

                ShowMessage("Automatischer Beginn: <color=green>[aktiviert]</color>");

                AudioSource.PlayClipAtPoint(activated, new Vector3(0f, 0f, -10f));
            }
        }

        // From any preset other than realistic, switches off the global and darkness lights and
        // turns the realistic light and its hotkey light on; from realistic, returns to the global
        // light.
        if (Input.GetKeyDown(KeyCode.L) && !partyModeOn)
        {
            if (lightTyp == "realistic")
            {
                realisticLight.SetActive(false);
                hotKeyLight.SetActive(false);
                gloablLight.SetActive(true);
                lightTyp = "gloabl";

                ShowMessage("Realistisches Licht: <color=red>[deaktiviert]</color>");

                AudioSource.PlayClipAtPoint(deActivaded, new Vector3(0f, 0f, -10f));
            }
            else
            {
                gloablLight.SetActive(false);
                darknessLight.SetActive(false);
                darknessHotKeyLight.SetActive(false);
                realisticLight.SetActive(true);
                hotKeyLight.SetActive(true);
                lightTyp = "realistic";

                ShowMessage("Realistisches Licht: <color=green>[aktiviert]</color>");

                AudioSource.PlayClipAtPoint(activated, new Vector3(0f, 0f, -10f));
            }
        }

        // Mirrors L for the darkness preset, switching off the realistic and global lights when
        // turning it on.
        if (Input.GetKeyDown(KeyCode.D) && !partyModeOn)
        {
            if (lightTyp == "darkness")
            {
                darknessLight.SetActive(false);
                darknessHotKeyLight.SetActive(false);
                gloablLight.SetActive(true);
                lightTyp = "gloabl";

                ShowMessage("Dunkles Licht: <color=red>[deaktiviert]</color>");

                AudioSource.PlayClipAtPoint(deActivaded, new Vector3(0f, 0f, -10f));
            }
            else
            {
                realisticLight.SetActive(false);
                gloablLight.SetActive(false);
                hotKeyLight.SetActive(false);
                darknessLight.SetActive(true);
                darknessHotKeyLight.SetActive(true);
                lightTyp = "darkness";

                ShowMessage("Dunkles Licht: <color=green>[aktiviert]</color>");

                AudioSource.PlayClipAtPoint(activated, new Vector3(0f, 0f, -10f));
            }
        }

        // While the generator's on flag is false it stops counting collisions, so no ghost balls
        // spawn.
        if (Input.GetKeyDown(KeyCode.G))
        {
            if(ghostBall.on == true)
            {
                ghostBall.on = false;

                ShowMessage("Geister Bälle: <color=red>[deaktiviert]</color>");

                AudioSource.PlayClipAtPoint(deActivaded, new Vector3(0f, 0f, -10f));
            }
            else
            {
                ghostBall.on = true;

                ShowMessage("Geister Bälle: <color=green>[aktiviert]</color>");

                AudioSource.PlayClipAtPoint(activated, new Vector3(0f, 0f, -10f));
            }
        }

        // P is not blocked by the panel or a running game; it turns party mode on with the
        // darkness lights and no camera following, or off through SetPartyModeOff.
        if (Input.GetKeyDown(KeyCode.P))
        {
            

            if (partyModeOn)
            {
                SetPartyModeOff();
                ShowMessage("Party-Modus: <color=red>[deaktiviert]</color> Bitte warte 17sek. biss zur nächsten aktivierung.");
                AudioSource.PlayClipAtPoint(deActivaded, new Vector3(0f, 0f, -10f));
            }
            else
            {
                partyModeOn = true;
                partyMode.running = true;

                // Same lights as the darkness preset, but lightTyp is not changed here;
                // SetPartyModeOff later sets it to "global".
                realisticLight.SetActive(false);
                gloablLight.SetActive(false);
                hotKeyLight.SetActive(false);
                darknessLight.SetActive(true);
                darknessHotKeyLight.SetActive(true);

                // Clearing xfollowing and yfollowing as well means closing the hotkey panel later
                // does not bring following back.
                followerClass.followX = false;
                xfollowing = false;
                followerClass.followY = false;
                yfollowing = false;
                followerClass.FollowerPosReset();

                ShowMessage("Party-Modus: <color=green>[aktiviert]</color>");

                AudioSource.PlayClipAtPoint(activated, new Vector3(0f, 0f, -10f));
            }
        }
    }

    private void ShowMessage(string text)
    {
        infoLableObject.text = text != null ? text : "";

        moveStartTime = Time.time;

        // The slide-in only starts when no message is up, so calls within infoShowTime just swap
        // the text and extend the display.
        if (moving == false)
        {
            moving = true;
            moveStartTime = Time.time;
            infoLable.y = -4.6f;
            infoLable.startMove = true;
        }
    }

    /// <summary>
    /// Sends the label back to y -5.3 and clears moving, so the next ShowMessage slides it in
    /// again.
    /// </summary>
    private void HideMessage()
    {
        moving = false;
        infoLable.y = -5.3f;
        infoLable.startMove = true;
    }

    /// <summary>
    /// Called by name through Invoke; restores following only for the axes the user last turned on
    /// and shows hoodRoof again.
    /// </summary>
    private void SetHotKeyShowingFalse()
    {
        hotKeyShowing = false;

        if (xfollowing)
        {
            followerClass.followX = true;
        }
        if (yfollowing)
        {
            followerClass.followY = true;
        }

        hoodRoof.SetActive(true);
    }

    public void SetLightGlobal()
    {
        gloablLight.SetActive(true);
        darknessLight.SetActive(false);
        darknessHotKeyLight.SetActive(false);
        realisticLight.SetActive(false);
        hotKeyLight.SetActive(false);

        lightTyp = "global";
    }

    /// <summary>
    /// Restores the global preset and lightTyp, then stops the sequence and starts the light
    /// groups' off timelines through partyMode.SetOff.
    /// </summary>
    public void SetPartyModeOff()
    {
        SetLightGlobal();

        partyModeOn = false;
        partyMode.SetOff();
    }
}
