// The host's part, which the editor's scenes do in the real game: builds the five scenes in code,
// with the objects and wiring that the scripts reach. Prefabs sit under an inactive holder; art is
// a blank sprite and texts are short placeholders.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Keys are the names that LoadScene uses, each mapped to a builder; Host registers each at
    /// start, and the key "Main2" builds the office.
    /// </summary>
    public static readonly Dictionary<string, Action> All = new Dictionary<string, Action>
    {
        ["Menu"] = BuildMenu,
        ["Intro"] = BuildIntro,
        ["Main2"] = BuildOffice,
        ["Minigolf"] = BuildMinigolf,
        ["RussiaEscape"] = BuildRussiaEscape,
    };

    /// <summary>
    /// Every picture shares this one 1x1 sprite; only the Russia map gets its own texture.
    /// </summary>
    static readonly Sprite Blank = Sprite.Create(new Texture2D(1, 1) { name = "Blank" }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100);

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        if (tag != null) go.tag = tag;
        // An inactive object is deactivated after parenting; Host's Screen skips it and all its
        // children.
        if (!active) go.SetActive(false);
        return go;
    }

    static Text Label(GameObject parent, string name, string text, bool active = true)
    {
        var label = Obj(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(GameObject parent, string name, bool active = true)
    {
        var image = Obj(name, parent, active).AddComponent<Image>();
        image.sprite = Blank;
        return image;
    }

    /// <summary>
    /// The label is a child named after the button plus "Label", such as "NewLabel"; onClick may be
    /// null for a button with no listener.
    /// </summary>
    static Button MakeButton(GameObject parent, string name, string label, UnityAction onClick, bool active = true)
    {
        var go = Obj(name, parent, active);
        var button = go.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        Label(go, name + "Label", label);
        return button;
    }

    static TextMeshPro Tmp(GameObject parent, string name, string text, bool active = true)
    {
        var tmp = Obj(name, parent, active).AddComponent<TextMeshPro>();
        tmp.text = text;
        return tmp;
    }

    /// <summary>
    /// A clip carries only a name, which AudioSource prints when it plays.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip(name);

    /// <summary>
    /// The camera is tagged MainCamera and has an AudioSource; the office reuses that source for
    /// its radio.
    /// </summary>
    static GameObject MainCamera()
    {
        var camera = Obj("Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    static void BuildMenu()
    {
        MainCamera().AddComponent<aspect>();
        var go = Obj("Menu");
        var menu = go.AddComponent<Menu>();
        // The listeners are method groups of the menu component, so the component is added before
        // its buttons.
        menu.New = MakeButton(go, "New", "New Game", menu.NewGame);
        menu.Continue = MakeButton(go, "Continue", "Continue", menu.OnContinue);
        // Continue starts disabled: "click Continue" prints "Continue is not interactable" until
        // something sets interactable.
        menu.Continue.interactable = false;
        // Intro starts inactive, so it neither shows on screen nor can be clicked by name; the
        // field holds its GameObject, not the Button.
        menu.Intro = MakeButton(go, "Intro", "Intro", menu.OnIntro, false).gameObject;
        Obj("Share").AddComponent<Share>();
    }

    static void BuildIntro()
    {
        MainCamera();
        var go = Obj("Intro");
        var intro = go.AddComponent<IntroAnimationController>();
        // The intro's audio source sits on the intro object itself and holds the Theme clip, which
        // plays at the end of the build; the other two clips are only stored.
        intro.AS = go.AddComponent<AudioSource>();
        intro.AS.clip = Clip("Theme");
        intro.SovietTheme = Clip("SovietTheme");
        intro.ImReallyRich = Clip("ImReallyRich");
        // Flag, Putin and Play start inactive; the flag also carries VanishingAct.
        intro.RF = Picture(go, "Flag", false).gameObject;
        intro.RF.AddComponent<VanishingAct>();
        intro.Putin = Picture(go, "Putin", false).gameObject;
        intro.PlayButton = MakeButton(go, "Play", "Play", intro.OnPlay, false).gameObject;
        intro.AS.Play();
        // The intro animation calls SwitchTheme 2 s in.
        intro.Invoke("SwitchTheme", 2);
    }

    static void Texts(GameObject go, string who)
    {
        var texts = go.AddComponent<AdvisorTexts>();
        // Each list gets two lines named after the advisor, such as "Chief news 1" and "Chief news
        // 2".
        texts.NewsToReport = new List<string> { who + " news 1", who + " news 2" };
        texts.PraiseResponses = new List<string> { who + " praise 1", who + " praise 2" };
        texts.FiredResponses = new List<string> { who + " fired 1", who + " fired 2" };
    }

    static GameObject Popup(GameObject parent, string name, string text = null)
    {
        // A popup is a picture with an optional label child named name + "Text".
        var go = Picture(parent, name).gameObject;
        if (text != null) Label(go, name + "Text", text);
        return go;
    }

    static void BuildOffice()
    {
        var canvas = Obj("Canvas", tag: "Canvas");
        var officeObject = Picture(canvas, "Office").gameObject;
        officeObject.tag = "Active";
        var office = officeObject.AddComponent<OvalOfficeController>();
        office.AS = officeObject.AddComponent<AudioSource>();
        // There are seven voice clips, Trumpism0 to Trumpism6.
        for (int i = 0; i < 7; i++) office.Trumpisms.Add(Clip("Trumpism" + i));
        office.FakeNews = Clip("FakeNews");
        office.Steam = Clip("Steam");
        office.ServantBell = Clip("ServantBell");
        office.ClockMoveScrape = Clip("ClockMoveScrape");
        office.Advisors = Obj("Advisors", officeObject);
        // Chief and Secretary become pictures under Advisors, each with its own AdvisorTexts.
        foreach (string who in new[] { "Chief", "Secretary" }) Texts(Picture(office.Advisors, who).gameObject, who);
        // The talk panel starts inactive, with empty name and text labels and the two clips stored
        // on its AdvisorTalk.
        office.AdvisorTalk = Obj("AdvisorTalk", officeObject, false);
        var talk = office.AdvisorTalk.AddComponent<AdvisorTalk>();
        talk.AdvisorIcon = Picture(office.AdvisorTalk, "AdvisorIcon");
        talk.AdvisorName = Label(office.AdvisorTalk, "AdvisorName", "");
        talk.AdvisorText = Label(office.AdvisorTalk, "AdvisorText", "");
        talk.Fantastic = Clip("Fantastic");
        talk.YoureFired = Clip("YoureFired");
        office.HealthBar = Picture(officeObject, "HealthBar");
        // The bar starts empty, so the first office screen prints "HealthBar [image] fill 0.00".
        office.HealthBar.fillAmount = 0;
        office.TVimage = Picture(officeObject, "TV", false);
        office.TVText = Label(office.TVimage.gameObject, "TVText", "");
        // TVSprites and TVStrings are filled together, so index i of each belongs to channel i +
        // 1, from "Channel 1" to "Channel 3".
        for (int i = 1; i <= 3; i++)
        {
            office.TVSprites.Add(Blank);
            office.TVStrings.Add("Channel " + i);
        }
        office.ExitArrow = Picture(officeObject, "ExitArrow", false).gameObject;
        office.AngerClouds = Obj("AngerClouds", officeObject).AddComponent<ParticleSystem>();
        // The timer label sits on the canvas, outside the office, and goes to the time manager at
        // the end.
        var timer = Label(canvas, "Timer", "");
        Obj("Share").AddComponent<Share>();

        // Objects built under this inactive holder never appear on Host's screen; the scripts get
        // them through the fields set here.
        var prefabs = Obj("Prefabs", active: false);
        office.Notification = Popup(prefabs, "Notification");
        var fade = office.Notification.AddComponent<FadeAway>();
        // FadeAway's Background is the notification's own image, and NotifyText is a label added
        // to it.
        fade.Background = office.Notification.GetComponent<Image>();
        fade.NotifyText = Label(office.Notification, "NotifyText", "");
        office.Gym = GymPrefab(prefabs, "Gym", "Ready to work out?");
        var actions = Popup(prefabs, "TakeAction", "Gym, Senate or Press?").AddComponent<Handle>();
        // The entries are Gym, Senate and Conference in that order; the first is the same object
        // as office.Gym.
        actions.GameObjects = new List<GameObject> { office.Gym, GymPrefab(prefabs, "Senate", "*Idle chatter*"), ConferencePrefab(prefabs) };
        // LS is set to (1, 1, 1), here and on the servant's Handle.
        actions.LS = new Vector3(1, 1, 1);
        office.TakeAction = actions.gameObject;
        office.Weekend = Popup(prefabs, "Weekend", "Weekend plans?");
        // Weekend and Servant get AdvisorTalk components with none of the icon, name, text or clip
        // fields set.
        office.Weekend.AddComponent<AdvisorTalk>();
        office.Servant = Popup(prefabs, "Servant", "Dinner is served");
        office.Servant.AddComponent<AdvisorTalk>();
        office.Servant.AddComponent<Handle>().LS = new Vector3(1, 1, 1);
        var cnn = CnnPrefab(prefabs);
        // Computer and Cellphone share one CNN prefab.
        office.Computer = ComputerPrefab(prefabs, "Computer", cnn);
        office.Cellphone = ComputerPrefab(prefabs, "Cellphone", cnn);
        office.Stereo = Popup(prefabs, "Stereo", "Pick a track");
        var stereo = office.Stereo.AddComponent<Stereo>();
        for (int i = 0; i < 3; i++) stereo.Music.Add(Clip("Music" + i));
        office.Phone = PhonePrefab(prefabs);

        // The camera is built after every office object; its AudioSource plays "Radio" as soon as
        // the scene is built.
        var camera = MainCamera();
        var radio = camera.GetComponent<AudioSource>();
        radio.clip = Clip("Radio");
        radio.Play();
        office.TimeManager = camera.AddComponent<Manager>();
        office.TimeManager.Timer = timer;
        // The manager shares the office's notification prefab and gets the canvas timer.
        office.TimeManager.Notification = office.Notification;
        office.TimeManager.CuckooEffect = Clip("Cuckoo");
    }

    static GameObject GymPrefab(GameObject prefabs, string name, string chatter)
    {
        // This builds both Gym and Senate; only "Senate" adds a Senate component, a Floor and an
        // inactive Outside, and RyanText carries the chatter line passed in.
        var go = Popup(prefabs, name);
        var gym = go.AddComponent<Gym>();
        gym.RyanText = Label(go, "RyanText", chatter);
        gym.EnergyImage = Picture(go, "Energy");
        if (name == "Senate")
        {
            go.AddComponent<Senate>();
            gym.Floor = Picture(go, "Floor").gameObject;
            gym.Outside = Picture(go, "Outside", false).gameObject;
        }
        return go;
    }

    static GameObject ConferencePrefab(GameObject prefabs)
    {
        var go = Popup(prefabs, "Conference");
        var conf = go.AddComponent<conference>();
        // There are five terms, each ending in a space.
        conf.Terms = new List<string> { "jobs ", "growth ", "deals ", "winning ", "borders " };
        conf.TotalSpeechText = Label(go, "Speech", "");
        conf.room = Picture(go, "Room").gameObject;
        // The end-speech button starts inactive and calls FinishSpeech; its label FinishText reads
        // "Finish".
        conf.EndSpeech = Obj("EndSpeech", go, false);
        conf.EndSpeech.AddComponent<Button>().onClick.AddListener(conf.FinishSpeech);
        conf.FinishSpeechButtonText = Label(conf.EndSpeech, "FinishText", "Finish");
        // The archive panel starts inactive, with an empty Document label.
        conf.Archives = Picture(go, "Archives", false).gameObject;
        conf.DocumentText = Label(conf.Archives, "Document", "");
        // An inactive word template tagged "SpeechElement" holds a Button, a SpeechSpawn that
        // points back to this conference, a Rigidbody without gravity and an empty label.
        var word = Obj("TextButton", go, false, "SpeechElement");
        conf.TextButton = word.AddComponent<Button>();
        word.AddComponent<SpeechSpawn>().Conf = conf;
        word.AddComponent<Rigidbody>().useGravity = false;
        Label(word, "TextButtonLabel", "");
        // There are two lights, each with its own Flash.
        foreach (string light in new[] { "Light1", "Light2" })
        {
            var lamp = Obj(light, go);
            lamp.AddComponent<Light>();
            lamp.AddComponent<Flash>();
        }
        return go;
    }

    static GameObject CnnPrefab(GameObject prefabs)
    {
        var go = Popup(prefabs, "CNN");
        var cnn = go.AddComponent<CNN>();
        cnn.TrumpTweetText = Label(go, "TweetText", "");
        cnn.TimeStamp = Label(go, "TimeStamp", "");
        // Close starts inactive and calls OnShutdown.
        cnn.CloseButton = MakeButton(go, "Close", "Close", cnn.OnShutdown, false).gameObject;
        return go;
    }

    static GameObject ComputerPrefab(GameObject prefabs, string name, GameObject cnn)
    {
        var go = Popup(prefabs, name);
        // Each device gets an AudioSource whose clip is named after it: "ComputerStart" or
        // "CellphoneStart".
        go.AddComponent<AudioSource>().clip = Clip(name + "Start");
        var computer = go.AddComponent<ComputerController>();
        computer.ApprovalText = Label(go, "ApprovalText", "Approval Rating");
        // Twitter with its InputField, the Nuke panel with its launch code label, and Emails start
        // inactive; MainScreen starts active.
        computer.Twitter = Picture(go, "Twitter", false).gameObject;
        computer.TwitterText = Obj("TwitterText", computer.Twitter).AddComponent<InputField>();
        computer.MainScreen = Picture(go, "MainScreen").gameObject;
        computer.CNN = cnn;
        computer.Nuke = Picture(go, "Nuke", false).gameObject;
        computer.LaunchCode = Label(computer.Nuke, "LaunchCode", "");
        computer.Emails = Label(go, "Emails", "No new emails", false).gameObject;
        computer.NuclearSiren = Clip("NuclearSiren");
        // Each device has its own stress and health bars on its HealthTracker, separate from the
        // office's health bar.
        var tracker = go.AddComponent<HealthTracker>();
        tracker.StressBar = Picture(go, "Stress");
        tracker.HealthBar = Picture(go, "Health");
        return go;
    }

    static GameObject PhonePrefab(GameObject prefabs)
    {
        var go = Popup(prefabs, "Phone");
        var phone = go.AddComponent<Phone>();
        // Contacts are added in the order Chief, then Secretary, each with AdvisorTexts, a name
        // label and a picture.
        foreach (string who in new[] { "Chief", "Secretary" })
        {
            var contact = Obj(who + "Contact", go);
            Texts(contact, who);
            Label(contact, who + "Name", who);
            Picture(contact, who + "Picture");
            phone.Contacts.Add(contact);
        }
        phone.Main = Picture(go, "Main").gameObject;
        // The call panel starts inactive while Main shows.
        phone.Call = Obj("Call", go, false);
        phone.PersonCalled = Picture(phone.Call, "PersonCalled");
        phone.TrumpText = Label(phone.Call, "TrumpText", "");
        phone.PersonResponse = Label(phone.Call, "PersonResponse", "");
        return go;
    }

    static void BuildMinigolf()
    {
        MainCamera();
        var canvas = Obj("Canvas", tag: "Canvas");
        // The golf manager sits on the canvas; InGameMenu starts inactive, and the Courses label
        // is not stored anywhere.
        var golf = canvas.AddComponent<GolfManager>();
        golf.InGameMenu = Label(canvas, "InGameMenu", "Retry or back to the office", false).gameObject;
        Label(canvas, "Courses", "Pick a course");
        golf.ToastAnim = Obj("Toast", canvas).AddComponent<Animator>();
        golf.Wtf = Obj("Wtf", canvas).AddComponent<TextMeshProUGUI>();
        golf.Again = Clip("Again");

        // The only course sits under an inactive Prefabs holder and is listed in golf.Courses.
        var course = Obj("Course1", Obj("Prefabs", active: false));
        var controls = course.AddComponent<GolfLevelControls>();
        var ball = Obj("Ball", course);
        var golfBall = ball.AddComponent<GolfBall>();
        golfBall.GLC = controls;
        golfBall.BallGoInAC = Clip("BallGoIn");
        controls.BallRB = ball.AddComponent<Rigidbody>();
        // Drag 1 goes on the ball's Rigidbody, which GolfLevelControls holds as BallRB.
        controls.BallRB.drag = 1;
        // The green reaches from behind the ball to past the hole, 6 units ahead along +z.
        var green = Obj("Green", course).AddComponent<BoxCollider>();
        // The top face is at y = 0, and the box spans x from -1 to 1 and z from 3 - 5 = -2 to 3 +
        // 5 = 8.
        green.center = new Vector3(0, -0.5f, 3);
        green.size = new Vector3(2, 1, 10);
        var hole = Obj("Hole", course).AddComponent<BoxCollider>();
        // The hole is a trigger, not a solid: it covers z from 5 to 7 and y from -0.5 to 0.5, so
        // it crosses the green's top surface around z = 6.
        hole.isTrigger = true;
        hole.center = new Vector3(0, 0, 6);
        hole.size = new Vector3(1, 1, 2);
        controls.StrokeCounter = Tmp(course, "Strokes", "0 Strokes");
        // The stroke counter starts at "0 Strokes" and "You win!" starts hidden; both are
        // TextMeshPro texts, which Host prints like the others.
        controls.YouWinText = Tmp(course, "YouWin", "You win!", false);
        controls.LR = Obj("Aim", course).AddComponent<LineRenderer>();
        controls.Fantastic = Clip("Fantastic");
        controls.SwingAC = Clip("Swing");
        golf.Courses.Add(course);
    }

    static void BuildRussiaEscape()
    {
        // The camera looks at the map, which spans 0..4 by 0..5 world units: 25 and 20 pixels a unit.
        var camera = MainCamera();
        // The camera sits 10 units in front of the map's centre, (2, 2.5).
        camera.transform.localPosition = new Vector3(2, 2.5f, -10);
        camera.AddComponent<SetPixels>();
        var go = Obj("RussiaEscape");
        var escape = go.AddComponent<RussiaEscape>();
        var map = Picture(go, "Map");
        // A 100x100 texture of its own replaces the shared blank sprite.
        map.sprite = Sprite.Create(new Texture2D(100, 100) { name = "Map" }, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
        map.transform.localPosition = new Vector3(2, 2.5f, 0);
        // The collider matches the map's 4 by 5 extent and is centred with it.
        map.gameObject.AddComponent<BoxCollider>().size = new Vector3(4, 5, 0.1f);
        escape.Map = map.gameObject;
        // The PutinTrump picture starts inactive, and FinalScore starts empty.
        escape.PutinTrump = Picture(go, "PutinTrump", false).gameObject;
        escape.FinalScore = Label(go, "FinalScore", "");
    }
}
