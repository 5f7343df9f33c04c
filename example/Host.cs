// The example host plays the engine's part: it builds the objects the scripts look up, runs a frame
// for every line typed and passes clicks to the scripts. See the README for the lines it reads.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Each frame is a tenth of a second of play.</summary>
    public const float FrameTime = 0.1f;

    public static void Main()
    {
        // Prefs are loaded before Build so every script's Awake and OnEnable, which run inside
        // Build, already see the stored values. This path also becomes the file that
        // PlayerPrefs.Save writes to. If the file is missing, play starts with no prefs, and the
        // first Save creates the file.
        PlayerPrefs.Load("playerprefs.txt");
        Build();
        Console.WriteLine("Ready. Type '<object path> <method> [<object path>]', 'drag <pixels>' or 'show'.");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Words are split on spaces, so each path and each argument must be a single word.
            // Runs of spaces give no empty words.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "drag")
                Drag(float.Parse(words[1]));
            else if (words.Length == 1 && words[0] == "show")
                foreach (var root in Engine.Roots)
                    Show(root, "");
            else if (words.Length >= 2)
                Click(words[0], words[1], words.Skip(2).ToArray());
            // A frame follows every line, even one that matches no command, so Update-driven state
            // such as the lives labels and queued store answers catches up. "show" prints the
            // scene as it was before this frame.
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>The scene, then its first frame.</summary>
    public static void Build()
    {
        // Each entry is "sku price". The sku gets the package name as a prefix, and the price is
        // kept as written, so "sweetpack 9,99€" gives products[PackageName + ".sweetpack"] =
        // "9,99€". The table is filled before any script exists, so an early inventory query
        // already finds it.
        var prices = new[] { "starterpack1 0,99€", "deliciouspack 4,99€", "sweetpack 9,99€", "tastypack 19,99€", "exquisitepack 49,99€", "specialoffer1 1,99€" };
        foreach (var product in prices.Select(p => p.Split(' ')))
            GoogleIAB.products[AppConfig.PackageName + "." + product[0]] = product[1];

        // A root is active when made, so each script's Awake and OnEnable run inside Make. An
        // Awake therefore sees only objects made above it. Start waits for the frame at the end of
        // Build, when the whole scene exists.
        Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        Make("Music", null, typeof(AudioSource));
        Make("SoundBase", null, typeof(AudioSource), typeof(SoundBase)).GetComponent<SoundBase>().click = new AudioClip { name = "click" };
        Make("GoogleIABManager", null, typeof(GoogleIABManager));
        Make("LevelManager", null, typeof(LevelManager));
        Make("InitScript", null, typeof(InitScript));
        Make("AnalyticsManager", null, typeof(AnalyticsManager));
        Make("IAPManager", null, typeof(IAPManager));
        Make("LevelsMap", null, typeof(LevelsMap));
        Make("Utils", null, typeof(Utils));

        var canvas = Make("CanvasGlobal", null);
        var loading = Make("Loading", canvas);
        loading.tag = "Loading";
        // Loading is made, tagged and then disabled. While inactive, it can't be found by tag or
        // by GameObject.Find, only by Lookup.
        loading.SetActive(false);
        var shop = Make("GemsShop", canvas);
        shop.SetActive(false);
        // The component is added after the shop is disabled, so its Awake and OnEnable wait until
        // the shop is first activated.
        shop.AddComponent<GemsShop>();
        var result = Make("MenuRewardedVideoResult", canvas);
        var images = Make("Image", result);
        // One inactive image per boost, named as the BoostType values in LevelManager's reward
        // list.
        foreach (var boost in new[] { "ExtraTime", "Stripes", "Bomb", "Colorful_bomb", "Hand", "Packages" })
            Make(boost, images).SetActive(false);
        // The result panel is disabled after its children are made. The children keep activeSelf
        // false, so showing the panel doesn't show them.
        result.SetActive(false);
        foreach (var button in new[] { "MoreLives", "Gift", "MenuPlay" })
            Make(button, canvas, typeof(VideoAdsManager));
        Make("Lives", canvas, typeof(Text), typeof(LIFESAddCounter));
        Make("LivesCopy", canvas, typeof(Text), typeof(ReadCounter));
        var offer = Make("SpecialOffer", canvas);
        // The innermost Make runs first, so SpecialOffer/Image/Buy/Price exists with its Text
        // before SpecialOfferManager is added and wakes.
        Make("Price", Make("Buy", Make("Image", offer)), typeof(Text));
        offer.AddComponent<SpecialOfferManager>();

        // Arguments are evaluated first, so Level is made, then Canvas, BottomPanel and Panel,
        // each parent before its child.
        var panel = Make("Panel", Make("BottomPanel", Make("Canvas", Make("Level", null))));
        var wheel = Make("SettingsWheel", panel);
        // The wheel is disabled before its SettingsManager is added, so that instance wakes only
        // when the wheel is first shown. The Settings object below carries a second
        // SettingsManager that is awake from the start.
        wheel.SetActive(false);
        Make("SoundOff", Make("Sound", wheel));
        Make("MusicOff", Make("Music", wheel));
        wheel.AddComponent<SettingsManager>();
        Make("Confirmation", panel).SetActive(false);
        Make("Settings", panel, typeof(SettingsManager));
        Make("SettingsLabel", panel, typeof(HideElement));

        Make("Rotater", null, typeof(Rotater)).GetComponent<Rotater>().RotationPerSecond = new Vector3(0, 90, 0);
        Make("Cannon", null, typeof(testScript), typeof(Rigidbody)).GetComponent<testScript>().force = 100;
        Make("Particles", null, typeof(ParticleSystem), typeof(ShowParticles));

        // This first frame runs Start on every script under an active object, then Update. Scripts
        // under inactive objects start on the first frame after they are activated.
        Engine.Frame(FrameTime);
    }

    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        var made = new GameObject(name);
        // A null parent makes a root. The parent is set before components are added, so
        // activeInHierarchy already counts the parent when they wake.
        made.transform.parent = parent?.transform;
        foreach (var type in components)
            made.AddComponent(type);
        return made;
    }

    /// <summary>An object by its full path, active or not.</summary>
    public static GameObject Lookup(string path)
    {
        // The path is split only at the first '/'. For example, "CanvasGlobal/SpecialOffer/Image"
        // gives root "CanvasGlobal" and the rest "SpecialOffer/Image", which Transform.Find walks
        // one name at a time. Inactive objects are found too. Of roots that share a name, the
        // first is taken.
        var names = path.Split('/', 2);
        var root = Engine.Roots.FirstOrDefault(g => g.name == names[0]);
        return names.Length == 1 || root == null ? root : root.transform.Find(names[1])?.gameObject;
    }

    /// <summary>What a Button's OnClick does: calls the public method on the object's component.</summary>
    public static void Click(string path, string method, params string[] arguments)
    {
        var target = Lookup(path);
        // The first script on the object whose type has a public method of that name, static or
        // instance, is the one that gets called.
        var call = target?.GetComponents<MonoBehaviour>().Select(c => (component: c, info: c.GetType().GetMethod(method))).FirstOrDefault(m => m.info != null);
        // call is null when the object is missing. Its info is null when no script has the method.
        if (call?.info == null)
        {
            Console.WriteLine("No " + method + " on " + path);
            return;
        }
        try
        {
            // Parameters are filled by position: GameObject ones are looked up by path, the rest
            // get the word as a string. Select is lazy, so a missing argument or a type mismatch
            // fails inside ToArray or Invoke, within this try.
            var values = call.Value.info.GetParameters().Select((p, i) => p.ParameterType == typeof(GameObject) ? Lookup(arguments[i]) : (object)arguments[i]);
            call.Value.info.Invoke(call.Value.component, values.ToArray());
        }
        catch (Exception e)
        {
            // Invoke wraps a thrown exception in TargetInvocationException, so the inner message
            // is the one that explains the failure.
            Console.WriteLine((e.InnerException ?? e).Message);
        }
    }

    /// <summary>Holds the mouse, moves it up by pixels, lets go: a frame at each step.</summary>
    public static void Drag(float pixels)
    {
        // The first frame records the press at y 0 and the second sees y = pixels. LevelsMap then
        // moves the camera by minus that amount, so drag 30 gives camera y -30. The release takes
        // effect on the next frame the caller runs.
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(0, 0, 0);
        Engine.Frame(FrameTime);
        Input.mousePosition = new Vector3(0, pixels, 0);
        Engine.Frame(FrameTime);
        Input.mouseHeld = false;
    }

    static void Show(GameObject shown, string indent)
    {
        // An inactive object is left out together with its whole subtree.
        if (!shown.activeSelf)
            return;
        var text = shown.GetComponent<Text>();
        var line = indent + shown.name + (text != null ? " \"" + text.text + "\"" : "");
        // Comparing the printed form leaves out any position that prints as zero at two decimals.
        if (shown.transform.position.ToString() != "(0, 0, 0)")
            line += " position " + shown.transform.position;
        if (shown.transform.eulerAngles.ToString() != "(0, 0, 0)")
            line += " rotation " + shown.transform.eulerAngles;
        Console.WriteLine(line);
        // Children are printed depth first, two more spaces per level.
        foreach (Transform child in shown.transform)
            Show(child.gameObject, indent + "  ");
    }
}
