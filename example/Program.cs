// The start: does Unity's part for the game's scripts. Builds the scenes that the scripts look up,
// runs the stand-in's player loop from the splash scene and reads commands from standard input,
// one a line (see README.md). Options: --web (a web player), --editor (the Unity editor).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Start resets the engine's shared static state, so it can be called again before each run; after
/// that, Command drives the game one command at a time, and every frame comes from a command.
/// </summary>
public static class Program
{
    /// <summary>
    /// Reads until end of input. No frames run between commands, so simulated time stands still
    /// while waiting for the next line.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args);
        string line;
        while ((line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Start(params string[] args)
    {
        // Removes every object, coroutine and pending load and sets the clock to 0, then empties
        // the prefs, so a second Start begins from nothing.
        PlayerLoop.Clear();
        PlayerPrefs.DeleteAll();
        // The default screen is portrait, 480 by 800. The resize command changes it later.
        Screen.width = 480;
        Screen.height = 800;
        Application.isWebPlayer = args.Contains("--web");
        Application.isEditor = args.Contains("--editor");
        // This is set before the first Build, so a load requested by a script comes back here at
        // the end of a frame.
        PlayerLoop.sceneBuilder = Build;
        // Awake runs as each component is added. Start and Update wait for the first frame, which
        // the first command runs.
        Build("splash");
    }

    /// <summary>Carries out one command; each runs at least one frame. A wrong one is said so and skipped.</summary>
    public static void Command(string line)
    {
        // Runs of spaces count as one separator. A blank line does nothing and runs no frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Any failure is printed and the rest of the command is skipped, including its closing
        // frame. This covers a missing word (index out of range), a bad number, or an object that
        // can't be found.
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Runs frames until the elapsed time is within half a step of the request, so
                    // the count rounds to the nearest frame and is at least one. For example,
                    // "wait 0.6" runs while t < 0.6 − 1/60, so t = 0 to 17/30 gives 18 frames.
                    // "wait 0" runs one frame.
                    for (float t = 0; t == 0 || t < Number(words[1]) - PlayerLoop.step / 2; t += PlayerLoop.step)
                        PlayerLoop.Frame();
                    // Returns rather than breaks, so no extra frame runs after the counted ones.
                    return;
                case "tap":
                case "drag":
                    // Converts the object's world position through the main camera. This needs an
                    // active camera; without one, the null camera throws and the command is
                    // reported.
                    Vector3 at = Camera.main.WorldToScreenPoint(Find(words[1]).transform.position);
                    // The press is seen in the frame run next. The release is seen in the closing
                    // frame at the end of the command. A drag moves the release point up by the
                    // given number of screen pixels.
                    Input.Press(at);
                    PlayerLoop.Frame();
                    Input.Release(new Vector3(at.x, at.y + (words[0] == "drag" ? Number(words[2]) : 0), at.z));
                    break;
                case "send":
                    // All words after the method name are joined into one string argument. With no
                    // such words, null is sent.
                    Find(words[1]).SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                    break;
                case "exit":
                    // Acts as if the second object left the first: the first object receives the
                    // second object's Collider.
                    Find(words[1]).SendMessage("OnTriggerExit", Find(words[2]).GetComponent<Collider>());
                    break;
                case "ad":
                    Advertisement.End(words[1] == "finished" ? ShowResult.Finished
                        : words[1] == "skipped" ? ShowResult.Skipped : throw new ArgumentException("finished or skipped"));
                    break;
                case "resize":
                    // The cast drops any fraction, so "resize 600.9 800" gives 600.
                    Screen.width = (int)Number(words[1]);
                    Screen.height = (int)Number(words[2]);
                    break;
                case "load":
                    // Only records the scene name. The switch happens at the end of the closing
                    // frame.
                    Application.LoadLevel(words[1]);
                    break;
                case "show":
                    // A name may contain spaces. With no name, every root object is printed, and
                    // inactive ones are skipped inside Show.
                    foreach (GameObject go in words.Length > 1 ? new[] { Find(string.Join(" ", words.Skip(1))) } : PlayerLoop.objects.Where(go => go.transform.parent == null).ToArray())
                        Show(go.transform, "");
                    break;
                case "prefs":
                    foreach (var pref in PlayerPrefs.values)
                        Console.WriteLine(pref.Key + " = " + pref.Value);
                    break;
                default:
                    throw new ArgumentException("no such command");
            }
            // Every command except wait ends with one frame, so the scripts react before the next
            // command.
            PlayerLoop.Frame();
        }
        catch (Exception e)
        {
            Console.WriteLine("? " + line + ": " + e.Message);
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// GameObject.Find gives null for a missing or inactive object. That null becomes an error that
    /// Command reports.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    /// <summary>
    /// Prints one line per active object, including only the parts for components it has, then
    /// prints its children indented by two more spaces. Skipping on activeSelf also hides the whole
    /// subtree.
    /// </summary>
    static void Show(Transform t, string indent)
    {
        if (!t.gameObject.activeSelf) return;
        Renderer renderer = t.GetComponent<Renderer>();
        Texture texture = renderer?.material.mainTexture;
        Collider collider = t.GetComponent<Collider>();
        Camera camera = t.GetComponent<Camera>();
        Console.WriteLine(indent + t.name
            + (renderer == null ? "" : " renderer " + (renderer.enabled ? "on" : "off") + " order " + renderer.sortingOrder)
            + (texture == null ? "" : " texture " + texture.name + " " + texture.width + "x" + texture.height)
            + (collider == null ? "" : " collider " + (collider.enabled ? "on" : "off"))
            + (camera == null ? "" : " camera size " + camera.orthographicSize.ToString(CultureInfo.InvariantCulture))
            + " position " + t.position + " scale " + t.localScale);
        foreach (Transform child in t)
            Show(child, indent + "  ");
    }

    /// <summary>Builds a scene with the objects that the scripts look up.</summary>
    static void Build(string scene)
    {
        // An unknown name throws. When it comes from a load at the end of a frame, the old roots
        // have already been removed by then.
        switch (scene)
        {
            case "splash":
                Add("Splash", null, 0, 0, 1).AddComponent<splashScreen>();
                Add("Resize", null, 0, 0, 1).AddComponent<Resize>();
                Sprite("AndroidSlika", null, 0, 0, 1).AddComponent<PostaviIzGalerije>();
                break;
            case "GalleryPage":
                GalleryPage();
                break;
            case "GamePage":
                MainCamera();
                Puzzle puzzle = Add("empty_LevelControl", null, 0, 0, 1).AddComponent<Puzzle>();
                // The puzzle scale is 0.5, which a piece takes when it leaves the zone.
                puzzle.Sx = puzzle.Sy = 0.5f;
                GameObject zone = Add("Zona", null, 0, 0, 4);
                zone.AddComponent<Collider>();
                zone.AddComponent<PovecajKomponentu>();
                for (int i = 1; i <= 4; i++)
                {
                    // Pieces sit at y = −1 at x = −2.9, −1.4, 0.1 and 1.6, for i = 1 to 4.
                    GameObject piece = Sprite("komad" + i, null, -2.9f + 1.5f * (i - 1), -1, 1.5f);
                    piece.AddComponent<Collider>();
                    piece.AddComponent<Rigidbody>();
                }
                break;
            default:
                throw new ArgumentException("no scene " + scene);
        }
    }

    static void GalleryPage()
    {
        // The camera comes first, because GalleryScene is added to it and scripts reach that
        // component through "Main Camera".
        GameObject camera = MainCamera();
        Add("_init", null, 0, 0, 1).AddComponent<AD_tools>();
        GameObject settings = Add("SetSettings", null, 0, 0, 1);
        settings.AddComponent<AudioSource>();
        PodesiScenu podesi = settings.AddComponent<PodesiScenu>();
        // Zvuk plays through the AudioSource on its own object, so both are on "SetSettings".
        podesi.audioSrc = settings.AddComponent<Zvuk>();
        podesi.mEffect = new AudioClip { name = "click" };
        podesi.width = 6;

        // 48 pictures in 6 columns under the menu buttons; 7-12, 19-24 and 31-35 are locked.
        GameObject down = Add("down", null, 0, 0, 1);
        down.AddComponent<Provera>();
        GalleryScene gallery = camera.AddComponent<GalleryScene>();
        for (int i = 1; i <= 48; i++)
        {
            // Column is (i−1) % 6 and row is (i−1) / 6, using integer division. For example, i = 8
            // gives column 1, row 1, so x = −1.5 and y = 2.5. i = 48 gives x = 2.5 and y = −3.5.
            float x = -2.5f + (i - 1) % 6, y = 3.5f - (i - 1) / 6;
            GameObject slika = Sprite("slika" + i, down.transform, x, y, 0.8f);
            slika.AddComponent<Collider>();
            // The parent is set before the position, and positions are world positions, so each
            // overlay sits exactly on its picture.
            Sprite("Presao", slika.transform, x, y, 0.3f);
            // These ranges lock 17 pictures: 6 + 6 + 5.
            if (i >= 7 && i <= 12 || i >= 19 && i <= 24 || i >= 31 && i <= 35)
            {
                Sprite("Kupi", slika.transform, x, y, 0.8f);
                gallery.zakljucaneSlike.Add(slika);
            }
        }
        for (int page = 1; page <= 2; page++)
        {
            GameObject layers = Add("down" + page, null, 0, 0, 1);
            Sprite("slikaA", layers.transform, 0, 0, 6);
            Sprite("Kupi", Sprite("slikaB", layers.transform, 0, 0, 6).transform, 0, 0, 6);
        }
        string[] buttons = { "settingsButton", "More", "Pro", "LoadButton", "DugmeZaIzlaz" };
        // The five buttons sit at x = −2.4, −1.2, 0, 1.2 and 2.4 along y = 4.5.
        for (int i = 0; i < buttons.Length; i++)
            Sprite(buttons[i], null, -2.4f + 1.2f * i, 4.5f, 0.8f).AddComponent<Collider>();
        Sprite("Maska2", null, 0, 0, 10);

        GameObject options = Add("StartOptions", null, 0, 0, 1);
        Sprite("PrevewSlike", options.transform, 0, 1, 4);
        GameObject levels = Add("GalleryLevels", options.transform, 0, -2, 1);
        for (int n = 1; n <= 3; n++)
            Sprite("Izabran", Sprite("level" + n, levels.transform, n - 2, -2, 0.8f).transform, n - 2, -2, 0.3f);
        // Deactivated after it is built, so GameObject.Find misses these objects until a script
        // shows them. Transform.FindChild still reaches them.
        options.SetActive(false);

        GameObject background = Sprite("Pozadina", null, 0, 0, 1);
        // Sprite bounds of 6 by 10 world units, for resizeNew to measure.
        background.GetComponent<SpriteRenderer>().sprite = new Sprite { bounds = new Bounds { size = new Vector3(6, 10, 0) } };
        background.AddComponent<resizeNew>();
        GameObject banner = Sprite("Baner", null, 0, -4.5f, 1);
        banner.AddComponent<ReklameRade>().displayWarningText = true;
        banner.AddComponent<VideoReklame>();

        gallery.startOptions = options;
        gallery.playDugme = Sprite("PlayDugme", options.transform, 0, -3.5f, 1);
        // Must come after the buttons are created, because Find only sees objects that exist and
        // are active.
        gallery.ProButton = GameObject.Find("Pro");
        gallery.broj = 1;
        gallery.backChange = 2;
    }

    static GameObject MainCamera()
    {
        // Scripts find the camera by this exact name. A z of −10 keeps it in front of the z = 0
        // sprites.
        GameObject camera = Add("Main Camera", null, 0, 0, 1);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        return camera;
    }

    static GameObject Sprite(string name, Transform parent, float x, float y, float size)
    {
        GameObject go = Add(name, parent, x, y, size);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>
    /// The parent is set before the position, and the position is given in world space. The scale
    /// (size, size, 1) is also the box that Physics.Raycast tests.
    /// </summary>
    static GameObject Add(string name, Transform parent, float x, float y, float size)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0);
        go.transform.localScale = new Vector3(size, size, 1);
        return go;
    }
}
