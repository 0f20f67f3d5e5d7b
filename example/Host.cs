// The host: does the Unity engine's part for GridConnect, since Unity cannot run here. It registers
// the three scenes, built in code with what the scripts look up or are wired with, loads scene 0,
// then reads typed commands, one a line, and runs one frame after each.
using System.Reflection;
using GridConnect;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    public static bool quit;

    static Host() { Application.quitting += () => quit = true; }

    public static void Main(string[] args)
    {
        Start(args.Contains("--delete-save"));
        for (string line; !quit && (line = Console.ReadLine()) != null;) {
            Console.Write(Run(line));
        }
    }

    // Registers the scenes by build index (0 menu, 1 two players, 2 four players), loads the menu and runs its first frame.
    public static void Start(bool deleteSave)
    {
        quit = false;
        SceneManager.Register(0, () => Menu(deleteSave));
        SceneManager.Register(1, Game<TwoPlayersManager, TwoPlayersGrid>);
        SceneManager.Register(2, Game<FourPlayersManager, FourPlayersGrid>);
        SceneManager.LoadScene(0);
        Engine.RunFrame();
    }

    // One command, then one frame; returns what `show` prints.
    public static string Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string shown = "";
        switch (words.FirstOrDefault()) {
            case null:
                break;
            case "click":
                foreach (IPointerClickHandler handler in Find(words[1])?.GetComponents<IPointerClickHandler>() ?? []) {
                    handler.OnPointerClick(new PointerEventData());
                }
                break;
            case "key":
                Input.Hold(Enum.Parse<KeyCode>(words[1]));
                break;
            case "wait":
                for (int i = (int)Math.Round(float.Parse(words[1]) / Time.deltaTime); i > 0; i--) {
                    Engine.RunFrame();
                }
                break;
            case "show":
                shown = string.Concat(Object.FindObjectsOfType<GameObject>().Select(Show));
                break;
            default:
                Call(words);
                break;
        }
        Engine.RunFrame();
        return shown;
    }

    public static GameObject Find(string name) => Object.FindObjectsOfType<GameObject>().FirstOrDefault(o => o.name == name);

    // Type.Method [object]: the public method of the active component of that type, as a button or pointer
    // event wired in a scene calls it; a method that takes a component gets that of the object named.
    static void Call(string[] words)
    {
        string[] name = words[0].Split('.');
        MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == name[0]);
        MethodInfo method = target?.GetType().GetMethod(name[^1]);
        if (method == null) {
            Console.WriteLine("No active " + words[0]);
            return;
        }
        method.Invoke(target, method.GetParameters().Select(p => (object)Find(words[1]).GetComponents<Component>().First(p.ParameterType.IsInstanceOfType)).ToArray());
    }

    static string Show(GameObject o)
    {
        Text text = o.GetComponent<Text>();
        Image image = o.GetComponent<Image>();
        return o.name
            + (text == null ? "" : $"  text \"{text.text?.Replace("\n", "\\n")}\" colour ({text.color.r}, {text.color.g}, {text.color.b}, {text.color.a})")
            + (image == null ? "" : "  sprite " + (image.sprite?.name ?? "none"))
            + "\n";
    }

    static void Menu(bool deleteSave)
    {
        if (deleteSave) {
            Make("DeleteSave").AddComponent<DeleteSave>();
        }
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<AudioSource>();

        GameManager gameManager = Make("GameManager").AddComponent<GameManager>();
        string[] players = { "blue", "green", "pink", "red" };
        for (int i = 0; i < 4; i++) {
            gameManager.gamePlayers[i] = new GamePlayers {
                idleSprite = Placeholder(players[i] + " idle"), smileSprite = Placeholder(players[i] + " smile"),
                wonSprite = Placeholder(players[i] + " won"), colorPanelSprite = Placeholder(players[i] + " panel")
            };
        }
        gameManager.DefaultPanelSprite = Placeholder("default panel");
        gameManager.DefaultTextColor = new Color(0.2f, 0.2f, 0.2f);

        Wire(Make("MenuManager").AddComponent<MenuManager>());
        GameObject playText = Make("PlayText", Find("menuPanel"));
        playText.AddComponent<Text>().text = "Play";
        ButtonTextColorTransition transition = playText.AddComponent<ButtonTextColorTransition>();
        Set(transition, "defaultColor", Color.white);
        Set(transition, "highlightColor", new Color(1f, 0.8f, 0f));

        PrevNext prevNext = Make("PrevNext", Find("helpPanel")).AddComponent<PrevNext>();
        Set(prevNext, "prevNextPanel", new[] { 1, 2, 3 }.Select(page => Make("Page " + page, prevNext.gameObject)).ToArray());
        Wire(prevNext);
        Find("prevBtn").AddComponent<Button>();
        Find("nextBtn").AddComponent<Button>();

        GameObject credits = Make("CreditsText", Find("creditsPanel"));
        credits.AddComponent<Text>();
        credits.AddComponent<Credits>();
        Find("termsConditionsPrivacyPolicyPanel").AddComponent<TermsConditionsPrivacyPolicy>();

        MusicManager music = Make("MusicManager").AddComponent<MusicManager>();
        Set(music, "mainCameraGo", camera);
        Wire(music);

        GameObject splash = Make("Splash");
        splash.AddComponent<CreatedBy>();
        Make("Background", splash);
        Make("FadeIn", splash).AddComponent<Image>().color = new Color(1f, 1f, 1f, 0f);

        Make("ShowADS").AddComponent<ShowADS>();
    }

    // The manager with every field wired, the winning panel holding its texts and images, and 49 slots.
    static void Game<TManager, TGrid>() where TManager : Component where TGrid : Component
    {
        Wire(Make(typeof(TManager).Name).AddComponent<TManager>());
        Find("colourGrid").AddComponent<Image>();
        Find("winningPlayerText").AddComponent<Text>();
        GameObject winningPanel = Find("winningPanel");
        foreach (GameObject o in Object.FindObjectsOfType<GameObject>().Where(o => o.name.StartsWith('w') && o != winningPanel)) {
            o.transform.SetParent(winningPanel.transform);
        }
        for (int i = 0; i < 49; i++) {
            GameObject slot = Make(i.ToString());
            slot.tag = "Slot";
            slot.AddComponent<Image>();
            slot.AddComponent<TGrid>();
        }
    }

    // The generic step: each serialized or public field of a UI type left empty gets a child object named
    // after the field with that component; a sprite field gets a placeholder sprite of that name.
    static void Wire<T>(T component) where T : Component
    {
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
            Type type = field.FieldType;
            if (field.GetValue(component) != null || !(field.IsPublic || field.IsDefined(typeof(SerializeField)))) {
                continue;
            }
            if (type == typeof(Sprite)) {
                field.SetValue(component, Placeholder(field.Name));
            } else if (type == typeof(GameObject) || type.IsSubclassOf(typeof(Component))) {
                GameObject child = Make(field.Name, component.gameObject);
                object value = type == typeof(GameObject) ? child : type == typeof(RectTransform) ? child.transform : child.AddComponent(type);
                field.SetValue(component, value);
            }
        }
    }

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    static Sprite Placeholder(string name) => new Sprite { name = name };

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        return o;
    }
}
