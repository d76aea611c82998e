/*
 * Plays whole screens and game features through Play's command strings and checks the visible
 * result: menu transitions to Pong, BreakOut and Infos, serving and scoring, robot paddles, camera
 * following, the hot key panel, lighting, ghost balls, party mode and the way back to the menu.
 * Most tests first call OpenPong, so their waits count from the Pong screen after its opening
 * transition.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Play
{
    [Fact]
    public void PongFromTheMenu()
    {
        // Moving the left paddle before the click lets the later check show that opening Pong puts
        // it back at 0.
        scene.left.transform.position.y = 2;
        Do("click Pong");
        Assert.Contains("sound: menueClick", Printed);
        Assert.NotNull(Find("Effect(Clone)"));
        Assert.True(scene.pong.activeSelf);
        // A second click is refused while the transition runs; the button is interactable again
        // once it has ended, as checked below.
        Assert.False(Engine.Click("Pong"));
        Do("wait 20");
        Assert.Equal(0, At(scene.left).y);
        // After 20 waits the paddle is already reset, but the bottom bar is still moving.
        Assert.True(scene.menue.bottom.moving);
        Do("wait 80");
        Assert.False(scene.menu.activeSelf);
        Assert.Equal(8, At(scene.menue.top).y, 3);
        Assert.True(scene.menue.pongButton.interactable);
        // The click effect clone is gone by the end of the transition.
        Assert.Null(Find("Effect(Clone)"));
    }

    [Fact]
    public void BreakOutScreen()
    {
        Do("click BreakOut", "wait 100");
        Assert.True(scene.breakOut.activeSelf);
        Assert.False(scene.pong.activeSelf);
        Assert.False(scene.menu.activeSelf);
        // BreakOut sends the bottom bar down to -8, where Pong sends the top bar up to 8.
        Assert.Equal(-8, At(scene.menue.bottom).y, 3);
    }

    [Fact]
    public void InfosAndBack()
    {
        Do("click Infos");
        Assert.True(scene.infos.activeSelf);
        Do("click InfosBack");
        // Like the Pong button, the back button does not accept a second click during its
        // transition.
        Assert.False(Engine.Click("InfosBack"));
        Do("wait 90");
        Assert.False(scene.infos.activeSelf);
        Assert.True(scene.menu.activeSelf);
        Assert.True(scene.infosController.backButton.interactable);
    }

    [Fact]
    public void ServeAndPlay()
    {
        OpenPong();
        Do("Space");
        Assert.True(scene.game.gameStarted);
        // The first serve goes towards +x, and 70 waits later the ball is faster than 4 in x.
        Assert.True(scene.ball.GetComponent<Rigidbody2D>().velocity.x > 0);
        Assert.False(scene.game.info0.gameObject.activeSelf);
        Assert.False(scene.game.resetButton.activeSelf);
        Do("wait 70");
        Assert.True(scene.ball.GetComponent<Rigidbody2D>().velocity.x > 4);
    }

    [Fact]
    public void PaddlesMoveAndStayOnTheField()
    {
        OpenPong();
        Do("W 20", "DownArrow 20");
        // 20 waits of W and DownArrow move each paddle 2 units; 200 waits of S end at -3.5, where
        // the paddle stops.
        Assert.Equal(2, At(scene.left).y, 1);
        Assert.Equal(-2, At(scene.right).y, 1);
        Do("S 200");
        Assert.Equal(-3.5, At(scene.left).y, 2);
    }

    [Fact]
    public void ScoreResetsTheRound()
    {
        OpenPong();
        // Both paddles parked at the top leave the lower half open, so the served ball must score;
        // the loop runs frames until the round ends, bounded at 3600.
        Do("W 100", "UpArrow 100", "Space");
        for (int i = 0; i < 3600 && scene.game.gameStarted; i++)
        {
            Engine.Frame();
        }
        Assert.False(scene.game.gameStarted);
        Assert.Equal(1, scene.game.leftPoint + scene.game.rightPoint);
        // A score below 10 gets a leading zero, so 1 shows as 01.
        Assert.Equal("0" + scene.game.leftPoint, scene.game.pLText.text);
        Assert.Equal("0" + scene.game.rightPoint, scene.game.pRText.text);
        Assert.Contains("sound: explosion", Printed);
        Assert.Equal(0, At(scene.ball).x);
        Assert.Equal(0, At(scene.left).y);
        Assert.Equal(0, At(scene.right).y);
        Assert.True(scene.game.info0.gameObject.activeSelf);
        Do("Space");
        // The next serve goes towards +x when the left side took the point and towards -x
        // otherwise.
        Assert.Equal(scene.game.leftPoint == 1 ? 1 : -1, System.Math.Sign(scene.ball.GetComponent<Rigidbody2D>().velocity.x));
    }

    [Fact]
    public void RobotFollowsTheBall()
    {
        OpenPong();
        // A+LeftArrow toggles the left robot; with the ball not yet served, the robot pulls the
        // raised paddle back to 0.
        Do("W 30", "A+LeftArrow");
        Assert.Contains("Linker Roboter", scene.infoLabel.text);
        Assert.True(Find("LeftRobot").activeSelf);
        Assert.False(Find("LeftHuman").activeSelf);
        Do("wait 60");
        Assert.Equal(0, At(scene.left).y, 0);
        // Toggling again gives control back to the player, so W moves the paddle up again.
        Do("A+LeftArrow", "W 10");
        Assert.False(Find("LeftRobot").activeSelf);
        Assert.True(At(scene.left).y > 0.5);
    }

    [Fact]
    public void CameraFollowsTheBall()
    {
        OpenPong();
        // X and Y switch on following in x and y; switching X off puts the camera back at x 0 and
        // z -10.
        Do("X", "Y", "Space", "wait 30");
        Assert.True(System.Math.Abs(At(scene.ball).x - At(scene.camera.transform).x) < 0.2);
        Assert.True(System.Math.Abs(At(scene.ball).y - At(scene.camera.transform).y) < 0.2);
        Do("X");
        Assert.Equal(0, At(scene.camera.transform).x);
        Assert.Equal(-10, At(scene.camera.transform).z);
    }

    [Fact]
    public void HotKeyPanel()
    {
        OpenPong();
        // While the hot key panel is open, Space does not start the game.
        Do("X", "LeftControl", "wait 60", "Space");
        Assert.Equal(9.9, At(scene.hotKeyPanel.transform).y, 3);
        Assert.False(Find("HoodRoof").activeSelf);
        Assert.False(scene.hotKeys.followerClass.followX);
        Assert.False(scene.game.gameStarted);
        Do("RightControl", "wait 125");
        Assert.Equal(0, At(scene.hotKeyPanel.transform).y, 3);
        Assert.True(Find("HoodRoof").activeSelf);
        Assert.True(scene.hotKeys.followerClass.followX);
        // Once a game runs, the panel cannot open, and the info label says so.
        Do("Space", "LeftControl");
        Assert.Contains("nicht möglich", scene.infoLabel.text);
        Assert.False(scene.hotKeys.hotKeyShowing);
    }

    [Fact]
    public void NewRoundAndNewGame()
    {
        OpenPong();
        scene.game.leftPoint = 2;
        // R ends the round without touching the score; F then clears the score to 00 and also
        // switches off the autoplay and party that B and P turned on.
        Do("Space", "wait 30", "R");
        Assert.False(scene.game.gameStarted);
        Assert.Equal(0, At(scene.ball).x);
        Assert.Equal("02", scene.game.pLText.text);
        Do("B", "P", "F");
        Assert.Equal("00", scene.game.pLText.text);
        Assert.False(scene.ball.autoPlay);
        Assert.False(scene.party.running);
        // Reset keeps the realistic light that L turned on.
        Do("L", "click Reset");
        Assert.True(Find("RealisticLight").activeSelf);
    }

    [Fact]
    public void AutoStart()
    {
        OpenPong();
        // With autoplay on, R starts the next round at once; with it off again, R leaves the round
        // stopped.
        Do("B", "R");
        Assert.True(scene.game.gameStarted);
        Do("B", "R");
        Assert.False(scene.game.gameStarted);
    }

    [Fact]
    public void Lighting()
    {
        OpenPong();
        // L, D and D cycle through realistic, darkness and global light; during party mode L no
        // longer turns realistic light on.
        Do("L");
        Assert.True(Find("RealisticLight").activeSelf);
        Assert.True(Find("HotKeyLight").activeSelf);
        Assert.False(Find("GlobalLight").activeSelf);
        Do("D");
        Assert.True(Find("DarknessLight").activeSelf);
        Assert.False(Find("RealisticLight").activeSelf);
        Do("D");
        Assert.True(Find("GlobalLight").activeSelf);
        Assert.False(Find("DarknessHotKeyLight").activeSelf);
        Do("P", "L");
        Assert.False(Find("RealisticLight").activeSelf);
    }

    [Fact]
    public void GhostBalls()
    {
        OpenPong();
        Do("G", "Space");
        // Moving the ball between y 4.4 and 2 for five pairs of frames is what makes a ghost ball
        // spawn here.
        for (int i = 0; i < 5; i++)
        {
            scene.ball.transform.position = new Vector3(0, 4.4f, 0);
            Engine.Frame();
            scene.ball.transform.position = new Vector3(0, 2, 0);
            Engine.Frame();
        }
        Assert.Contains("sound: ghostSpawn", Printed);
        GameObject ghost = Find("GhostBall(Clone)");
        Do("wait 60");
        Assert.True(System.Math.Abs(ghost.GetComponent<Rigidbody2D>().velocity.x) > 2);
        // R removes the spawned clones but keeps GhostBallMaster.
        Do("R", "wait 10");
        Assert.Null(Find("GhostBall(Clone)"));
        Assert.NotNull(Find("GhostBallMaster"));
    }

    [Fact]
    public void PartyMode()
    {
        OpenPong();
        // Party mode turns camera following in x off and starts in darkness with the wall and bar
        // lights on; 130 waits later it is at tick 2 with music and particles on.
        Do("X", "P");
        Assert.False(scene.hotKeys.followerClass.followX);
        Assert.True(Find("DarknessLight").activeSelf);
        Assert.True(Find("PartyWallLeftLight4").activeSelf);
        Assert.True(Find("PartyBarsLight4").activeSelf);
        Do("wait 130");
        Assert.Equal(2, scene.party.tick);
        Assert.True(Find("Music").activeSelf);
        Assert.True(Find("Particles").activeSelf);
        Assert.False(Find("PartyWallLeftLight4").activeSelf);
        // Stopping the party resets the tick to 0 and brings back global light.
        Do("P");
        Assert.False(Find("Music").activeSelf);
        Assert.Equal(0, scene.party.tick);
        Assert.True(Find("GlobalLight").activeSelf);
        // After the 17 s the message asks for, the whole show: each tick scheduled once, in order, past 178.
        Do("wait 1100");
        int from = Printed.Length;
        Do("P", "wait 7000");
        // Only lines that are whole numbers count as ticks; they must read 0, 1, 2 and so on, with
        // no gap or repeat.
        string[] ticks = Printed.Substring(from).Split('\n').Where(line => int.TryParse(line, out int _)).ToArray();
        Assert.Equal(Enumerable.Range(0, ticks.Length).Select(n => n.ToString()), ticks);
        Assert.True(scene.party.tick > 180);
    }

    [Fact]
    public void BackToTheMenu()
    {
        OpenPong();
        // Hot keys, autoplay, light and party are all on before PongBack, which shows that leaving
        // Pong switches each of them off.
        Do("LeftControl", "B", "L", "P", "click PongBack");
        Assert.False(scene.ball.autoPlay);
        Assert.True(Find("GlobalLight").activeSelf);
        Assert.False(scene.party.running);
        Assert.True(scene.menu.activeSelf);
        Assert.False(Engine.Click("PongBack"));
        Do("wait 95");
        // After the transition the top bar is back at 2.8 and the Pong screen is hidden.
        Assert.Equal(2.8, At(scene.menue.top).y, 3);
        Assert.False(scene.pong.activeSelf);
        Assert.True(scene.game.backButton.activeSelf);
    }
}
