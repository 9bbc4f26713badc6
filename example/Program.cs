// The start: does the host's part. It builds the menu and game scenes in code, as their scene files would,
// then plays one frame of 1/60 s for each line on standard input and prints the state after it.
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Registers the two scene builders, loads the menu and turns each input line into a batch of
// frames. Each word sets a held key or a mouse axis, clicks a button, moves a slider, or sets the
// repeat count; then the frames run and one state line is printed. Input.held and Input.axes are
// refilled for every line, and the scene code reads them through Input during those frames. Clicks
// and slider moves act at once, before any frame of the line runs. The invariant culture makes
// float.TryParse and the printed numbers use a dot on any machine locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
SceneManager.AddScene("menu", Menu);
SceneManager.AddScene("game", Game);
Console.WriteLine("persistentDataPath: " + Application.persistentDataPath);
SceneManager.LoadScene("menu");
// A frame of zero seconds runs Start and Update with a deltaTime of 0 and ends with
// SceneManager.LoadPending, so the menu is started before the first line is read, without moving
// any clock.
Engine.Frame(0);
// The loop ends at end of input, or once Application.Quit has set isQuitting.
for (string line; !Application.isQuitting && (line = Console.ReadLine()) != null;)
{
    int times = 1;
    // Keys and axes last only for the frames of this line. Input.wasHeld is kept, so a key named
    // on two lines in a row stays held through both without a second GetKeyDown.
    Input.held.Clear();
    Input.axes.Clear();
    foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        string[] parts = word.Split(':', '=');
        // The number is the last part after ':' or '='. For example, "slide:Volume=0.5" splits
        // into slide, Volume, 0.5 and gives 0.5, and "MouseX:3" gives 3. A word with no number, or
        // one that fails to parse, such as "click:Play", gives 0.
        float number = parts.Length > 1 && float.TryParse(parts[^1], out float value) ? value : 0;
        switch (parts[0])
        {
            case "MouseX": Input.axes["Mouse X"] = number; break;
            case "MouseY": Input.axes["Mouse Y"] = number; break;
            case "Scroll": Input.axes["Mouse ScrollWheel"] = number; break;
            // A name with no Button fails the guard and falls to default, which reports the word
            // as unknown. The listeners run at once, between frames.
            case "click" when Find(parts[1])?.GetComponent<Button>() is Button button: button.onClick.Invoke(); break;
            case "slide" when Find(parts[1])?.GetComponent<Slider>() is Slider slider: slider.value = number; break;
            default:
                // For example, "*30" runs 30 frames, half a second, with the same keys held;
                // GetKeyDown is true only on the first of them.
                if (word.StartsWith('*') && int.TryParse(word[1..], out int count)) times = count;
                else if (Enum.TryParse(word, out KeyCode key)) Input.held.Add(key);
                else Console.WriteLine("Unknown word: " + word);
                break;
        }
    }
    // A frame that calls Application.Quit stops the batch early.
    for (int i = 0; i < times && !Application.isQuitting; i++)
    {
        Engine.Frame(1 / 60f);
    }
    PrintState();
}
Engine.Quit();

// This also matches inactive objects, unlike FindGameObjectWithTag, so a hidden Pause panel is
// still found.
static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

static void PrintState()
{
    GameObject player = GameObject.FindGameObjectWithTag("Player"), panel = Find("Pause");
    Camera camera = Camera.main;
    AudioSource music = Find("Music").GetComponent<AudioSource>();
    string state = "scene=" + SceneManager.GetActiveScene().name;
    if (player != null)
    {
        state += $" player={player.transform.position} vy={player.GetComponent<Rigidbody>().linearVelocity.y:F2} grounded={player.GetComponent<PlayerMovement>().isGrounded}";
    }
    if (camera != null) state += $" camera={camera.transform.position} fov={camera.fieldOfView:F1}";
    state += $" timeScale={Time.timeScale} cursor={Cursor.lockState} visible={Cursor.visible}";
    if (panel != null) state += " panel=" + panel.activeSelf;
    // These values appear only while an object named Sensitivity exists, and only Menu creates
    // one.
    if (Find("Sensitivity") != null) state += $" volume={Find("Volume").GetComponent<Slider>().value} sensitivity={Find("Sensitivity").GetComponent<Slider>().value}";
    state += $" music={music.volume:F2} mute={music.mute} playing=";
    // Lists, comma-separated, the name of each object whose AudioSource is playing at this moment.
    Console.WriteLine(state + string.Join(",", Engine.objects.Where(o => o.GetComponent<AudioSource>()?.isPlaying == true).Select(o => o.name)));
}

// A source with a blank placeholder clip of one second
static AudioSource Source(string name)
{
    AudioSource source = new GameObject(name).AddComponent<AudioSource>();
    source.clip = new AudioClip { name = name, length = 1 };
    return source;
}

static Slider Slider(string name) => new GameObject(name).AddComponent<Slider>();

static AudioSource Music()
{
    AudioSource music = Source("Music");
    music.playOnAwake = music.loop = true;
    music.gameObject.AddComponent<musiccontrol>().musicSource = music;
    music.gameObject.AddComponent<MuteAudioOnLoad>().audioSourceToMute = music;
    return music;
}

static void Menu()
{
    GameObject play = new GameObject("Play");
    play.AddComponent<Button>().onClick.AddListener(play.AddComponent<sceneswitch>().Swtich);
    GameObject exitButton = new GameObject("Exit");
    exitButton.AddComponent<Button>().onClick.AddListener(exitButton.AddComponent<exit>().OnExitButtonClick);

    // The sliders are set before playerpref's Awake, as a scene file sets them
    GameObject settings = new GameObject("Settings");
    // While the object is inactive, AddComponent defers Awake and OnEnable; SetActive(true) runs
    // them once both sliders are in place.
    settings.SetActive(false);
    playerpref preferences = settings.AddComponent<playerpref>();
    preferences.volumeSlider = Slider("Volume");
    preferences.sensitivitySlider = Slider("Sensitivity");
    settings.SetActive(true);

    AudioSource music = Music();
    soundslider volume = music.gameObject.AddComponent<soundslider>();
    // These two fields are private, so they are set by reflection. The object is already active,
    // so soundslider's Awake and OnEnable have run before this, and it has the fields only from
    // its Start on.
    typeof(soundslider).GetField("audioSource", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(volume, music);
    typeof(soundslider).GetField("volumeSlider", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(volume, Slider("MusicVolume"));
    new GameObject("gameload").AddComponent<gameload>();
}

static void Game()
{
    // Layer 8 gives the mask 1 << 8 = 256 below. A centre y of -0.5 with a height of 1 puts the
    // box top at y = 0, over x and z from -10 to 10.
    GameObject ground = new GameObject("Ground") { layer = 8 };
    ground.AddComponent<BoxCollider>();
    ground.transform.position = new Vector3(0, -0.5f, 0);
    ground.transform.localScale = new Vector3(20, 1, 20);

    GameObject player = new GameObject("Player") { tag = "Player" };
    player.AddComponent<Rigidbody>();
    player.AddComponent<Animator>();
    // PlayerMovement wakes as soon as it is added, so groundCheck and groundLayer are set after
    // its Awake but before its first Start.
    PlayerMovement movement = player.AddComponent<PlayerMovement>();
    movement.groundCheck = new GameObject("GroundCheck").transform;
    // With localPosition left at zero, the ground check sits at the player's position and moves
    // with it.
    movement.groundCheck.parent = player.transform;
    movement.groundLayer = 1 << ground.layer;
    player.AddComponent<physics>();
    // The Ambient source is a separate object, not a component of the player.
    player.AddComponent<PlayAudioOnYPosition>().audioSource = Source("Ambient");
    player.AddComponent<dead>();
    GameObject spawnPoint = new GameObject("SpawnPoint");

    GameObject cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
    cameraObject.AddComponent<Camera>();
    CameraController controller = cameraObject.AddComponent<CameraController>();
    controller.target = player.transform;
    controller.cameraSpeedSlider = Slider("CameraSpeed");
    cameraObject.AddComponent<CameraZoom>();

    GameObject manager = new GameObject("GameManager");
    // The Pause panel is created active and is shared by PauseMenu and ResumeButton.
    GameObject panel = new GameObject("Pause");
    manager.AddComponent<CursorManager>();
    manager.AddComponent<PauseMenu>().pausePanel = panel;
    GameRestart restart = manager.AddComponent<GameRestart>();
    FallRespawnManager respawn = manager.AddComponent<FallRespawnManager>();
    respawn.playerCharacter = player;
    respawn.spawnPoint = spawnPoint.transform;
    respawn.fallThreshold = -50; // below the speed at which a jump lands
    respawn.fallAudioSource = Source("Fall");
    respawn.respawnAudioSource = Source("Respawn");

    GameObject resume = new GameObject("Resume");
    ResumeButton resumeButton = resume.AddComponent<ResumeButton>();
    resumeButton.uiPanel = panel;
    resume.AddComponent<Button>().onClick.AddListener(resumeButton.ResumeGame);
    new GameObject("Restart").AddComponent<Button>().onClick.AddListener(restart.RestartGame);

    // This Music object repeats the menu's, but here the volume slider goes through AudioSlider,
    // whose fields are public and set directly.
    AudioSource music = Music();
    respawn.audioSourceToMute = music;
    AudioSlider volume = music.gameObject.AddComponent<AudioSlider>();
    volume.audioSource = music;
    volume.volumeSlider = Slider("MusicVolume");
}
