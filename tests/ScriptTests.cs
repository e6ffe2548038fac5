/*
 * Checks each game script once on the scene Play builds, by feeding keys frame by frame or firing
 * contacts and messages directly. Results come from objects found by name, static flags and HP,
 * and Engine's output lines. Each output line starts with its frame number, so Said counts a
 * message on any frame while an exact line pins when it happened.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One short test for each part of the game, through the scene as the example builds it.
public class ScriptTests : Play
{
    [Fact]
    public void HitboxPlaysEffectsAndPushesTheTruck()
    {
        // Each of the three contacts adds one effect line, but only the building and the truck
        // play the hit sound. The building contact already slows time to 0.2.
        Engine.Contact(O("Attack"), O("enemy1"));
        Assert.Equal(1, Said("effect damegeef (0.00, 1.00, 1.00)"));
        Assert.Equal(0, Said("sound hit"));
        Engine.Contact(O("Attack"), O("building"));
        Assert.Equal(1, Said("sound hit"));
        Assert.Equal(0.2f, Time.timeScale);
        Engine.Contact(O("Attack"), O("track"));
        Assert.Equal(2, Said("sound hit"));
        Assert.Equal(3, Said("effect damegeef (0.00, 1.00, 1.00)"));
        Assert.Equal(4.6f, Velocity("track").x, 3);
        Assert.Equal(-1.265f, Velocity("track").y, 3);
        Assert.Equal(1.15f, Velocity("track").z, 3);
    }

    [Fact]
    public void SlowMotionComesBackButNeverUndoesThePause()
    {
        // Slow motion holds 0.2 for 29 frames and gives 1 back on the 30th. Time paused at 0 by
        // Escape stays 0 through the end of a slow-down and through a new SlowDown.
        GameController.SlowDown();
        Frames(29);
        Assert.Equal(0.2f, Time.timeScale);
        Frames(1);
        Assert.Equal(1f, Time.timeScale);
        GameController.SlowDown();
        Tap(KeyCode.Escape);
        Frames(40);
        Assert.Equal(0f, Time.timeScale);
        GameController.SlowDown();
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void EnemyChasesThenFliesOffWhenHit()
    {
        Frames(1);
        Assert.Equal(-5f, Velocity("enemy1").x, 2);
        Assert.Equal(1, Said("animation enemy1 アーマチュア|raaaan"));
        // Taken before the hit, this frame lets exact lines be matched: particles start 8 frames
        // later and stop 40 after that, at 48. enemy1 is removed at 79, inside the 80 frames
        // played.
        int hit = Engine.frame;
        Engine.Contact(O("Attack"), O("enemy1"));
        Assert.Equal(1, Said("sound naguri"));
        Assert.Equal(0.2f, Time.timeScale);
        // The punch slows time and throws enemy1 from its -5 chase to 50 on x and 20 up.
        Assert.Equal(50f, Velocity("enemy1").x, 1);
        Assert.Equal(20f, Velocity("enemy1").y, 2);
        Assert.Equal(1, Said("animation enemy1 アニメ"));
        Frames(80);
        Assert.Contains(hit + 8 + " particles enemyef play", Engine.output);
        Assert.Contains(hit + 48 + " particles enemyef stop", Engine.output);
        Assert.Contains(hit + 79 + " destroy enemy1", Engine.output);
        Assert.Null(O("enemy1"));
    }

    [Fact]
    public void EnemyHitboxCostsOneHP()
    {
        O("enemy1").SendMessage("AttackStart");
        // One contact costs one HP, 10 to 9, and disables the hitbox, so the same swing cannot hit
        // twice.
        Engine.Contact(O("enemy1EAtt"), O("gorira2"));
        Assert.Equal(9, goriraController.HP);
        Assert.Equal(1, Said("sound panti"));
        Assert.Equal(1, Said("effect EnemyDamageef (10.00, 0.00, 0.00) scale (0.50, 0.50, 0.50)"));
        Assert.False(O("enemy1EAtt").GetComponent<SphereCollider>().enabled);
    }

    [Fact]
    public void HPIsSetWhenTheSceneStarts()
    {
        // HP is static and outlives a scene, so the 3 set here has to be reset to 10 by building
        // and starting the scene.
        goriraController.HP = 3;
        Scene.Build();
        Engine.Frame();
        Assert.Equal(10, goriraController.HP);
    }

    [Fact]
    public void CameraFollowsTurnsAndZooms()
    {
        At("gorira2").position = new Vector3(2, 0, 3);
        // Ten frames leave the rig on the player at (2, 0, 3), turned 15 degrees, which is 1.5
        // degrees a frame.
        Frames(10, KeyCode.RightArrow, KeyCode.Z);
        Assert.Equal("(2.00, 0.00, 3.00)", At("CameraRig").position.ToString());
        Assert.Equal(15f, At("CameraRig").eulerAngles.y, 3);
        Assert.Equal(45f, O("Main Camera").GetComponent<Camera>().fieldOfView, 3);
    }

    [Fact]
    public void QuitDialogStopsChoosesAndQuits()
    {
        // Opening the dialog stops time at 0, and RightArrow then Space resumes it at 1. Later,
        // SetgameStop(true) on its own stops time again.
        Tap(KeyCode.Escape);
        Assert.True(O("EndDialog").GetComponent<Canvas>().enabled);
        Assert.True(enddialog.GetgameStop());
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(O("selectyes"));
        Engine.Frame(KeyCode.RightArrow);
        Tap(KeyCode.Space);
        Assert.False(enddialog.GetgameStop());
        Assert.Equal(1f, Time.timeScale);
        Tap(KeyCode.Escape);
        O("EndDialog").SendMessage("onClickNo");
        Assert.False(O("EndDialog").GetComponent<Canvas>().enabled);
        enddialog.SetgameStop(true);
        Assert.Equal(0f, Time.timeScale);
        O("EndDialog").SendMessage("onClickYes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TimeLimitEndsTheGame()
    {
        // Counting Play's frame, 3591 frames leave the game running and 3603 have ended it.
        Frames(3590);
        Assert.False(Timer.GameoverFlg);
        Assert.Null(O("GameOver"));
        Frames(12);
        Assert.True(Timer.GameoverFlg);
        Assert.NotNull(O("GameOver"));
    }

    [Fact]
    public void GameOverMenuFadesAndLoadsTheChosenScene()
    {
        EndTime();
        Engine.Frame();
        Tap(KeyCode.RightArrow);
        Assert.Equal(1, Said("sound seleon"));
        Assert.True(O("selectredo").GetComponent<Image>().enabled);
        // After Return, the fade reaches alpha 1 on the tenth frame, and SelectStage loads on the
        // thirteenth with the load slider full.
        Tap(KeyCode.Return);
        Assert.Equal(1, Said("sound decion"));
        Frames(9);
        Assert.True(O("fadepanel").GetComponent<Image>().color.a < 1f);
        Frames(1);
        Assert.Equal(1f, O("fadepanel").GetComponent<Image>().color.a);
        Frames(2);
        Assert.Equal(0, Said("scene SelectStage"));
        Frames(1);
        Assert.Equal(1, Said("scene SelectStage"));
        Assert.Equal(1f, O("loadUI").GetComponent<Slider>().value);
    }

    [Fact]
    public void MusicLoopsThenPlaysTheGameOverClipOnce()
    {
        Assert.Equal(1, Said("sound main"));
        Assert.True(O("BGM").GetComponent<AudioSource>().loop);
        // Five frames after time runs out, the game over clip has played once with looping off.
        EndTime();
        Frames(5);
        Assert.Equal(1, Said("sound gameover"));
        Assert.False(O("BGM").GetComponent<AudioSource>().loop);
    }

    [Fact]
    public void HitCounterShowsKnockedEnemies()
    {
        Assert.False(O("Comb0").GetComponent<Image>().enabled);
        Engine.Contact(O("Attack"), O("enemy1"));
        // Two contacts with one enemy count it once, so Comb0 shows 1 and the tens digit Comb1
        // stays hidden.
        Engine.Contact(O("Attack"), O("enemy1"));
        Engine.Frame();
        Assert.Equal(1, O("UIObject").GetComponent<UI>().GetCombCount());
        Assert.True(O("Comb0").GetComponent<Image>().enabled);
        Assert.Equal("1", O("Comb0").GetComponent<Image>().sprite.name);
        Assert.False(O("Comb1").GetComponent<Image>().enabled);
    }

    [Fact]
    public void TruckFlagIsUpWhileTheTruckMoves()
    {
        Engine.Contact(O("Attack"), O("track"));
        Engine.Frame();
        Assert.True(trackcontroller.GetTrackFlg());
        // At 0.5 on x the truck no longer counts as moving.
        O("track").GetComponent<Rigidbody>().velocity = new Vector3(0.5f, 0, 0);
        Engine.Frame();
        Assert.False(trackcontroller.GetTrackFlg());
    }

    [Fact]
    public void YOrSetEndLoadsResults()
    {
        Engine.Frame(KeyCode.Y);
        Assert.Equal(1, Said("scene ResultScene"));
        O("GameScene").SendMessage("SetEnd");
        Engine.Frame();
        Assert.Equal(2, Said("scene ResultScene"));
    }

    [Fact]
    public void TitleSoundPlaysOnce()
    {
        Frames(3);
        Assert.Equal(1, Said("sound title"));
    }

    [Fact]
    public void BackgroundFitsTheScreen()
    {
        // The x scale is 1900 times 16/9.
        Assert.Equal("(3377.78, 1900.00, 0.00)", At("FitScreen").localScale.ToString());
        Assert.Equal("(0.00, 3.00, 0.00)", At("FitScreen").position.ToString());
    }

    [Fact]
    public void LightTurnsThreeDegreesASecond()
    {
        Frames(60);
        Assert.Equal(3.05f, At("Directional Light").eulerAngles.x, 2);
    }

    [Fact]
    public void SpawnerCopiesItsBodyWhileQIsHeld()
    {
        Assert.Equal("(1.00, 2.00, 0.50)", At("Debag").position.ToString());
        // The copy lands at a whole-number x from 1 to 20, at the spawner's height of 2.
        Engine.Frame(KeyCode.Q);
        Assert.Equal(1, Said("spawn body(Clone)"));
        Vector3 p = At("body(Clone)").position;
        Assert.InRange(p.x - 1, 0, 19);
        Assert.Equal(p.x, Mathf.Floor(p.x));
        Assert.Equal(2f, p.y);
    }

    [Fact]
    public void ItemIsPushedByKeys()
    {
        Engine.Frame(KeyCode.S);
        Assert.Equal(40f, Velocity("Item").z);
        // S has made z 40; Up with A then gives 40.1 on x and a z of 0.
        Engine.Frame(KeyCode.UpArrow, KeyCode.A);
        Assert.Equal(40.1f, Velocity("Item").x, 3);
        Assert.Equal(0f, Velocity("Item").z);
        Engine.Frame(KeyCode.DownArrow, KeyCode.W);
        Assert.Equal(-40f, Velocity("Item").z, 3);
        Engine.Frame(KeyCode.D);
        Assert.Equal(-40f, Velocity("Item").x, 3);
    }

    [Fact]
    public void FreeCameraRisesTurnsAndMovesLevel()
    {
        Engine.Frame(KeyCode.UpArrow, KeyCode.LeftArrow);
        Assert.Equal(5.3f, At("MaiCame").position.y, 3);
        Assert.Equal(355f, At("MaiCame").eulerAngles.y, 3);
        // With the tilt at 45 degrees, sixty frames of Z move the camera forward to z = 11.21
        // while its height stays 5.3.
        At("MaiCame").eulerAngles = new Vector3(45, 0, 0);
        Frames(60, KeyCode.Z);
        Assert.Equal("(0.00, 5.30, 11.21)", At("MaiCame").position.ToString());
    }

    [Fact]
    public void WalkerMovesAlongXWhileLeftIsHeld()
    {
        // Holding Left moves the walker +0.1 on x each frame.
        Frames(3, KeyCode.LeftArrow);
        Assert.Equal(0.3f, At("charascript").position.x, 3);
    }

    [Fact]
    public void BaseHelpersReachPositionVelocitySizeAndPrefabs()
    {
        Item item = O("Item").GetComponent<Item>();
        // (1, 2, 3) plus (1, 1, 1) gives (2, 3, 4). SY then replaces only the y of the velocity
        // set by SVec.
        item.SetPosi(1, 2, 3);
        item.AdPosi(1, 1, 1);
        Assert.Equal("(2.00, 3.00, 4.00)", At("Item").position.ToString());
        item.SVec = new Vector3(1, 2, 3);
        item.SY = 5;
        Assert.Equal(3f, item.SZ);
        Assert.Equal(5f, Velocity("Item").y);
        GameObject ui = new GameObject("panel");
        ui.AddComponent<RectTransform>();
        Base panel = ui.AddComponent<Base>();
        panel.WIDTH = 7;
        Assert.Equal(7f, ui.GetComponent<RectTransform>().sizeDelta.x);
        // GetPrefab hands back a given object. With none given, it returns the asset at Prefabs/
        // plus the name, or null if no asset matches. The copy keeps the item's z velocity of 3.
        Assert.Same(ui, Base.GetPrefab(ui, "none"));
        Assert.Null(Base.GetPrefab(null, "none"));
        Engine.assets["Prefabs/item"] = O("Item");
        Item copy = Base.CreateInstance<Item>(Base.GetPrefab(null, "item"), new Vector3(9, 0, 0));
        Assert.Equal(9f, copy.X);
        Assert.Equal(3f, copy.SZ);
    }
}
