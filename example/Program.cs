// Does the engine's part for the scripts: builds the scene in code and plays one frame per line of standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Send walks this list, so messages reach objects in creation order; touch words also look names
// up here.
var objects = new List<GameObject>();
// Tags, optionally parents and registers the object; one made without it gets no messages from
// Send.
GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
{
    var made = new GameObject(name) { tag = tag };
    made.transform.parent = parent?.transform;
    objects.Add(made);
    return made;
}
// Named after its script and given a Collider, since a touch word only finds objects that have
// one.
void Exit<T>() where T : MonoBehaviour, new()
{
    var exit = Make(typeof(T).Name);
    exit.AddComponent<T>();
    exit.AddComponent<Collider>();
}
// Invariant culture keeps "0.5" readable under any locale.
bool Number(string text, out float value) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

Screen.width = 800;
Screen.height = 600;
Time.deltaTime = 0.02f;

var player = Make("Player", "Player");
var body = player.AddComponent<Rigidbody>();
player.AddComponent<Collider>();
player.AddComponent<Movements>();
var sprite = Make("Sprite", parent: player).transform;
var orbiter = Make("Orbiter", parent: player);
orbiter.AddComponent<AutoMoveAround>();
orbiter.AddComponent<Collider>();
Make("Ground", "Ground").AddComponent<Collider>();
var camera = Make("Camera");
camera.transform.position = new Vector3(0, 2, -10);
camera.AddComponent<CameroOnTarget>().player = player;
var lights = Enumerable.Range(1, 4).Select(i => Make("SpotLight" + i, "SpotLights")).ToArray();
Make("Lights").AddComponent<ControlLights>();
var title = Make("Title");
title.AddComponent<PositionTextTitle>();
Make("Buttons").AddComponent<StartButton>();
Exit<LoadLevel1>();
Exit<LoadLevel2>();
Exit<LoadLevel3>();
Exit<LoadLevel4>();
Exit<LoadLevel5>();
Exit<LoadLevel6>();
Exit<LoadMenuScene>();
Exit<Menu>();

// Where is lazy, so an object switched off by an earlier handler in the same Send is skipped.
void Send(string message, object value = null)
{
    foreach (var o in objects.Where(o => o.activeSelf))
    {
        o.SendMessage(message, value);
    }
}
Send("Start");

string line;
for (int frame = 1; (line = Console.ReadLine()) != null; ++frame)
{
    float horizontal = 0;
    var keys = new List<KeyCode>();
    var touches = new List<GameObject[]>();
    GUI.click = null;
    SceneManager.sceneAsked = null;
    // For example "Horizontal=-1 click=150,340 touch=Ground Space" sets the axis, clicks, pairs
    // the player with Ground and holds Space; unknown words go to standard error.
    foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        var parts = word.Split('=', 2);
        var values = parts.Length == 2 ? parts[1].Split(',') : new string[0];
        // Each name maps to the first object with that name and a Collider, or null, which fails
        // the touch branch.
        var touched = values.Select(n => objects.FirstOrDefault(o => o.name == n && o.GetComponent<Collider>() != null)).ToArray();
        // A word like "7" reaches the key branch, where Enum.TryParse accepts the number but
        // Enum.IsDefined rejects it.
        if (parts[0] == "Horizontal" && values.Length == 1 && Number(values[0], out var axis))
            horizontal = axis;
        else if (parts[0] == "click" && values.Length == 2 && Number(values[0], out var x) && Number(values[1], out var y))
            GUI.click = new Vector3(x, y, 0);
        else if (parts[0] == "touch" && touched.Length is 1 or 2 && !touched.Contains(null))
            touches.Add(touched.Length == 1 ? new[] { player, touched[0] } : touched);
        else if (Enum.TryParse<KeyCode>(word, out var key) && Enum.IsDefined(key))
            keys.Add(key);
        else
            Console.Error.WriteLine($"frame {frame}: unknown word {word}");
    }

    // Set every frame, so an absent Horizontal word means 0 and a key left off the next line
    // counts as released.
    Input.SetAxis("Horizontal", horizontal);
    Input.SetKeys(keys.ToArray());
    Send("FixedUpdate");
    // Touches land after FixedUpdate and before Update; each side gets OnCollisionEnter naming the
    // other and OnTriggerEnter with the other's Collider.
    foreach (var pair in touches)
    {
        for (int i = 0; i < 2; ++i)
        {
            var other = pair[1 - i];
            pair[i].SendMessage("OnCollisionEnter", new Collision(other));
            pair[i].SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        }
    }
    Send("Update");
    Send("LateUpdate");
    Send("OnGUI");

    var on = lights.Where(l => l.activeSelf).Select(l => l.name).DefaultIfEmpty("none");
    Console.WriteLine($"{frame}: player {player.transform.position} velocity {body.velocity} sprite {sprite.eulerAngles.y:0}"
        + $" camera {camera.transform.position} orbiter {orbiter.transform.position} title {title.transform.position}"
        + $" lights {string.Join(",", on)}{(SceneManager.sceneAsked == null ? "" : " scene " + SceneManager.sceneAsked)}"
        + (Application.quitAsked ? " quit" : ""));
    // Input after the frame that asked to quit is never read.
    if (Application.quitAsked)
        break;
}
