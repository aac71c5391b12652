// Stand-in for the Unity player: builds each scene as its scene file would, calls Start on each script,
// then delivers the button presses and slider values typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Script whose own public methods the input lines name; each scene build replaces it, so
    /// presses after a load go to the new scene's handler.
    /// </summary>
    static MonoBehaviour clickHandler;

    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            // The first argument must be a RuntimePlatform name such as Android; Enum.Parse throws
            // on any other, and with no arguments the platform keeps its default.
            Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
        }
        if (args.Length > 1)
        {
            // Replaces the OS string, e.g. "iPhone OS 8.1", from which Controller.GetiOSVersion
            // reads 8.1.
            SystemInfo.operatingSystem = args[1];
        }
        // Set before the first load because LoadScene calls it to build every scene; any name but
        // Menu builds the game scene.
        SceneManager.sceneBuilder = sceneName => (sceneName == "Menu" ? (Action)BuildMenu : BuildGame)();
        SceneManager.LoadScene("Menu");
        for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            // MonoBehaviour.Invoke takes the same lock before its delayed call, so a timed call
            // never runs in the middle of a press.
            lock (typeof(MonoBehaviour))
            {
                Press(line);
            }
        }
        // Prefs reach PlayerPrefs.txt only here, once standard input ends.
        PlayerPrefs.Save();
    }

    public static void Press(string line)
    {
        // The first word names a handler method or a slider and the last names the target object;
        // for a one-word line both are that word.
        string[] words = line.Split(' ');
        // DeclaredOnly keeps inherited members such as Invoke from matching a line.
        MethodInfo method = clickHandler.GetType().GetMethod(words[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
        GameObject target = GameObject.Find(words[^1]);
        Slider slider = GameObject.Find(words[0])?.GetComponent<Slider>();
        // A parameterless method runs whatever the other words are; one with parameters needs the
        // target object to exist.
        if (method != null && (method.GetParameters().Length == 0 || target))
        {
            // Each Image parameter gets the target's Image and every other parameter the target
            // object, as for "FollowUnfollowPressed FollowButton".
            method.Invoke(clickHandler, method.GetParameters().Select(p => p.ParameterType == typeof(Image) ? target.GetComponent<Image>() : (object)target).ToArray());
        }
        else if (slider && words.Length > 1)
        {
            // Only the value changes; nothing is notified, so a later line must call the matching
            // value-changed method.
            slider.value = float.Parse(words[1], CultureInfo.InvariantCulture);
        }
        else
        {
            Console.WriteLine("Unknown: " + line);
        }
    }

    static void BuildMenu()
    {
        // Wire creates an object for each GameObject and Text field of Menu, named after the
        // field.
        Menu menu = Wire(Add<Menu>("Menu"));
        menu.myClan = Clan("MyClan", false);
        menu.enemyClan = Clan("EnemyClan", true);
        // Each Text object is named after its skill, so labels print as "Strength: 1".
        menu.levelTexts = Controller.skills.Select(Add<Text>).ToArray();
        clickHandler = Add<MenuClickHandler>("MenuClickHandler");
        ((MenuClickHandler)clickHandler).menu = menu;
    }

    static void BuildGame()
    {
        GameplayClickHandler handler = Add<GameplayClickHandler>("GameplayClickHandler");
        handler.followSprite = new Sprite { name = "Follow" };
        handler.unFollowSprite = new Sprite { name = "UnFollow" };
        // The assignment prints "FollowButton shows Follow" while the scene is built.
        Add<Image>("FollowButton").sprite = handler.followSprite;
        // Has no components; it only serves as the target of a line such as "ResetBosses
        // ResetBossesButton".
        new GameObject("ResetBossesButton");
        Add<KTInApp>("KTInApp");
        Camera.main = Add<Camera>("MainCamera");
        Camera.main.gameObject.AddComponent<KTCamera>();

        Player player = Add<Player>("Player");
        // Player.Play looks up an Animation on the player's own object.
        player.gameObject.AddComponent<Animation>();
        player.clanMembers = Objects(new[] { "ClanMember1", "ClanMember2", "ClanMember3" }, true);
        // Starting at 50 leaves room to heal; one eat of 20 gives 70.
        player.health = 50;

        UIController ui = Wire(Add<UIController>("UIController"));
        ui.player = player;
        ui.levelTexts = Controller.skills.Select(Add<Text>).ToArray();
        ui.powerUpTexts = UIController.powerUps.Select(Add<Text>).ToArray();
        ui.musicSlider = Add<Slider>("MusicSlider");
        ui.sfxSlider = Add<Slider>("SFXSlider");
        ui.music = Add<AudioSource>("Music");
        ui.sfx = Add<AudioSource>("SFX");
        // Wire created this button hidden; setting the field shows it without a printed line.
        ui.pickUpButton.activeSelf = true;
        // Skip(1) drops the enum's first name and Substring(5) its first five characters, so a
        // name such as kBossSpider gives Spider.
        string[] bosses = Enum.GetNames<Constants.EnemyBossType>().Skip(1).Select(n => n.Substring(5)).ToArray();
        // Entries and bosses keep the enum's order, which UpdateBossesUI and ActivateBoss read as
        // value i + 1 at index i.
        ui.bossEntries = Objects(bosses.Select(n => n + "Entry"), false);

        WorkersController workers = Add<WorkersController>("WorkersController");
        workers.bosses = Objects(bosses, false);

        GameController game = Wire(Add<GameController>("GameController"));
        game.player = player;
        game.uiController = ui;
        game.workersController = workers;
        // Starts shown without a printed line, though Wire created it hidden.
        game.adventuresPanel.activeSelf = true;
        game.instructionMessages = new[]
        {
            "Attack", "Run", "Fly", "Eat", "Drink", "Log", "Call", "Upgrade", "Power-ups",
            "Camera", "Adventures", "Bosses are here: defeat the Spider"
        };
        clickHandler = handler;
    }

    static T Wire<T>(T script)
    {
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            // Capitalises the first letter, so the field pauseMenu becomes the object PauseMenu.
            string name = char.ToUpper(field.Name[0]) + field.Name.Substring(1);
            if (field.FieldType == typeof(GameObject))
            {
                // Panels start hidden; Text fields get visible, empty labels, and fields of other
                // types are left to the caller.
                field.SetValue(script, Hidden(name));
            }
            else if (field.FieldType == typeof(Text))
            {
                field.SetValue(script, Add<Text>(name));
            }
        }
        return script;
    }

    static ClanMenu Clan(string name, bool isEnemyClan)
    {
        ClanMenu clan = Hidden(name).AddComponent<ClanMenu>();
        clan.isEnemyClan = isEnemyClan;
        clan.idleAnimName = "Idle";
        // Members are named after the clan plus 1 to 3; enemy members are active with an
        // Animation, own members start hidden.
        clan.clanMembers = Objects(Enumerable.Range(1, 3).Select(i => name + "Member" + i), isEnemyClan);
        return clan;
    }

    static GameObject[] Objects(System.Collections.Generic.IEnumerable<string> names, bool active)
    {
        return names.Select(n => active ? Add<Animation>(n).gameObject : Hidden(n)).ToArray();
    }

    static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        // Setting the field directly skips the "hidden" line that SetActive would print.
        hidden.activeSelf = false;
        return hidden;
    }

    static T Add<T>(string name) where T : Component, new()
    {
        // The new object registers itself in the scene, so Find can reach it by this name.
        return new GameObject(name).AddComponent<T>();
    }
}
