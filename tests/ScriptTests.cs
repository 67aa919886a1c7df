/*
 * Tests each script on its own: a test builds only the objects it needs, sends lifecycle messages
 * such as Start, Update or OnGUI by hand, and compares results as strings in Vector3's two-decimal
 * format. Engine state is static, so the constructor, which xUnit runs before each test, resets
 * keys, time step, scene request and quit flag. Most expected numbers follow from the 0.02 s time
 * step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// Two SetKeys calls empty both the held and previous sets; one would leave the last test's
    /// keys as previous, so they would read as released.
    /// </summary>
    public ScriptTests()
    {
        Input.SetKeys();
        Input.SetKeys();
        Time.deltaTime = 0.02f;
        SceneManager.sceneAsked = null;
        Application.quitAsked = false;
    }

    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        return made;
    }

    // One frame with these keys held, as the engine sends Update.
    static void Frame(GameObject target, params KeyCode[] held)
    {
        Input.SetKeys(held);
        target.SendMessage("Update");
    }

    static GameObject MakePlayer()
    {
        var player = Make("Player", "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<Movements>();
        Make("Sprite", parent: player);
        player.SendMessage("Start");
        return player;
    }

    [Fact]
    public void StartButtonStartsLevelOneAndExitQuits()
    {
        Screen.width = 800;
        Screen.height = 600;
        var buttons = Make("Buttons");
        buttons.AddComponent<StartButton>();
        string Click(float x)
        {
            GUI.click = new Vector3(x, 340, 0);
            buttons.SendMessage("OnGUI");
            // No scene gives a leading space, as in " False".
            return $"{SceneManager.sceneAsked} {Application.quitAsked}";
        }

        // On an 800 by 600 screen at height 340, x 400 asks for nothing, x 150 asks for
        // level1_stage1 and x 650 quits.
        Assert.Equal(" False", Click(400));
        Assert.Equal("level1_stage1 False", Click(150));
        // Cleared so the third result shows that the click at 650 asks for no scene.
        SceneManager.sceneAsked = null;
        Assert.Equal(" True", Click(650));
    }

    [Fact]
    public void TitleSitsAtHalfWidthAndTwoThirdsHeight()
    {
        Screen.width = 1024;
        Screen.height = 768;
        var title = Make("Title");
        title.AddComponent<PositionTextTitle>();
        title.SendMessage("Update");
        // 1024 / 2 = 512 across and 768 × 2 / 3 = 512 up.
        Assert.Equal("(512.00, 512.00, 0.00)", title.transform.position.ToString());
    }

    [Fact]
    public void RunningMovesAlongZAndTurnsTheSpriteOnlyWhenDirectionChanges()
    {
        var player = MakePlayer();
        var sprite = player.transform.Find("Sprite");

        Input.SetAxis("Horizontal", 1);
        // 50 frames of 0.02 s make one second, so the expected z of 2 is two units per second at
        // axis 1.
        for (int i = 0; i < 50; ++i)
        {
            Frame(player);
        }
        Assert.Equal("(0.00, 0.00, 2.00)", player.transform.position.ToString());
        Assert.Equal(0, sprite.eulerAngles.y);

        Input.SetAxis("Horizontal", -1);
        Frame(player);
        Assert.Equal(180, sprite.eulerAngles.y);
        Input.SetAxis("Horizontal", 0);
        Frame(player);
        Assert.Equal(180, sprite.eulerAngles.y);
    }

    [Fact]
    public void JumpingOnlyOncePerContactWithTheGround()
    {
        var player = MakePlayer();
        var body = player.GetComponent<Rigidbody>();
        string JumpAgain()
        {
            // Zeroes velocity, then a frame without Space so the next one counts as a fresh press.
            body.velocity = new Vector3();
            Frame(player);
            Frame(player, KeyCode.Space);
            return body.velocity.ToString();
        }

        Input.SetAxis("Horizontal", 1);
        Frame(player, KeyCode.Space);
        // The first press after Start jumps; later presses need a collision with an object tagged
        // Ground in between, and the untagged Wall does not count.
        Assert.Equal("(0.04, 5.80, 0.00)", body.velocity.ToString());
        Assert.Equal("(0.00, 0.00, 0.00)", JumpAgain());
        player.SendMessage("OnCollisionEnter", new Collision(Make("Wall")));
        Assert.Equal("(0.00, 0.00, 0.00)", JumpAgain());
        player.SendMessage("OnCollisionEnter", new Collision(Make("Ground", "Ground")));
        Assert.Equal("(0.04, 5.80, 0.00)", JumpAgain());
    }

    [Fact]
    public void CameraKeepsItsStartOffsetFromThePlayer()
    {
        var player = Make("Player");
        player.transform.position = new Vector3(1, 0, 0);
        var camera = Make("Camera");
        camera.transform.position = new Vector3(0, 2, -10);
        camera.AddComponent<CameroOnTarget>().player = player;
        // The start offset is (0, 2, -10) − (1, 0, 0) = (−1, 2, −10); with the player moved to (1,
        // 1, 3) the camera lands at (0, 3, −7).
        camera.SendMessage("Start");

        player.transform.Translate(new Vector3(0, 1, 3));
        camera.SendMessage("LateUpdate");
        Assert.Equal("(0.00, 3.00, -7.00)", camera.transform.position.ToString());
    }

    [Fact]
    public void HeldKeyKeepsOneLightOnUntilItIsReleased()
    {
        GameObject[] lights = null;
        GameObject Control(int count)
        {
            // Lights are made before the controller gets Start, and the test expects all of them
            // off right after.
            lights = Enumerable.Range(1, count).Select(i => Make("Spot" + i, "SpotLights")).ToArray();
            var control = Make("Lights");
            control.AddComponent<ControlLights>();
            control.SendMessage("Start");
            return control;
        }
        string On() => string.Concat(lights.Select(l => l.activeSelf ? 1 : 0));

        var four = Control(4);
        Assert.Equal("0000", On());
        Frame(four, KeyCode.Alpha1);
        Assert.Equal("1000", On());
        // Pressing 2 while 1 is held changes nothing, nor does pressing 3 after releasing 2;
        // releasing every key turns the light off.
        Frame(four, KeyCode.Alpha1, KeyCode.Alpha2);
        Assert.Equal("1000", On());
        Frame(four, KeyCode.Alpha1);
        Frame(four, KeyCode.Alpha1, KeyCode.Alpha3);
        Assert.Equal("1000", On());
        Frame(four);
        Assert.Equal("0000", On());

        // With two lights, key 3 has none to light.
        var two = Control(2);
        Frame(two, KeyCode.Alpha3);
        // Key 2, pressed as 3 is released, lights the second light.
        Frame(two, KeyCode.Alpha2);
        Assert.Equal("01", On());
    }

    [Fact]
    public void OrbiterCirclesItsParent()
    {
        var orbiter = Make("Orbiter", parent: Make("Player"));
        orbiter.AddComponent<AutoMoveAround>();
        orbiter.SendMessage("Start");
        for (int i = 0; i < 100; ++i)
        {
            orbiter.SendMessage("FixedUpdate");
        }
        // Two seconds: (cos 2, 0.5, sin 2).
        Assert.Equal("(-0.42, 0.50, 0.91)", orbiter.transform.localPosition.ToString());
    }

    [Fact]
    public void ExitsLoadTheirSceneOnlyForThePlayer()
    {
        // Only the Player-tagged object's Collider should load a scene; the untagged Box's should
        // not.
        var player = Make("Player", "Player").AddComponent<Collider>();
        var box = Make("Box").AddComponent<Collider>();
        void Check<T>(string scene) where T : MonoBehaviour, new()
        {
            var exit = Make(typeof(T).Name);
            exit.AddComponent<T>();
            exit.SendMessage("Start");
            // Cleared before each exit so the previous exit's scene cannot pass the checks.
            SceneManager.sceneAsked = null;
            exit.SendMessage("OnTriggerEnter", box);
            Assert.Null(SceneManager.sceneAsked);
            exit.SendMessage("OnTriggerEnter", player);
            Assert.Equal(scene, SceneManager.sceneAsked);
        }

        Check<LoadLevel1>("level1_stage1");
        Check<LoadLevel2>("level2_stage1");
        Check<LoadLevel3>("level3_stage1");
        // Exits 4 to 6 map to second and third stages, not to levels 4 to 6.
        Check<LoadLevel4>("level1_stage2");
        Check<LoadLevel5>("level2_stage2");
        Check<LoadLevel6>("level1_stage3");
        Check<LoadMenuScene>("Menu");
        Check<Menu>("Menu");
    }
}
