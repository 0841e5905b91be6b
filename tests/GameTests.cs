// One test for each thing the game does, on the objects that the start's scenes build, driven as the engine drives them.
// In one class, so that they run one at a time: Input, SceneManager and the console are shared.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets a newly built player whose
    /// Start has already run.
    /// </summary>
    GameObject player = Scenes.Build("tutorialLvl", null)[0];

    /// <summary>
    /// Static input and the requested scene outlive each test instance, so they are reset before
    /// every test.
    /// </summary>
    public GameTests()
    {
        Input.axes.Clear();
        Input.keysDown.Clear();
        SceneManager.loadedScene = null;
    }

    /// <summary>
    /// Console output written while frames runs is captured; the finally block puts the old writer
    /// back even if frames throws.
    /// </summary>
    static string Output(Action frames)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { frames(); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// The collider's object has a tag and no name; only CompareTag reads it.
    /// </summary>
    static Collision Touching(string tag)
    {
        return new Collision { collider = new GameObject { tag = tag }.AddComponent<Collider>() };
    }

    Vector3 Velocity() { return player.GetComponent<Rigidbody>().velocity; }
    string Animation() { return player.GetComponent<Animator>().state; }

    [Fact]
    public void RunningSetsSpeedKeepsFallAndTurnsThePlayer()
    {
        // The falling speed of -3 must stay after running; z speed becomes -10 or 10, and facing
        // becomes 270 or 90.
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, -3, 0);
        Input.axes["Horizontal"] = -1;
        player.SendMessage("FixedUpdate");
        Assert.Equal((-3f, -10f, 270f), (Velocity().y, Velocity().z, player.transform.rotation.eulerAngles.y));

        Input.axes["Horizontal"] = 1;
        player.SendMessage("FixedUpdate");
        Assert.Equal((-3f, 10f, 90f), (Velocity().y, Velocity().z, player.transform.rotation.eulerAngles.y));
    }

    [Fact]
    public void JumpWorksOnTheGroundOnly()
    {
        // Not touching a platform yet, so jumping must print nothing and leave the vertical speed
        // at 0.
        Input.axes["Jump"] = 1;
        Assert.Equal("", Output(() => player.SendMessage("FixedUpdate")));
        Assert.Equal(0f, Velocity().y);

        player.SendMessage("OnCollisionEnter", Touching("Platform"));
        var output = Output(() => player.SendMessage("FixedUpdate"));
        // Replace drops the carriage returns that Windows newlines add; x and z speed must be 0
        // because the horizontal axis was cleared.
        Assert.Equal("sound: jump3cut\nJump!\n", output.Replace("\r", ""));
        Assert.Equal((0f, 10f, 0f), (Velocity().x, Velocity().y, Velocity().z));
        Assert.Equal("Jump", Animation());
    }

    [Fact]
    public void OnlyPlatformsAreGround()
    {
        // Touching a wall must leave the animator untouched, so its state stays null.
        player.SendMessage("OnCollisionEnter", Touching("Wall"));
        Assert.Null(Animation());

        Input.axes["Horizontal"] = 1;
        player.SendMessage("Update");
        player.SendMessage("OnCollisionEnter", Touching("Platform"));
        Input.axes["Jump"] = 1;
        player.SendMessage("FixedUpdate");
        // Landing again while the axis is 1 must give "walk" with no Update in between.
        player.SendMessage("OnCollisionEnter", Touching("Platform"));
        Assert.Equal("walk", Animation());
        Input.axes["Horizontal"] = 0;
        player.SendMessage("Update");
        Assert.Equal("Idle", Animation());

        // Leaving a wall keeps the player grounded, while leaving the platform makes a jump do
        // nothing.
        player.SendMessage("OnCollisionExit", Touching("Wall"));
        Assert.Contains("Jump!", Output(() => player.SendMessage("FixedUpdate")));
        player.SendMessage("OnCollisionExit", Touching("Platform"));
        Assert.Equal("", Output(() => player.SendMessage("FixedUpdate")));
    }

    [Fact]
    public void WalkAndIdleWaitForTheJumpToEnd()
    {
        Input.axes["Horizontal"] = 1;
        player.SendMessage("Update");
        Assert.Equal("walk", Animation());
        Input.axes["Horizontal"] = 0;
        player.SendMessage("Update");
        Assert.Equal("Idle", Animation());

        // Once a jump has started, an Update with the axis at 1 must keep "Jump" rather than
        // "walk".
        player.SendMessage("OnCollisionEnter", Touching("Platform"));
        Input.axes["Jump"] = 1;
        Input.axes["Horizontal"] = 1;
        player.SendMessage("FixedUpdate");
        player.SendMessage("Update");
        Assert.Equal("Jump", Animation());
    }

    [Fact]
    public void FootstepsEveryFoottimeOnTheGround()
    {
        // Splitting the output on the clip name gives one more piece than there are plays of
        // walk1cut2.
        int Steps(int frames) => Output(() => { for (int i = 0; i < frames; i++) player.SendMessage("FixedUpdate"); }).Split("walk1cut2").Length - 1;
        Input.axes["Horizontal"] = 1;
        // In the air no step plays in 120 frames; on the ground the first moving frame plays one,
        // and the next comes 111 to 120 frames later.
        Assert.Equal(0, Steps(120));
        player.SendMessage("OnCollisionEnter", Touching("Platform"));
        Input.axes["Horizontal"] = 0;
        Assert.Equal(0, Steps(1));
        Input.axes["Horizontal"] = 1;
        Assert.Equal(1, Steps(1));
        Assert.Equal(0, Steps(110));
        Assert.Equal(1, Steps(10));
    }

    [Fact]
    public void ShiftMovesThePlayerToTheOtherDimensionAndBack()
    {
        var walker = player.GetComponent<movement>();
        Input.keysDown.Add(KeyCode.LeftShift);
        // keysDown is left set, so the second Update counts as a second press, moving x from -47.9
        // back to -5.05 and raising JumpODNum to 2.
        Assert.Equal("sound: portal1cut", Output(() => player.SendMessage("Update")).Trim());
        Assert.Equal((-47.9f, 1), (player.transform.position.x, walker.JumpODNum));
        player.SendMessage("Update");
        Assert.Equal((-5.05f, 2), (player.transform.position.x, walker.JumpODNum));
        Input.keysDown.Clear();
        player.SendMessage("Update");
        Assert.Equal(-5.05f, player.transform.position.x);
    }

    [Theory]
    [InlineData("CamMovement", -13f, 30f)]
    [InlineData("CamScriptMazeLvl", -19.96f, 24f)]
    [InlineData("CamScriptTutorial", -24.17f, 18.66f)]
    [InlineData("CampScriptMyScene", -26f, 17f)]
    [InlineData("Camscriptlvl2", -24.7f, 18.8f)]
    [InlineData("Camscriptlvl3", -24.7f, 17f)]
    public void ShiftMovesTheCameraToTheOtherDimensionAndBack(string script, float other, float back)
    {
        // Index 1 of a level is the camera, built with the given script; it starts at x 0 and must
        // stay there without shift.
        var camera = Scenes.Build("tutorialLvl", script)[1];
        camera.SendMessage("Update");
        Assert.Equal(0f, camera.transform.position.x);
        Input.keysDown.Add(KeyCode.LeftShift);
        camera.SendMessage("Update");
        Assert.Equal(other, camera.transform.position.x);
        camera.SendMessage("Update");
        Assert.Equal(back, camera.transform.position.x);
    }

    [Theory]
    [InlineData("Finish", "menu")]
    [InlineData("1NextLvl", "my_scene")]
    [InlineData("NextLvl", "2ndLvl")]
    [InlineData("2NextLvl", "mazeLvl")]
    [InlineData("NextwinScreen", "winScreen")]
    [InlineData("Enemy", null)]
    public void TriggersLoadTheNextScene(string tag, string scene)
    {
        // Only the collider is sent, and an "Enemy" trigger must leave no scene requested (null).
        player.SendMessage("OnTriggerEnter", Touching(tag).collider);
        Assert.Equal(scene, SceneManager.loadedScene);
    }

    [Fact]
    public void MenuStartsTheTutorialAndSoundsItsButton()
    {
        var menu = Scenes.Build("menu", null)[0];
        // Playsounds must play the button1 clip, and firstLevel must request the tutorial level.
        Assert.Equal("sound: button1", Output(() => menu.SendMessage("Playsounds")).Trim());
        menu.SendMessage("firstLevel");
        Assert.Equal("tutorialLvl", SceneManager.loadedScene);
    }

    [Fact]
    public void WinScreenReturnsToTheMenu()
    {
        // ReturnMenu must request the menu scene.
        Scenes.Build("winScreen", null)[0].SendMessage("ReturnMenu");
        Assert.Equal("menu", SceneManager.loadedScene);
    }
}
