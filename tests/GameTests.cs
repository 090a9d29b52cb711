// Each job of the scripts, driven through example/'s scene as the user drives it.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in keeps its state in statics
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one. Input is static
    /// and outlives the scene, so keys and buttons are released and the mouse moved back to the
    /// origin before a fresh scene is built.
    /// </summary>
    public GameTests()
    {
        foreach (KeyCode key in Enum.GetValues<KeyCode>())
        {
            Input.SetKey(key, false);
        }
        Do("button 0 up", "button 1 up", "button 2 up", "mouse 0 0");
        Game.Start();
    }

    /// <summary>
    /// Commands go through Game.Command, so a malformed one prints the usage instead of failing the
    /// test.
    /// </summary>
    static void Do(params string[] commands)
    {
        Array.ForEach(commands, Game.Command);
    }

    static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static string Position(string name)
    {
        return GameObject.Find(name).transform.position.ToString();
    }

    /// <summary>
    /// Console output is redirected into a string for the call and is not switched back afterwards.
    /// </summary>
    static string Output(Action action)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        action();
        return output.ToString();
    }

    [Fact]
    public void PlayerWalksOppositeKeysCancelAndADiagonalIsNotFaster()
    {
        // W against S and A against D give both axes 0, so the player stays at its start, (0, 1,
        // 0).
        Do("hold W", "hold S", "hold A", "hold D", "frames 10");
        Assert.Equal("(0.00, 1.00, 0.00)", Position("Player"));
        Do("release S", "release A", "frames 10");
        // With W and D held the step is diagonal. Over ten frames it has length √(0.71² + 0.71²) ≈
        // 1, which is what "not faster" means here.
        Assert.Equal("(0.71, 1.00, 0.71)", Position("Player"));
    }

    [Fact]
    public void PlayerJumpsFromTheGroundAndNotAgainUntilItLands()
    {
        Rigidbody body = Get<Rigidbody>("Player");
        Animator animator = Get<Animator>("Player");
        // The player starts grounded, so one pressed frame of Space sets the upward velocity to 8
        // and raises Jump.
        Do("press Space", "frames 1");
        Assert.Equal(8f, body.linearVelocity.y);
        Assert.True(animator.GetBool("Jump"));
        Assert.True(animator.GetBool("IsGrounded"));
        // Zeroing the velocity shows that a second press is ignored even though GroundCheck still
        // overlaps Ground; only the simulated landing allows the next jump.
        body.linearVelocity = Vector3.zero;
        Do("press Space", "frames 1");
        Assert.Equal(0f, body.linearVelocity.y);
        Do("land", "press Space", "frames 1");
        Assert.Equal(8f, body.linearVelocity.y);
    }

    [Fact]
    public void PlayerInTheAirCannotJumpAndIsPulledDown()
    {
        // CheckSphere skips inactive objects, so with Ground off the player counts as airborne.
        GameObject.Find("Ground").SetActive(false);
        Rigidbody body = Get<Rigidbody>("Player");
        body.linearVelocity = new Vector3(0f, -1f, 0f);
        Do("press Space", "frames 1");
        Assert.False(Get<Animator>("Player").GetBool("IsGrounded"));
        // Falling scales gravity by 19 for the 0.02 s frame: -1 - 9.81 × 19 × 0.02 = -4.728,
        // compared to three decimals.
        Assert.Equal(-1f - 9.81f * 19f * 0.02f, body.linearVelocity.y, 3);

        // Rising without Jump held: the low-jump pull; with it held, none
        body.linearVelocity = new Vector3(0f, 1f, 0f);
        Do("frames 1");
        // 1 - 9.81 × 7 × 0.02 = -0.373.
        Assert.Equal(1f - 9.81f * 7f * 0.02f, body.linearVelocity.y, 3);
        body.linearVelocity = new Vector3(0f, 1f, 0f);
        Do("hold Space", "frames 1");
        // The stub Rigidbody adds no gravity of its own, so an unchanged 1 shows the script added
        // nothing.
        Assert.Equal(1f, body.linearVelocity.y);
    }

    [Fact]
    public void PlayerDrawsItsGroundCheckGizmo()
    {
        // The sphere is drawn at GroundCheck, still at the origin, with radius 0.2 in red.
        Assert.Contains("wire sphere at (0.00, 0.00, 0.00), radius 0.2, RGBA(1.000, 0.000, 0.000, 1.000)", Output(() => Do("gizmos")));
    }

    [Fact]
    public void WalkerMovesOnTheAxesAndStopsOnOppositeKeys()
    {
        Do("hold W", "hold A", "frames 10");
        // From (5, 1, 0), W and A for ten frames move the walker 0.71 to -x and +z. Once S is
        // added it stops even though A is still held, and likewise for A with D, so one cancelled
        // axis halts both.
        Assert.Equal("(4.29, 1.00, 0.71)", Position("Walker"));
        Do("hold S", "frames 10");
        Assert.Equal("(4.29, 1.00, 0.71)", Position("Walker"));
        Do("release S", "hold D", "frames 10");
        Assert.Equal("(4.29, 1.00, 0.71)", Position("Walker"));
    }

    [Fact]
    public void YSwitchesFreeModeThenFollowingAndARightDragCirclesTheTarget()
    {
        CameraFollow follow = Get<CameraFollow>("Main Camera");
        Do("press Y", "frames 1");
        Assert.False(follow.enabled);
        Do("press Y", "frames 1");
        Assert.True(follow.enabled);
        // Following again, the camera sits at (0, 6, -10), and its forward (0, -5, 10)/√125 ≈ (0,
        // -0.45, 0.89) points at the player at (0, 1, 0).
        Assert.Equal("(0.00, 6.00, -10.00)", Position("Main Camera"));
        Assert.Equal("(0.00, -0.45, 0.89)", follow.transform.forward.ToString());
        // Two frames of right drag, with mouse deltas of 50 and then 100, swing the camera 0.18
        // along x around the player.
        Do("mouse 50 0", "button 1 down", "frames 1", "mouse 150 0", "frames 1");
        Assert.Equal("(0.18, 6.00, -10.00)", Position("Main Camera"));
    }

    [Fact]
    public void SensitivitySliderSetsWholeNumbersFrom1To25()
    {
        CameraFollow follow = Get<CameraFollow>("Main Camera");
        // The first frame runs Start, which hooks the slider up. Then 7.6 rounds to 8, and values
        // outside 1..25 clamp.
        Do("frames 1", "slider SensitivitySlider 7.6");
        Assert.Equal(8f, follow.sensitivity);
        Do("slider SensitivitySlider 30");
        Assert.Equal(25f, follow.sensitivity);
        Do("slider SensitivitySlider 0");
        Assert.Equal(1f, follow.sensitivity);
    }

    [Fact]
    public void WheelZoomsBothCamerasAndMovesTheZoomCameraWithinItsBounds()
    {
        // A CameraZoom without a Camera must log its error and stay put rather than throw.
        GameObject noCamera = new GameObject("No Camera");
        noCamera.AddComponent<CameraZoom>();
        Camera zoom = Get<Camera>("Zoom Camera");
        Assert.Contains("CameraZoom script must be attached to a Camera.", Output(() => Do("scroll 1", "frames 1")));
        Assert.Equal("(0.00, 0.00, 0.00)", Position("No Camera"));
        // One notch up zooms by 10: the field of view goes 60 → 50 on both cameras and the zoom
        // camera's z goes -20 → -10.
        Assert.Equal(50f, zoom.fieldOfView);
        Assert.Equal("(0.00, 20.00, -10.00)", Position("Zoom Camera"));
        Assert.Equal(50f, Get<Camera>("Main Camera").fieldOfView);

        // At 10 per notch, -20 would give a field of view of 250 and a z of -210, so the expected
        // 60 and -100 show both are clamped.
        Do("scroll -20", "frames 1");
        Assert.Equal(60f, zoom.fieldOfView);
        Assert.Equal("(0.00, 20.00, -100.00)", Position("Zoom Camera"));
        zoom.orthographic = true;
        Do("scroll -1", "frames 1");
        // In orthographic mode the wheel changes orthographicSize instead: 5 + 10 = 15 for one
        // notch down.
        Assert.Equal(15f, zoom.orthographicSize);
    }

    [Fact]
    public void FlyCameraMovesFasterWithShiftAndAlongItsOwnAxesWithSpace()
    {
        Do("hold W", "frames 1");
        // The distance covered in one frame of plain W, measured from the starting z of -10.
        float walked = GameObject.Find("Main Camera").transform.position.z + 10f;
        // Game.Start rebuilds the scene but leaves Input alone, so W stays held for the later
        // parts.
        Game.Start();
        Do("hold LeftShift", "frames 1");
        Assert.True(GameObject.Find("Main Camera").transform.position.z + 10f > 2f * walked);
        Game.Start();
        // With a yaw of 90 the camera's own forward is world +x, so with Space held the 2.00 step
        // from W lands on x instead of z.
        GameObject.Find("Main Camera").transform.eulerAngles = new Vector3(0f, 90f, 0f);
        Do("release LeftShift", "hold Space", "frames 1");
        Assert.Equal("(2.00, 5.00, -10.00)", Position("Main Camera"));
    }

    [Fact]
    public void FlyCameraLeftDragRaisesWithinItsHeightsAndTurnsOutsideFreeMode()
    {
        Transform camera = GameObject.Find("Main Camera").transform;
        // A first frame runs Start. Then a left drag of (40, 10) raises the camera by 20, from y 5
        // to 25, adds 2 degrees of yaw and -0.5 of pitch, which eulerAngles wraps to 359.5.
        Do("frames 1", "button 0 down", "mouse 40 10", "frames 1");
        Assert.Equal("(0.00, 25.00, -10.00)", camera.position.ToString());
        Assert.Equal("(359.50, 2.00, 0.00)", camera.eulerAngles.ToString());
        Do("mouse 40 1000", "frames 1");
        // A further y delta of 990 would go far past 100, where the height is clamped.
        Assert.Equal(100f, camera.position.y);

        Do("button 0 up", "press Y", "frames 1");
        Assert.False(Get<CameraFollow>("Main Camera").enabled);
        string angles = camera.eulerAngles.ToString();
        // With follow off, a right drag must leave the rotation unchanged.
        Do("button 1 down", "mouse 0 0", "frames 1");
        Assert.Equal(angles, camera.eulerAngles.ToString());
    }

    [Fact]
    public void VolumeSlidersStartAtTheSourcesAndSetTheirVolume()
    {
        // One frame lets the scripts' Start copy each source's volume into its slider.
        Do("frames 1");
        Assert.Equal(0.5f, Get<Slider>("MusicSlider").value);
        Assert.Equal(1f, Get<Slider>("SoundSlider").value);
        Do("slider MusicSlider 0.8", "slider SoundSlider 0.3");
        Assert.Equal(0.8f, Get<AudioSource>("Music").volume);
        Assert.Equal(0.3f, Get<AudioSource>("Sound").volume);
    }

    [Fact]
    public void MusicPitchGoesBackTo1AndPlaysThroughAListenerPause()
    {
        AudioSource music = Get<AudioSource>("Music");
        Do("frames 1");
        // A pitch set between frames must be back to 1 after the next frame.
        music.pitch = 2f;
        Do("frames 1");
        Assert.Equal(1f, music.pitch);
        Assert.True(music.ignoreListenerPause);
    }

    [Fact]
    public void CubeSpinDiesDown()
    {
        Do("frames 10");
        // Starting from 5, the spin must have dropped to between 1.5 and 2.5 after ten frames.
        Assert.InRange(Get<Rigidbody>("Cube").angularVelocity.y, 1.5f, 2.5f);
    }

    [Fact]
    public void ExitButtonQuitsTheApplication()
    {
        // Main reads "click exit", quits, and must stop before "show", so no "Player:" line
        // appears.
        Console.SetIn(new StringReader("click exit\nshow\n"));
        string output = Output(Game.Main);
        Assert.Contains("The application quit.", output);
        Assert.DoesNotContain("Player:", output);
    }

    [Fact]
    public void RestartButtonReloadsTheScene()
    {
        // After walking, the restart rebuilds build index 0, which puts the player back at its
        // start.
        Do("hold W", "frames 10", "click restart");
        Assert.Equal("(0.00, 1.00, 0.00)", Position("Player"));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
