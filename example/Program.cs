// The start: does the Unity engine's part (scenes, player loop, keyboard, physics events, button clicks),
// one frame for each line of standard input. Usage: dotnet run --project example [-- CameraScript]
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game starts at the menu; the scene name is also the key that Scenes.Build and
// SceneManager.LoadScene use.
string scene = "menu";
// With no command-line argument this passes null, so Build picks the level's own camera script
// from its table.
var objects = Scenes.Build(scene, args.FirstOrDefault());
string line;
// Each line of input is one frame, and the loop ends when input ends (ReadLine returns null).
while ((line = Console.ReadLine()) != null)
{
    // Repeated spaces give no empty words, so "right  jump" yields two words.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // "right" wins when both directions are given, so "left right" gives 1; neither word gives 0.
    Input.axes["Horizontal"] = words.Contains("right") ? 1 : words.Contains("left") ? -1 : 0;
    Input.axes["Jump"] = words.Contains("jump") ? 1 : 0;
    // keysDown is emptied every frame, so a line holding "shift" counts as a fresh press each
    // time.
    Input.keysDown.Clear();
    if (words.Contains("shift"))
        Input.keysDown.Add(KeyCode.LeftShift);

    // Each frame runs FixedUpdate on every object, then the collision, trigger and click events,
    // then Update.
    objects.ForEach(o => o.SendMessage("FixedUpdate"));
    // Every adjacent pair of words is read as keyword and argument; "collide Platform" builds a
    // collider named and tagged Platform, and pairs with no keyword send nothing.
    for (int i = 0; i + 1 < words.Length; i++)
    {
        var collider = new GameObject { name = words[i + 1], tag = words[i + 1] }.AddComponent<Collider>();
        // Events reach only objects[0]: the player in a level, or the menu or win-screen object.
        if (words[i] == "collide") objects[0].SendMessage("OnCollisionEnter", new Collision { collider = collider });
        if (words[i] == "leave") objects[0].SendMessage("OnCollisionExit", new Collision { collider = collider });
        if (words[i] == "touch") objects[0].SendMessage("OnTriggerEnter", collider);
        // The next word is sent as a method name, e.g. "click firstLevel" on the menu.
        if (words[i] == "click") objects[0].SendMessage(words[i + 1]);
    }
    objects.ForEach(o => o.SendMessage("Update"));

    // LoadScene only records a name, so the switch waits until the whole frame has run on the old
    // objects; clearing the name stops a rebuild on every later frame.
    if (SceneManager.loadedScene != null)
    {
        scene = SceneManager.loadedScene;
        SceneManager.loadedScene = null;
        // The same command-line camera script is passed again, so it replaces each level's
        // default.
        objects = Scenes.Build(scene, args.FirstOrDefault());
    }
    // Menu and win screen have no movement component and print only the scene name; in a level
    // objects[1] is the camera.
    var player = objects[0].GetComponent<movement>();
    if (player == null)
        Console.WriteLine(scene);
    else
        Console.WriteLine($"{scene} x={player.transform.position.x} vy={player.GetComponent<Rigidbody>().velocity.y} vz={player.GetComponent<Rigidbody>().velocity.z} facing={player.transform.rotation.eulerAngles.y} anim={player.animator.state} cam={objects[1].transform.position.x}");
}

// The scenes' objects, as the scenes would create them; the first is the one that the events and clicks go to.
public static class Scenes
{
    static Dictionary<string, string> cameraScripts = new Dictionary<string, string>
    {
        ["tutorialLvl"] = "CamScriptTutorial", ["my_scene"] = "CampScriptMyScene", ["2ndLvl"] = "Camscriptlvl2", ["mazeLvl"] = "CamScriptMazeLvl",
    };

    /// <summary>
    /// Any scene other than "menu" and "winScreen" is built as a level with the player first and
    /// the camera second.
    /// </summary>
    public static List<GameObject> Build(string scene, string cameraScript)
    {
        var main = new GameObject { name = scene };
        var objects = new List<GameObject> { main };
        if (scene == "menu")
        {
            var menu = main.AddComponent<menuScript>();
            menu.Audio = main.AddComponent<AudioSource>();
            menu.button1 = new AudioClip { name = "button1" };
        }
        else if (scene == "winScreen")
            main.AddComponent<winScreenScript>();
        else
        {
            main.name = "Player";
            main.transform.position = new Vector3(-5.05f, 0, 0);
            main.transform.rotation = Quaternion.Euler(0, 90, 0);
            main.AddComponent<Rigidbody>();
            var player = main.AddComponent<movement>();
            player.animator = main.AddComponent<Animator>();
            player.character = main.AddComponent<AudioSource>();
            player.walk1cut2 = new AudioClip { name = "walk1cut2" };
            player.jump3cut = new AudioClip { name = "jump3cut" };
            player.portal1cut = new AudioClip { name = "portal1cut" };
            var camera = new GameObject { name = "Main Camera" };
            // The script class is found by its name in the Assembly-CSharp assembly; an unknown
            // name makes Type.GetType return null, and AddComponent then fails.
            camera.AddComponent(Type.GetType((cameraScript ?? cameraScripts[scene]) + ", Assembly-CSharp"));
            objects.Add(camera);
        }
        // Start is sent only after every component and field above is set, so Start can use them.
        objects.ForEach(o => o.SendMessage("Start"));
        return objects;
    }
}
