// The host's part: builds the game's scene, runs Unity's frame loop and takes the user's typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Printed for any command that fails, whether the verb is unknown, a word is missing or
    /// malformed, or a named object is not in the scene.
    /// </summary>
    const string Usage = "usage: hold|release|press KEY, mouse X Y, button N down|up, scroll D, frames N, slider NAME VALUE, "
        + "click exit|restart, land, gizmos, show";

    /// <summary>
    /// Keys set by "press". The "frames" loop releases them after each frame, so a pressed key is
    /// down for exactly one frame. With "frames 0" no frame runs and they stay held until the next
    /// frame that does run.
    /// </summary>
    static readonly List<KeyCode> pressed = new List<KeyCode>();

    public static void Main()
    {
        // Makes float.Parse read "7.6" and interpolated vectors print "0.71" with a dot whatever
        // the machine's locale, which the tests' expected strings depend on.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        bool quit = false;
        // Once Application.quitting is raised, the loop below stops before reading another line,
        // so commands typed after an exit are never run.
        Application.quitting += () => quit = true;
        Start();
        string line;
        // Ends either on quit or at end of input, when ReadLine returns null; end of input alone
        // prints nothing.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
        if (quit)
        {
            Console.WriteLine("The application quit.");
        }
    }

    public static void Start()
    {
        // LoadScene clears every object and calls the builder registered at that index, so calling
        // Start again gives a fresh scene, while Input's static state is kept.
        SceneManager.scenesInBuild = new Action[] { BuildScene };
        SceneManager.LoadScene(0);
    }

    // The game's scene, wired as its inspector would
    static void BuildScene()
    {
        // Ground and GroundCheck both sit at the origin, so a ground check centred on GroundCheck
        // finds Ground at distance 0 while Ground is active and neither is moved.
        GameObject ground = Spawn("Ground", 0f, 0f, 0f);
        ground.layer = 3;
        GameObject groundCheck = Spawn("GroundCheck", 0f, 0f, 0f);

        GameObject player = Spawn("Player", 0f, 1f, 0f);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.groundCheck = groundCheck.transform;
        // Layer 3 gives the mask 1 << 3 = 8, and CheckSphere keeps an object when mask & (1 << its
        // layer) is non-zero.
        movement.groundLayer = 1 << ground.layer;

        Spawn("Walker", 5f, 1f, 0f).AddComponent<movment>();

        GameObject mainCamera = Spawn("Main Camera", 0f, 5f, -10f);
        Camera camera = mainCamera.AddComponent<Camera>();
        CameraFollow follow = mainCamera.AddComponent<CameraFollow>();
        follow.target = player.transform;
        // FlyCamera shares the object with CameraFollow and is given a reference to it, plus its
        // private cameras array through Assign.
        FlyCamera fly = mainCamera.AddComponent<FlyCamera>();
        fly.cameraFollowScript = follow;
        Assign(fly, "cameras", new[] { camera });

        GameObject zoomCamera = Spawn("Zoom Camera", 0f, 20f, -20f);
        zoomCamera.AddComponent<Camera>();
        zoomCamera.AddComponent<CameraZoom>();

        GameObject cube = Spawn("Cube", 3f, 0.5f, 3f);
        // A starting spin of 5 about y. The stub Rigidbody never slows it, so any decay comes from
        // the physics script.
        cube.AddComponent<Rigidbody>().angularVelocity = new Vector3(0f, 5f, 0f);
        cube.AddComponent<physics>();

        // Each slider lives on its own named object, which is how the "slider NAME VALUE" command
        // finds it.
        Slider musicSlider = Spawn("MusicSlider", 0f, 0f, 0f).AddComponent<Slider>();
        Slider soundSlider = Spawn("SoundSlider", 0f, 0f, 0f).AddComponent<Slider>();
        Slider sensitivitySlider = Spawn("SensitivitySlider", 0f, 0f, 0f).AddComponent<Slider>();

        GameObject music = Spawn("Music", 0f, 0f, 0f);
        AudioSource musicSource = music.AddComponent<AudioSource>();
        // Starting volume 0.5, which the music slider is expected to show after the first frame.
        musicSource.volume = 0.5f;
        music.AddComponent<musiccontrol>().musicSource = musicSource;
        AudioSlider audioSlider = music.AddComponent<AudioSlider>();
        audioSlider.audioSource = musicSource;
        audioSlider.volumeSlider = musicSlider;

        GameObject sound = Spawn("Sound", 0f, 0f, 0f);
        soundslider soundSliderScript = sound.AddComponent<soundslider>();
        Assign(soundSliderScript, "audioSource", sound.AddComponent<AudioSource>());
        Assign(soundSliderScript, "volumeSlider", soundSlider);

        camerasense sense = Spawn("Settings", 0f, 0f, 0f).AddComponent<camerasense>();
        sense.sensitivitySlider = sensitivitySlider;
        sense.cameraFollow = follow;

        Spawn("ExitButton", 0f, 0f, 0f).AddComponent<exit>();
        Spawn("RestartButton", 0f, 0f, 0f).AddComponent<RestartScene>();
    }

    static GameObject Spawn(string name, float x, float y, float z)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    // Sets a [SerializeField] private field, as the inspector does
    static void Assign(object script, string field, object value)
    {
        // GetField finds only non-public instance fields declared on the script's own type. A
        // wrong or public name gives null, and SetValue then throws NullReferenceException, which
        // escapes Start because BuildScene does not run inside Command's try.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    public static void Command(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless. A blank line gives no words,
        // words[0] throws, and the usage is printed.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Any failure prints the usage except TargetInvocationException, which reflection throws
        // when a script method called by SendMessage or by a frame fails; those propagate, so a
        // script error is not taken for a typing mistake.
        try
        {
            Run(words);
        }
        catch (Exception e) when (!(e is TargetInvocationException))
        {
            Console.WriteLine(Usage);
        }
    }

    static void Run(string[] words)
    {
        // A case whose when guard fails falls to default, as with "button 0 left" or "click quit".
        // A guard that reads a missing word throws IndexOutOfRangeException, which Command also
        // turns into the usage.
        switch (words[0])
        {
            case "hold":
                // Enum.Parse is case-sensitive here, so key names must match KeyCode members
                // exactly, as in "Space" or "LeftShift".
                Input.SetKey(Enum.Parse<KeyCode>(words[1]), true);
                break;
            case "release":
                Input.SetKey(Enum.Parse<KeyCode>(words[1]), false);
                break;
            case "press":
                // Holds the key now and queues it for release after the next frame, so GetKeyDown
                // and GetKey both see it during that one frame.
                Input.SetKey(Enum.Parse<KeyCode>(words[1]), true);
                pressed.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "mouse":
                // Takes an absolute position, and Input adds the difference from the previous one
                // to the frame's delta. "mouse 50 0", a frame, then "mouse 150 0" gives Mouse X
                // 100 in the next frame.
                Input.MoveMouse(new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f));
                break;
            case "button" when words[2] == "down" || words[2] == "up":
                // The button index must be 0, 1 or 2, the size of Input's arrays; any other index
                // throws and prints the usage.
                Input.SetMouseButton(int.Parse(words[1]), words[2] == "down");
                break;
            case "scroll":
                Input.Scroll(float.Parse(words[1]));
                break;
            case "frames":
                // Runs N frames; N of zero or less runs none.
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    PlayerLoop.RunFrame();
                    // Releasing after every frame rather than after the whole run keeps a press to
                    // one frame, even in "frames 10".
                    pressed.ForEach(key => Input.SetKey(key, false));
                    pressed.Clear();
                }
                break;
            case "slider":
                // Find sees only active objects. The slider clamps and rounds the value and calls
                // its listeners only when the result differs from the current value.
                GameObject.Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2]);
                break;
            case "click" when words[1] == "exit":
                // SendMessage calls the named method on every script of the object and skips
                // scripts without it, so a misspelt name does nothing.
                GameObject.Find("ExitButton").SendMessage("OnExitButtonClick");
                break;
            case "click" when words[1] == "restart":
                GameObject.Find("RestartButton").SendMessage("ReloadCurrentScene");
                break;
            case "land":
                // Stands in for a landing by delivering an empty Collision to the player's
                // scripts, since no contact ever happens in the stub.
                GameObject.Find("Player").SendMessage("OnCollisionEnter", new Collision());
                break;
            case "gizmos":
                GameObject.Find("Player").SendMessage("OnDrawGizmos");
                break;
            case "show":
                Show();
                break;
            default:
                throw new FormatException();
        }
    }

    /// <summary>
    /// The player's grounded state is shown twice, from the script's field and from the Animator
    /// parameter, which reads false until a script sets it.
    /// </summary>
    static void Show()
    {
        GameObject player = GameObject.Find("Player");
        Animator animator = player.GetComponent<Animator>();
        Console.WriteLine($"Player: position {player.transform.position}, velocity {player.GetComponent<Rigidbody>().linearVelocity}, "
            + $"isGrounded {player.GetComponent<PlayerMovement>().isGrounded}, "
            + $"IsGrounded {animator.GetBool("IsGrounded")}, Jump {animator.GetBool("Jump")}");
        Console.WriteLine($"Walker: position {GameObject.Find("Walker").transform.position}");
        GameObject mainCamera = GameObject.Find("Main Camera");
        CameraFollow follow = mainCamera.GetComponent<CameraFollow>();
        Console.WriteLine($"Main Camera: position {mainCamera.transform.position}, rotation {mainCamera.transform.eulerAngles}, "
            + $"fieldOfView {mainCamera.GetComponent<Camera>().fieldOfView}, follow enabled {follow.enabled}, sensitivity {follow.sensitivity}");
        GameObject zoomCamera = GameObject.Find("Zoom Camera");
        Console.WriteLine($"Zoom Camera: position {zoomCamera.transform.position}, fieldOfView {zoomCamera.GetComponent<Camera>().fieldOfView}");
        Console.WriteLine($"Cube: angular velocity {GameObject.Find("Cube").GetComponent<Rigidbody>().angularVelocity}");
        AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
        Console.WriteLine($"Music: volume {music.volume}, pitch {music.pitch}, ignoreListenerPause {music.ignoreListenerPause}");
        Console.WriteLine($"Sound: volume {GameObject.Find("Sound").GetComponent<AudioSource>().volume}");
        Console.WriteLine($"Scene: build index {SceneManager.GetActiveScene().buildIndex}");
    }
}
