/*
 * Drives the game's scripts to the edges of their rules through the Play fixture, which builds the
 * scene and plays one frame before each test. Each test then reads back positions, velocities, HP,
 * images or counted output lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and bounds that the scripts rest on.
public class RuleTests : Play
{
    [Fact]
    public void CameraTiltAndZoomStayWithinBounds()
    {
        // After a hundred frames both inputs sit at their upper limits. The reverse sweep ends at
        // 330, a tilt of -30 degrees, with a field of view of 100.
        Frames(100, KeyCode.UpArrow, KeyCode.Z);
        Assert.Equal(60f, At("CameraRig").eulerAngles.x, 3);
        Assert.Equal(3f, O("Main Camera").GetComponent<Camera>().fieldOfView);
        Frames(200, KeyCode.DownArrow, KeyCode.X);
        Assert.Equal(330f, At("CameraRig").eulerAngles.x, 3);
        Assert.Equal(100f, O("Main Camera").GetComponent<Camera>().fieldOfView);
    }

    [Fact]
    public void CameraIgnoresKeysWhileStoppedOrOverAndThenLooksAboveThePlayer()
    {
        // A turning key leaves the rig's yaw at 0 both while paused and after the time limit has
        // ended the game.
        Tap(KeyCode.Escape);
        Frames(5, KeyCode.RightArrow);
        Assert.Equal(0f, At("CameraRig").eulerAngles.y);
        Tap(KeyCode.Escape);
        EndTime();
        Frames(5, KeyCode.RightArrow);
        Assert.Equal(0f, At("CameraRig").eulerAngles.y);
        Assert.Equal(18.43f, At("Main Camera").eulerAngles.x, 2);
    }

    [Fact]
    public void HitDigitsShowEachPlaceAndHideLeadingOnes()
    {
        // enemy1 plus nine copies of enemy2 make ten knocked enemies, so Comb0 shows the ones
        // digit 0 and Comb1 the tens digit 1.
        Engine.Contact(O("Attack"), O("enemy1"));
        for (int i = 0; i < 9; i++)
        {
            Engine.Contact(O("Attack"), Object.Instantiate(O("enemy2"), new Vector3(i, 0, 20), Quaternion.identity));
        }
        Engine.Frame();
        Assert.Equal("0", O("Comb0").GetComponent<Image>().sprite.name);
        Assert.True(O("Comb0").GetComponent<Image>().enabled);
        Assert.Equal("1", O("Comb1").GetComponent<Image>().sprite.name);
        Assert.True(O("Comb1").GetComponent<Image>().enabled);
    }

    [Fact]
    public void EnemyWandersAttacksUpCloseAndGivesUpPastThirty()
    {
        Assert.Equal(3f, Velocity("enemy2").z, 3);
        // At x = 1, enemy1 plays its attack and halts on x. Moved to 40, past thirty, it gives up,
        // and by then the Action_001 animation line has appeared twice.
        At("enemy1").position = new Vector3(1, 0, 0);
        Frames(2);
        Assert.Equal(1, Said("animation enemy1 attack"));
        Assert.Equal(0f, Velocity("enemy1").x);
        At("enemy1").position = new Vector3(40, 0, 0);
        Frames(3);
        Assert.Equal(2, Said("animation enemy1 アーマチュア|Action_001"));
    }

    [Fact]
    public void TruckFlagTurnsEnemiesAwayAndDoublesTheKnock()
    {
        // A truck moving at 10 on x turns enemy1 to +5, against the -5 chase seen in ScriptTests.
        // Its knock becomes 100 and 40, twice the usual 50 and 20.
        O("track").GetComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
        Frames(1);
        Assert.Equal(5f, Velocity("enemy1").x, 2);
        Engine.Contact(O("Attack"), O("enemy1"));
        Assert.Equal(100f, Velocity("enemy1").x, 1);
        Assert.Equal(40f, Velocity("enemy1").y, 2);
    }

    [Fact]
    public void EnemyIsPutBackAndTurnedByWallsAndFrozenWhileStopped()
    {
        // Below ground at y = -4, enemy1 is put back to y = 3 within one frame, and the building
        // contact turns enemy2.
        At("enemy1").position = new Vector3(10, -4, 0);
        Engine.Contact(O("enemy2"), O("building"));
        Engine.Frame();
        Assert.Equal(3f, At("enemy1").position.y);
        Assert.NotEqual(0f, At("enemy2").eulerAngles.y);
        // A second contact with an already knocked enemy does not push it again, so its zeroed
        // velocity stays zero.
        Engine.Contact(O("Attack"), O("enemy1"));
        O("enemy1").GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Engine.Contact(O("Attack"), O("enemy1"));
        Assert.Equal(0f, Velocity("enemy1").magnitude);
        // While paused, a hundred frames pass without the particles and removal that ScriptTests
        // sees 8 and 79 frames after a hit.
        Tap(KeyCode.Escape);
        Frames(100);
        Assert.Equal(0, Said("particles enemyef play"));
        Assert.NotNull(O("enemy1"));
    }

    [Fact]
    public void EnemyHitboxIsOffUntilAttackStart()
    {
        // Before AttackStart the hitbox costs nothing. After it, two contacts cost only one HP,
        // and AttackEnd turns the hitbox off again.
        Engine.Contact(O("enemy1EAtt"), O("gorira2"));
        Assert.Equal(10, goriraController.HP);
        O("enemy1").SendMessage("AttackStart");
        Engine.Contact(O("enemy1EAtt"), O("gorira2"));
        Engine.Contact(O("enemy1EAtt"), O("gorira2"));
        Assert.Equal(9, goriraController.HP);
        O("enemy1").SendMessage("AttackStart");
        O("enemy1").SendMessage("AttackEnd");
        Engine.Contact(O("enemy1EAtt"), O("gorira2"));
        Assert.Equal(9, goriraController.HP);
    }

    [Fact]
    public void QuitDialogClosesOnEscapeAndTakesReturnAsSpace()
    {
        Tap(KeyCode.Escape);
        Tap(KeyCode.Escape);
        Assert.False(enddialog.GetgameStop());
        Assert.Equal(1f, Time.timeScale);
        Tap(KeyCode.Escape);
        // With the choice moved right, Return closes the dialog. Once it is reopened, Return and
        // Space each quit.
        Engine.Frame(KeyCode.RightArrow);
        Tap(KeyCode.Return);
        Assert.False(O("EndDialog").GetComponent<Canvas>().enabled);
        Tap(KeyCode.Escape);
        Tap(KeyCode.Return);
        Tap(KeyCode.Space);
        Assert.Equal(2, Said("quit"));
    }

    [Fact]
    public void GameOverChoiceStopsAtBothEndsAndRedoReloads()
    {
        EndTime();
        Engine.Frame();
        // The choice stops at both ends without a select sound, so three arrow taps give only one
        // sound.
        Tap(KeyCode.LeftArrow);
        Assert.Equal(0, Said("sound seleon"));
        Tap(KeyCode.RightArrow);
        Tap(KeyCode.RightArrow);
        Assert.Equal(1, Said("sound seleon"));
        Tap(KeyCode.LeftArrow);
        // The left choice loads GameScene within the fourteen frames and never loads SelectStage.
        Tap(KeyCode.Space);
        Frames(14);
        Assert.Equal(1, Said("scene GameScene"));
        Assert.Equal(0, Said("scene SelectStage"));
    }
}
