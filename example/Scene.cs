// The CyberPaddle scene, built in code as Unity would load it: the objects, the scripts of src/ on them, their
// inspector fields and the buttons' clicks. Art and sound are blank placeholders (named objects and clips).
using UnityEngine;
using UnityEngine.UI;

public partial class Scene
{
    public GameObject menu;
    public GameObject infos;
    public GameObject breakOut;
    public GameObject pong;
    public GameObject camera;
    public GameObject hotKeyPanel;
    public MenueController menue;
    public InfosController infosController;
    public PongGameController game;
    public PongBall ball;
    public PongHotKeyController hotKeys;
    public PongPartyMode party;
    public PlayerController left;
    public SecondPlayerCointroller right;
    public Text infoLabel;

    /// <summary>
    /// Engine.Clear comes first because each new GameObject adds itself to Engine.objects. Without
    /// it, a second Scene would leave the first scene's objects running in every frame.
    /// </summary>
    public Scene()
    {
        Engine.Clear();
        GameObject prefabs = Make("Prefabs", null, 0, 0);
        // The templates live under an inactive Prefabs root, so Engine never starts, updates or
        // collides them. The copies that Instantiate makes have no parent, so they do run.
        prefabs.SetActive(false);
        GameObject effect = Make("Effect", prefabs, 0, 0);
        effect.AddComponent<DestroySelf>();
        GameObject explosion = Make("Explosion", prefabs, 0, 0);
        explosion.AddComponent<DestroySelf>();
        GameObject ghostBall = Body("GhostBall", prefabs, 0, 0, 0.3f, 0.3f);
        ghostBall.AddComponent<PongGhostBall>();

        camera = Make("Main Camera", null, 0, 0);
        camera.transform.position.z = -10;

        // Only Menu starts active. Infos, BreakOut and Pong are switched off, so no script under
        // them runs Start or Update until its screen is activated.
        menu = Make("Menu", null, 0, 0);
        infos = Make("Infos", null, 0, 0);
        infos.SetActive(false);
        breakOut = Make("BreakOutScreen", null, 0, 0);
        breakOut.SetActive(false);
        pong = Make("PongScreen", null, 0, 0);
        pong.SetActive(false);
        game = pong.AddComponent<PongGameController>();
        hotKeys = Make("HotKeys", pong, 0, 0).AddComponent<PongHotKeyController>();

        menue = menu.AddComponent<MenueController>();
        menue.pongGame = pong;
        menue.breakOutGame = breakOut;
        menue.top = Mover(Make("BarTop", menu, 0, 2.8f), 1);
        menue.bottom = Mover(Make("BarBottom", menu, 0, -2.8f), 1);
        menue.pongButton = MakeButton("Pong", menu, menue.PongClick);
        menue.breakOutButton = MakeButton("BreakOut", menu, menue.BreakOutClick);
        menue.menueClick = new AudioClip("menueClick");
        menue.effect = effect;
        menue.pongGameController = game;
        // The Infos button has no controller method. Its lambda only activates Infos and does
        // nothing to Menu.
        MakeButton("Infos", menu, () => infos.SetActive(true));

        infosController = infos.AddComponent<InfosController>();
        infosController.menue = menu;
        infosController.mennueClass = menue;
        infosController.backButton = MakeButton("InfosBack", infos, infosController.BackClick);
        MakeButton("Story", infos, infosController.StoryClick);
        MakeButton("Explanation", infos, infosController.ExplanationClick);
        MakeButton("BuildVersion", infos, infosController.BuildVersionClick);
        MakeButton("GitHub", infos, infosController.GitHubClick);
        MakeButton("Song", infos, infosController.LinkToSong);

        // The ball sits at the centre, with paddles 2 tall and 0.3 wide at x -8 and 8. All three
        // get bodies, so Engine moves them by their velocity and checks their contacts.
        GameObject ballObj = Body("Ball", pong, 0, 0, 0.3f, 0.3f);
        GameObject paddleLeft = Body("PaddleLeft", pong, -8, 0, 0.3f, 2);
        GameObject paddleRight = Body("PaddleRight", pong, 8, 0, 0.3f, 2);
        left = paddleLeft.AddComponent<PlayerController>();
        left.aMovement = false;
        left.dMovement = false;
        left.spaceJump = false;
        left.speed = 10;
        right = paddleRight.AddComponent<SecondPlayerCointroller>();
        right.leftMovement = false;
        right.rightMovement = false;
        right.strgJump = false;
        right.speed = 10;
        // Each paddle carries both a player script and a PongAI aimed at the same ball. Only the
        // left AI is marked firstPlayer and given player1, while the right one gets player2.
        PongAI leftAI = paddleLeft.AddComponent<PongAI>();
        leftAI.ball = ballObj;
        leftAI.firstPlayer = true;
        leftAI.player1 = left;
        PongAI rightAI = paddleRight.AddComponent<PongAI>();
        rightAI.ball = ballObj;
        rightAI.player2 = right;
        foreach (GameObject paddle in new[] { paddleLeft, paddleRight })
        {
            // A paddle centred at y 3.5 has its top edge at 4.5, which is the top wall's lower
            // face. Engine's test gives overlapY = (2 + 1)/2 - |3.5 - 5| = 0, which counts as no
            // contact.
            PositionLimitation limit = paddle.AddComponent<PositionLimitation>();
            limit.positivYLimitation = 3.5f;
            limit.negativYLimitation = -3.5f;
        }
        game.Player = Make("Player", pong, 0, 0).AddComponent<PongPlayer>();
        game.Player.playerLeft = paddleLeft;
        game.Player.playerRight = paddleRight;

        // The top and bottom walls span x -10 to 10, and the side walls span y -5.5 to 5.5, so
        // they overlap at the corners. Engine ignores those overlaps because walls have no
        // Rigidbody2D.
        Wall("WallTop", 0, 5, 20, 1);
        Wall("WallBottom", 0, -5, 20, 1);
        Wall("WallLeft", -9.5f, 0, 1, 11);
        Wall("WallRight", 9.5f, 0, 1, 11);

        ball = ballObj.AddComponent<PongBall>();
        ball.GameController = game;
        ball.hotKey = hotKeys;
        ball.explosion = explosion;
        ball.explosionSFX = new AudioClip("explosion");
        // The generator is a second script on the ball. Its ghostBall is the inactive template,
        // while ghostBallClass is a separate PongGhostBall on GhostBallMaster that is marked as
        // master.
        PongGhostBallGenerator generator = ballObj.AddComponent<PongGhostBallGenerator>();
        generator.ghostBall = ghostBall;
        generator.game = game;
        generator.ghostBallClass = Make("GhostBallMaster", pong, 0, 0).AddComponent<PongGhostBall>();
        generator.ghostBallClass.master = true;
        generator.spawn = new AudioClip("ghostSpawn");

        game.hotKeyController = hotKeys;
        game.ball = ball;
        game.pLText = Label("ScoreLeft", "00");
        game.pRText = Label("ScoreRight", "00");
        game.info0 = Label("Info0", "Space: serve");
        game.info1 = Label("Info1", "Ctrl: hotkeys");
        game.resetButton = MakeButton("Reset", pong, game.FullReset).gameObject;
        game.backButton = MakeButton("PongBack", pong, game.BackClick).gameObject;
        game.menueObj = menu;
        game.menue = menue;

        // The Follower sits under Pong, so it only updates while Pong is active. The camera it
        // holds is a root object, so it stays active when Pong is hidden.
        Follower follower = Make("CameraFollower", pong, 0, 0).AddComponent<Follower>();
        follower.follower = camera;
        follower.point = ballObj;
        hotKeys.followerClass = follower;
        hotKeys.leftAI = leftAI;
        hotKeys.rightAI = rightAI;
        hotKeys.Game = game;
        // The label is lowered to -5.3 before Mover reads its height. The MoveTo y therefore
        // starts below -5, the limit Show uses to decide whether the info is printed.
        infoLabel = Label("InfoLabel", "");
        infoLabel.transform.position.y = -5.3f;
        hotKeys.infoLable = Mover(infoLabel.gameObject, 0.3f);
        hotKeys.infoLableObject = infoLabel;
        hotKeyPanel = Make("HotKeyPanel", pong, 0, 0);
        hotKeys.hotKeyInfo = Mover(hotKeyPanel, 1);
        hotKeys.ball = ball;
        hotKeys.ghostBall = generator;
        hotKeys.activated = new AudioClip("activated");
        hotKeys.deActivaded = new AudioClip("deactivated");
        hotKeys.spawn = new AudioClip("spawn");
        hotKeys.hoodRoof = Make("HoodRoof", pong, 0, 0);
        // GlobalLight and the two Human objects start active, while their Darkness, Realistic,
        // HotKey and Robot counterparts start off. Show lists the ones that are on.
        hotKeys.gloablLight = Make("GlobalLight", pong, 0, 0);
        hotKeys.darknessLight = Off("DarknessLight");
        hotKeys.realisticLight = Off("RealisticLight");
        hotKeys.hotKeyLight = Off("HotKeyLight");
        hotKeys.darknessHotKeyLight = Off("DarknessHotKeyLight");
        hotKeys.leftHuman = Make("LeftHuman", pong, 0, 0);
        hotKeys.leftRobot = Off("LeftRobot");
        hotKeys.rightHuman = Make("RightHuman", pong, 0, 0);
        hotKeys.rightRobot = Off("RightRobot");

        party = Make("PartyMode", pong, 0, 0).AddComponent<PongPartyMode>();
        party.music = Off("Music");
        party.particle = Off("Particles");
        party.left = Walls("PartyWallLeft");
        party.right = Walls("PartyWallRight");
        hotKeys.partyMode = party;

        GameObject barsObj = Make("PartyBars", pong, 0, 0);
        GameObject[] bar = Lights(barsObj, 9);
        party.bars = barsObj.AddComponent<PongPartyLightBars>();
        party.bars.light0 = bar[0];
        party.bars.light1 = bar[1];
        party.bars.light2 = bar[2];
        party.bars.light3 = bar[3];
        party.bars.light4 = bar[4];
        party.bars.light5 = bar[5];
        party.bars.light6 = bar[6];
        party.bars.light7 = bar[7];
        party.bars.light8 = bar[8];
        // The bass order starts at the middle light 4 and spreads outward in pairs (3 and 5, 2 and
        // 6, and so on). The reversedBass order runs from the outer pairs inward (0 and 8, 1 and
        // 7) and ends at 4.
        int[] forward = { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
        int[] backward = { 8, 7, 6, 5, 4, 3, 2, 1, 0 };
        int[] bass = { 4, 3, 5, 2, 6, 1, 7, 0, 8 };
        int[] reversedBass = { 0, 8, 1, 7, 2, 6, 3, 5, 4 };
        // Every timeline is added to the PartyBars object itself, so that object ends up with nine
        // TimeLine components.
        party.bars.instandOn = Timeline(bar, forward, 0, true, false);
        party.bars.instandOff = Timeline(bar, forward, 0, false, false);
        party.bars.waveOn = Timeline(bar, forward, 0.1f, true, false);
        party.bars.waveOff = Timeline(bar, forward, 0.1f, false, false);
        // In bassWaveFast, light 4 turns on at 0 and off at 0.05, then light 3 turns on at 0.05
        // and off at 0.1, and so on up to light 8, which is on at 0.4 and off at 0.45.
        party.bars.bassWaveFast = Timeline(bar, bass, 0.05f, true, true);
        party.bars.bassWaveNormal = Timeline(bar, bass, 0.1f, true, true);
        party.bars.normalWave = Timeline(bar, forward, 0.1f, true, true);
        party.bars.reversedWave = Timeline(bar, backward, 0.1f, true, true);
        party.bars.reversedBassWave = Timeline(bar, reversedBass, 0.1f, true, true);
    }

    /// <summary>
    /// Builds one five-light party wall under Pong, with all six of its timelines on that wall's
    /// own object.
    /// </summary>
    PongPartyLightWalls Walls(string name)
    {
        GameObject obj = Make(name, pong, 0, 0);
        GameObject[] light = Lights(obj, 5);
        PongPartyLightWalls walls = obj.AddComponent<PongPartyLightWalls>();
        walls.light0 = light[0];
        walls.light1 = light[1];
        walls.light2 = light[2];
        walls.light3 = light[3];
        walls.light4 = light[4];
        int[] forward = { 0, 1, 2, 3, 4 };
        walls.instandOn = Timeline(light, forward, 0, true, false);
        walls.instandOff = Timeline(light, forward, 0, false, false);
        walls.waveOn = Timeline(light, forward, 0.1f, true, false);
        walls.waveOff = Timeline(light, forward, 0.1f, false, false);
        walls.wave = Timeline(light, forward, 0.1f, true, true);
        walls.reversedWave = Timeline(light, new[] { 4, 3, 2, 1, 0 }, 0.1f, true, true);
        return walls;
    }

    /// <summary>
    /// Makes count inactive children named after the parent, for example PartyWallLeftLight0 to
    /// PartyWallLeftLight4, all at position 0, 0.
    /// </summary>
    static GameObject[] Lights(GameObject parent, int count)
    {
        GameObject[] lights = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            lights[i] = Make(parent.name + "Light" + i, parent, 0, 0);
            lights[i].SetActive(false);
        }
        return lights;
    }

    // A one-shot timeline on the lights' parent: the lights in that order, one a step, set so; with back, each
    // set back one step later.
    static TimeLine Timeline(GameObject[] lights, int[] order, float step, bool setActive, bool back)
    {
        // The timeline goes on the first light's parent, so lights must be non-empty and must
        // share that parent, as Lights makes them.
        TimeLine line = lights[0].transform.parent.gameObject.AddComponent<TimeLine>();
        line.start = false;
        line.loop = false;
        line.resetAfterFinish = false;
        for (int i = 0; i < order.Length; i++)
        {
            // Entry times are i * step. With a step of 0.1, waveOn gives 0, 0.1, and so on up to
            // 0.8, while instandOn, with a step of 0, puts every light at time 0.
            line.timelineElements.Add(new TimeLine.TimelineElement { obj = lights[order[i]], time = i * step, setActive = setActive });
            if (back)
            {
                // The undo entry of light i falls at the same time as the next light's entry,
                // since (i + 1) * step is that light's i * step.
                line.timelineElements.Add(new TimeLine.TimelineElement { obj = lights[order[i]], time = (i + 1) * step, setActive = !setActive });
            }
        }
        return line;
    }

    /// <summary>
    /// The x and y become the object's own position, and the parent's position is not added, so
    /// they are world coordinates. A null parent makes a root object.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent == null ? null : parent.transform;
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    GameObject Off(string name)
    {
        GameObject obj = Make(name, pong, 0, 0);
        obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// A moving box: a Rigidbody2D that starts at zero velocity, plus a collider of width by height
    /// centred on the position.
    /// </summary>
    static GameObject Body(string name, GameObject parent, float x, float y, float width, float height)
    {
        GameObject obj = Make(name, parent, x, y);
        obj.AddComponent<Rigidbody2D>();
        obj.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return obj;
    }

    /// <summary>
    /// A wall has no Rigidbody2D, so it never moves, and Engine only registers its contacts with
    /// bodies. Each wall's tag is its own name, so CompareTag tells the walls apart.
    /// </summary>
    void Wall(string name, float x, float y, float width, float height)
    {
        GameObject wall = Make(name, pong, x, y);
        wall.tag = name;
        wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
    }

    /// <summary>
    /// The MoveTo's y takes the object's current height, so the object must be placed first, which
    /// is why the InfoLabel is lowered before this call.
    /// </summary>
    static MoveTo Mover(GameObject main, float time)
    {
        MoveTo move = main.AddComponent<MoveTo>();
        move.main = main;
        move.time = time;
        move.y = main.transform.position.y;
        return move;
    }

    static Button MakeButton(string name, GameObject parent, System.Action onClick)
    {
        Button button = Make(name, parent, 0, 0).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    Text Label(string name, string text)
    {
        Text label = Make(name, pong, 0, 0).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
