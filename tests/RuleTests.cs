/*
 * Checks single rules below the level of whole screens: MoveTo timing, TimeLine one-shot and loop
 * runs, two-digit score labels, robot paddles and the options of both player controllers. Each
 * option is set directly on a component before commands drive it.
 */
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    [Theory]
    [InlineData(false, 3.3)]
    [InlineData(true, 3.1125)]
    public void MoveToLinearOrSmooth(bool smooth, double atAQuarter)
    {
        // With the bar starting at 2.8, where BackToTheMenu expects it at rest, a quarter of the
        // way to 4.8 is 2.8 + 0.25 × 2 = 3.3 when linear; smoothstep(0.25) = 0.15625 gives 2.8 +
        // 0.3125 = 3.1125.
        MoveTo bar = scene.menue.top;
        bar.smooth = smooth;
        bar.y = 4.8f;
        bar.startMove = true;
        Do("wait 16");
        Assert.Equal(atAQuarter, At(bar).y, 2);
        Do("wait 50");
        Assert.False(bar.moving);
        Assert.Equal(4.8, At(bar).y, 1);
    }

    [Fact]
    public void TimeLineOneShotThenLoopWithReset()
    {
        OpenPong();
        TimeLine wave = scene.party.left.wave;
        wave.start = true;
        Do("wait 1");
        // Light 0 is on one wait after start, and light 1 replaces it 7 waits later; by 38 waits
        // the one-shot run has ended, cleared start and left light 4 off.
        Assert.True(Find("PartyWallLeftLight0").activeSelf);
        Assert.False(Find("PartyWallLeftLight1").activeSelf);
        Do("wait 7");
        Assert.False(Find("PartyWallLeftLight0").activeSelf);
        Assert.True(Find("PartyWallLeftLight1").activeSelf);
        Do("wait 30");
        Assert.False(wave.running);
        Assert.False(wave.start);
        Assert.False(Find("PartyWallLeftLight4").activeSelf);

        // With loop and resetAfterFinish set, start is true again once a run ends, and light 4 is
        // left on.
        wave.loop = true;
        wave.resetAfterFinish = true;
        wave.start = true;
        Do("wait 1");
        while (wave.running)
        {
            Engine.Frame();
        }
        Assert.True(wave.start);
        Assert.True(Find("PartyWallLeftLight4").activeSelf);
    }

    [Fact]
    public void ScoreLabelsHaveTwoDigits()
    {
        OpenPong();
        scene.game.rightPoint = 9;
        // From 9, LeftHit raises the right score to 10, shown as it is, while the left label keeps
        // its padded 00.
        scene.game.LeftHit();
        Assert.Equal("10", scene.game.pRText.text);
        Assert.Equal("00", scene.game.pLText.text);
    }

    [Fact]
    public void RobotOnlyMovesWhileTheBallComesToItsSide()
    {
        OpenPong();
        // The serve goes right, so only the right robot follows the ball, and the left paddle
        // stays at 0.
        Do("A+LeftArrow", "A+RightArrow", "Space", "wait 60");
        Assert.Equal(0, At(scene.left).y);
        Assert.True(System.Math.Abs(At(scene.right).y - At(scene.ball).y) < 0.5);
    }

    [Fact]
    public void PlayerJumpsOnlyFromTheGround()
    {
        OpenPong();
        PlayerController player = scene.left;
        player.spaceJump = true;
        player.spaceUseAddForce = false;
        // Without add force each jump is exactly 1 unit; the second Space in the air does nothing
        // until a Ground-tagged collider sits at the paddle, and with onlyJumpIfGround off it
        // jumps anyway.
        Do("Space", "Space");
        Assert.Equal(1, At(player).y, 3);
        GameObject ground = new GameObject("Ground");
        ground.tag = "Ground";
        ground.AddComponent<BoxCollider2D>();
        ground.transform.position = At(player);
        Do("wait 1", "Space");
        Assert.Equal(2, At(player).y, 3);
        player.onlyJumpIfGround = false;
        Do("Space");
        Assert.Equal(3, At(player).y, 3);
    }

    [Fact]
    public void PlayerMovesSidewaysAndByForceUpToTheLimit()
    {
        OpenPong();
        PlayerController player = scene.left;
        player.aMovement = true;
        // Five waits of A end at x -8.5; with force on, the upward speed is capped at the limit of
        // 2.
        Do("A 5");
        Assert.Equal(-8.5, At(player).x, 3);
        player.wUseAddForce = true;
        player.positivYForceLimitationOn = true;
        player.positivYForceLimitation = 2;
        Do("W 30");
        Assert.Equal(2, player.GetComponent<Rigidbody2D>().velocity.y, 3);
    }

    [Fact]
    public void OuterControlSwitchesOnlyWhenAllowed()
    {
        // Each call toggles upMove; with allowOuterControll false, the down switch has no effect.
        scene.left.UpControllSwitch();
        Assert.True(scene.left.upMove);
        scene.left.UpControllSwitch();
        Assert.False(scene.left.upMove);
        scene.right.allowOuterControll = false;
        scene.right.DownControllSwitch();
        Assert.False(scene.right.downMove);
    }

    [Fact]
    public void SecondPlayerMovesSidewaysAndJumpsWithRightControl()
    {
        OpenPong();
        SecondPlayerCointroller player = scene.right;
        player.leftMovement = true;
        player.strgJump = true;
        player.spaceUseAddForce = false;
        // Five waits of LeftArrow end at x 7.5, and two RightControl presses give only one jump,
        // to y 1.
        Do("LeftArrow 5", "RightControl", "RightControl");
        Assert.Equal(7.5, At(player).x, 3);
        Assert.Equal(1, At(player).y, 3);
    }
}
