// The game scene, built in code as the engine would load it: every script of src/ on its object,
// serialized fields set by reflection, and every clip, sprite and effect a named blank placeholder.
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene builds its objects straight into Engine.objects, so the order they are made is the order
/// Engine starts and updates them and Program prints their state.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // Reset empties the object, output, asset and key lists, sets frame 1 and time scale 1,
        // and reseeds Random with 0. It has to come first, because each Make registers its object
        // in a list that Reset clears.
        Engine.Reset("GameScene");

        GameObject gorira = Make("gorira2", "Player", 0, 0, 0);
        gorira.AddComponent<goriraController>();
        gorira.AddComponent<Rigidbody>();
        gorira.AddComponent<Collider>();

        GameObject attack = Make("Attack", "Attack", 0, 1, 1);
        Add<Attack>(attack, "player", gorira);
        Add<AudioSource>(attack, "clip", new AudioClip("hit"));
        // Because this collider is a trigger, Engine.Contact delivers any contact with this object
        // as OnTriggerEnter on both sides, not as OnCollisionEnter and OnCollisionStay.
        Add<Collider>(attack, "isTrigger", true);

        GameObject track = Make("track", "Track", 4, 0, 2);
        track.AddComponent<trackcontroller>();
        track.AddComponent<Rigidbody>();
        track.AddComponent<Collider>();

        Make("building", "Building", -10, 0, 10).AddComponent<Collider>();
        MakeEnemy("enemy1", 10, 0, 0);
        MakeEnemy("enemy2", 40, 0, 0);

        GameObject rig = Make("CameraRig", "Untagged", 0, 0, 0);
        // Camera.main returns this object's camera, because it is active and tagged MainCamera;
        // the camera on MaiCame is Untagged. Transforms do not compose here, so parenting to the
        // rig leaves the eye at (0, 3, -6).
        GameObject eye = Make("Main Camera", "MainCamera", 0, 3, -6);
        eye.transform.parent = rig.transform;
        Add<CameraController2>(rig, "player", gorira, "MainCamera", eye.AddComponent<Camera>());

        Make("UIObject", "Untagged", 0, 0, 0).AddComponent<UI>();
        // Each sprite is named by its own digit, "0" to "9", so Sp[i] is the placeholder for digit
        // i.
        Sprite[] digits = Enumerable.Range(0, 10).Select(i => new Sprite(i.ToString(CultureInfo.InvariantCulture))).ToArray();
        for (int keta = 0; keta < 2; keta++)
        {
            GameObject digit = Make("Comb" + keta, "Untagged", 0, 0, 0);
            digit.AddComponent<Image>();
            Add<Comb>(digit, "Sp", digits, "keta", keta);
        }

        GameObject gameOver = Make("GameOver", "Untagged", 0, 0, 0);
        // At time scale 1, each frame takes 1/60 s off limit, so 60 s runs out after about 3600
        // frames. At the slow-motion scale of 0.2, each frame takes off a fifth as much.
        Add<Timer>(Make("Timer", "Untagged", 0, 0, 0), "limit", 60f, "gameover", gameOver);
        Make("GameController", "Untagged", 0, 0, 0).AddComponent<GameController>();
        GameObject bgm = Make("BGM", "Untagged", 0, 0, 0);
        bgm.AddComponent<AudioSource>();
        Add<Audiosc>(bgm, "MainBGM", new AudioClip("main"), "GameOver", new AudioClip("gameover"));
        Make("Directional Light", "Untagged", 0, 3, 0).AddComponent<Directionallightsc>();

        GameObject dialog = Make("EndDialog", "Untagged", 0, 0, 0);
        Add<enddialog>(dialog, "canvas", dialog.AddComponent<Canvas>(), "selectyes", Child(dialog, "selectyes"),
            "selectno", Child(dialog, "selectno"), "selectyesenclo", Child(dialog, "selectyesenclo"), "selectnoenclo", Child(dialog, "selectnoenclo"));

        GameObject loadUI = Child(gameOver, "loadUI");
        loadUI.SetActive(false);
        GameObject fade = Child(gameOver, "fadepanel");
        Add<Image>(fade, "color", new Color(0, 0, 0, 0));
        gameOver.AddComponent<AudioSource>();
        // Each select object gets an Image before it is passed, so Describe reports that Image's
        // state; the Gameover field holds only the GameObject.
        Add<Gameover>(gameOver, "selectredo", Child(gameOver, "selectredo").AddComponent<Image>().gameObject,
            "selectstage", Child(gameOver, "selectstage").AddComponent<Image>().gameObject,
            "loadUI", loadUI, "slider", loadUI.AddComponent<Slider>(), "fadepanel", fade,
            "pon", new AudioClip("pon"), "decion", new AudioClip("decion"), "seleon", new AudioClip("seleon"));
        // This is deactivated last, after its children exist. While it is inactive, its scripts
        // get no Start or Update, Find cannot see it or its children, and Describe shows them as
        // "inactive" until the Timer activates it.
        gameOver.SetActive(false);

        Make("GameScene", "Untagged", 0, 0, 0).AddComponent<GameScene>();
        GameObject title = Make("TitleSound", "Untagged", 0, 0, 0);
        title.AddComponent<AudioSource>();
        Add<TitleSound>(title, "Sound", new AudioClip("title"));
        GameObject background = Make("FitScreen", "Untagged", 5, 5, 5);
        Add<SpriteRenderer>(background, "sprite", new Sprite("background"));
        background.AddComponent<FitScreen>();
        Make("charascript", "Untagged", 0, 0, 0).AddComponent<charascript>();
        GameObject debag = Make("Debag", "Untagged", 0, 0, 0);
        Add<Debag>(debag, "body", Child(debag, "body"));
        GameObject item = Make("Item", "Untagged", 0, 0, 0);
        item.AddComponent<Rigidbody>();
        item.AddComponent<Item>();
        GameObject maiCame = Make("MaiCame", "Untagged", 0, 5, -10);
        Add<MaiCame>(maiCame, "MainCamera", maiCame.AddComponent<Camera>());
    }

    // One line of game state: time scale, HP, game over, game stopped, truck flag, hits counted.
    public static string State()
    {
        // GameObject.Find only finds active objects, so this line relies on UIObject staying
        // active. The hits value counts each enemy once, from the frame its Desflg turns true.
        return "time " + Engine.Number(Time.timeScale) + " HP " + goriraController.HP + " gameover " + Timer.GameoverFlg
            + " stop " + enddialog.GetgameStop() + " truck " + trackcontroller.GetTrackFlg()
            + " hits " + GameObject.Find("UIObject").GetComponent<UI>().GetCombCount();
    }

    static void MakeEnemy(string name, float x, float y, float z)
    {
        GameObject enemy = Make(name, "Enemy", x, y, z);
        Child(enemy, "enemyef").AddComponent<ParticleSystem>();
        GameObject hitbox = Child(enemy, name + "EAtt");
        hitbox.AddComponent<AudioSource>();
        // The hitbox starts as a disabled trigger, so Engine.Contact ignores contacts with it
        // until something enables the SphereCollider.
        Add<SphereCollider>(hitbox, "isTrigger", true, "enabled", false);
        Add<EnemyAttack>(hitbox, "pantisound", new AudioClip("panti"));
        Add<Enemy>(enemy, "nagurisound", new AudioClip("naguri"), "EAtt", hitbox);
        enemy.AddComponent<Rigidbody>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<Collider>();
    }

    static GameObject Make(string name, string tag, float x, float y, float z)
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// The child starts at the parent's position. Only the parent link is kept, so the child does
    /// not follow the parent when it moves later.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = Make(name, "Untagged", parent.transform.position.x, parent.transform.position.y, parent.transform.position.z);
        child.transform.parent = parent.transform;
        return child;
    }

    // Adds the component and sets its fields by name, as the engine does for serialized fields.
    static T Add<T>(GameObject o, params object[] fields) where T : Component, new()
    {
        T c = o.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        }
        return c;
    }
}
