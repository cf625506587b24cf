/*
 * Drives the game only through Program's text commands and checks the scene they leave behind:
 * choosing a level, game over after a fall, restart and return to the menu, the escape pause and
 * the shadow's pose.
 */
using System;
using UnityEngine;
using Xunit;

// One class: the engine stand-in's state is static, and xunit runs one class's tests one at a time.
public class GameTests
{
    /// <summary>
    /// Resets the step and rebuilds the menu before each test, because engine state and static
    /// fields outlive a test.
    /// </summary>
    public GameTests() { Engine.step = 0.02f; Program.Load("menu"); }

    static void Run(params string[] commands) { foreach (var c in commands) Program.Run(c); }
    static bool Active(string name) => GameObject.Find(name).activeInHierarchy;
    static Transform Truck => GameObject.Find("truck").transform;

    [Fact]
    public void MenuLoadsTheClickedLevel()
    {
        Run("click nowhere");
        Assert.Equal("menu", Application.loadedLevelName);
        Run("click level3");
        Assert.Equal("level3", Application.loadedLevelName);
        Assert.Equal(3, Menu_global.Level1_status_game);
    }

    [Fact]
    public void FallEndsTheGameAfterHalfASecond()
    {
        // Counting the truck command's own frame, the truck has sat low for 25 frames of 0.02 s
        // each, which is 0.5 s, and the game-over group is still off.
        Run("click level3", "drive 1 0.5", "truck 2 -70 4", "wait 24");
        Assert.False(Active("BUTTON_GM_ACTIVE"));
        Run("wait 6");
        Assert.True(Active("BUTTON_GM_ACTIVE"));
        Assert.False(Active("MOBILE_GUI"));
        var car = Truck.gameObject.GetComponent<CarControllerV2>();
        Assert.Equal(0, car.motorInput);
        Assert.Equal(0, car.steerInput);
        Assert.False(gruzdistance.Car_control);
        // At 30 frames a second, 15 frames make exactly half a second.
        Engine.step = 1f / 30;
        Run("click restart", "truck 0 -70 0", "wait 15");
        Assert.True(Active("BUTTON_GM_ACTIVE"));
    }

    [Fact]
    public void NoGameOverOnceTheLevelIsFinished()
    {
        Run("click level1", "wait 1");
        Finish.Finish_LEVEL = 1;
        Run("truck 0 -70 0", "wait 30");
        Assert.False(Active("BUTTON_GM_ACTIVE"));
        Assert.True(Active("MOBILE_GUI"));
    }

    [Fact]
    public void RestartReloadsTheCurrentLevelAtGameOver()
    {
        // Before game over the restart button sits inside an inactive group, so this click misses
        // and the truck stays where it was put.
        Run("click level3", "truck 0 -70 0", "click restart");
        Assert.Equal(-70, Truck.position.y);
        Run("wait 30", "click restart");
        Assert.Equal("level3", Application.loadedLevelName);
        // The reloaded scene has a fresh truck at the origin.
        Assert.Equal(0, Truck.position.y);
    }

    [Fact]
    public void BackMenuLoadsTheMenuAtGameOver()
    {
        Run("click level3", "truck 0 -70 0", "wait 30", "click backmenu");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("wait 1")]
    [InlineData("click level2")]
    public void EscapePausesUntilResumed(string scene)
    {
        bool Overlay() => GameObject.Find("pause").GetComponent<Renderer>().enabled;
        Run(scene, "esc", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Overlay());
        Run("esc", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Overlay());
        Run("esc", "wait 1", "click resume", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Overlay());
        Run("esc", "wait 1", "click tomenu");
        // The capital M is expected; Load still builds the menu scene for that name.
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void ShadowFollowsTheTruckOnTheGround()
    {
        Run("click level1");
        // Set before the truck command so that its frame runs with this rotation.
        Truck.rotation = new Quaternion(0.2f, 0.6f, 0.3f, 0.7f);
        Run("truck 3 5 7");
        var shadow = GameObject.Find("shadow").transform;
        Assert.Equal("(3, -1.9, 7)", shadow.position.ToString());
        // (0, 0.6, 0, 0.7): pitch and roll dropped, then rotateX = 90 about x: (sin 45°, 0, 0, cos 45°).
        float h = MathF.Sqrt(0.5f);
        Assert.Equal(new[] { 0.7 * h, 0.6 * h, -0.6 * h, 0.7 * h },
            new double[] { shadow.rotation.x, shadow.rotation.y, shadow.rotation.z, shadow.rotation.w }, (a, b) => Math.Abs(a - b) < 1e-4);
    }
}
