/*
 * Drives the whole game without a screen under xUnit. One shared GameFixture builds GameRoot with
 * a Launcher, captures console output (where Debug.Log, sound and vibration lines land) and steps
 * frames of 1/60 s. Tests reach objects by scene path, press buttons through EventTriggerListener
 * and read saved state through the user config's SaveJson. Time moves only through Engine.Frame,
 * so every wait is a count of frames. Every test shares the one game and its static managers, so
 * tests run one at a time and several put back what they change, such as the language, the scroll
 * circle or the scene in use.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Manager is static: the game starts once, as the host starts it, in a fresh temp folder.
public class GameFixture
{
    public StringWriter Log = new StringWriter();
    public string AwakeLog;

    public GameFixture()
    {
        // TMPDIR steers Application.temporaryCachePath to a new folder, so no earlier run's saved
        // files are there to load.
        Environment.SetEnvironmentVariable("TMPDIR", Directory.CreateTempSubdirectory("dart-tests").FullName);
        // Redirected before the Launcher is added so the log also holds what Awake prints.
        Console.SetOut(Log);
        new GameObject("GameRoot").AddComponent<Launcher>();
        // A snapshot of the output from Awake alone, before any frame has run.
        AwakeLog = Log.ToString();
        // The first frame runs Start and the first Update; the first test expects the banner ad
        // line to appear only after Awake.
        Frames(1);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
            Engine.Frame(1 / 60f);
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture> { }

[Collection("Game")]
public class GameTests
{
    const string Lobby = "GameRoot/UIRoot/Panels/LobbyPanel/";
    const string Shop = "GameRoot/UIRoot/Panels/ShopPanel/Items/";
    const string ScrollCircle = "GameRoot/UIRoot/ScrollCircle";
    GameFixture game;

    public GameTests(GameFixture game) { this.game = game; }

    static SaveJson User { get { return Manager.Get<ConfigManager>().Get<UserConfig>().GetData(); } }
    /// <summary>
    /// At 60 frames a second, Wait(0.3f) runs 18 frames and Wait(0.05f) runs 3.
    /// </summary>
    static void Wait(float seconds) { GameFixture.Frames((int)Math.Round(seconds * 60)); }
    static GameObject Find(string path) { return GameObject.Find(path); }
    /// <summary>
    /// Checks activeSelf only, not whether a parent is active.
    /// </summary>
    static bool Active(string path) { return Find(path).activeSelf; }
    static string TextOf(string path) { return Find(path).GetComponent<Text>().text; }
    /// <summary>
    /// Sends the click straight to the node's EventTriggerListener, without any pointer input.
    /// </summary>
    static void Click(string path) { Find(path).GetComponent<EventTriggerListener>().OnPointerClick(); }
    /// <summary>
    /// Only active children, in the order they were attached.
    /// </summary>
    static GameObject[] Children(string path) { return Find(path).transform.children.Select(c => c.gameObject).Where(g => g.activeSelf).ToArray(); }
    /// <summary>
    /// Takes the newest active hint popup, because older hints may still be on screen.
    /// </summary>
    static string LastHint() { return Children("GameRoot/UIRoot").Last(g => g.name == "HintMessageUI(Clone)").transform.Find("text").GetComponent<Text>().text; }
    /// <summary>
    /// Goods are GoodsRoot children with a tag set, which leaves out cut pieces, since new objects
    /// start Untagged.
    /// </summary>
    static GameObject[] Goods() { return Children("GoodsRoot").Where(g => g.tag != "Untagged").ToArray(); }
    static string Texture(GameObject dart) { return dart.GetComponent<Renderer>().material.mainTexture.name; }

    /// <summary>
    /// Writes levelIndex into the saved data before showing the lobby, so the panel reads that
    /// value.
    /// </summary>
    static LobbyPanel ShowLobby(int levelIndex)
    {
        User.levelIndex = levelIndex;
        Manager.Get<UIManager>().Show("LobbyPanel");
        return (LobbyPanel)Manager.Get<UIManager>().Get("LobbyPanel");
    }

    static void Hit(GameObject dart, GameObject target)
    {
        // OnTriggerEnter is non-public, so it is called by reflection with the target's collider,
        // as if physics had reported the overlap.
        typeof(SkillsDarts).GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(dart.GetComponent<SkillsDarts>(), new object[] { target.GetComponent<Collider>() });
    }

    [Fact]
    public void StartShowsTheLoadingPanelThenTheLobbyAfterAFrame()
    {
        // The SDK start and user lines must print during Awake, while the banner ad waits until
        // the first frame.
        Assert.Contains("TapDB onStart", game.AwakeLog);
        Assert.Contains("TapDB setUser", game.AwakeLog);
        Assert.DoesNotContain("banner ad", game.AwakeLog);
        Assert.Contains("OpenedSDK banner ad", game.Log.ToString());
        // The loading panel is expected to hold Scene1 for the starting scene choice.
        Assert.Equal("Scene1(Clone)", Children("GameRoot/UIRoot/Panels/LoadingPanel").Single().name);
    }

    [Fact]
    public void LevelBarShowsTheUsersFiveLevels()
    {
        // With levelIndex 6 the bar is expected to label Level1 and Level2 as 6 and 7, mark only
        // Level1 done, hide Level3 and fill 0.4; index 7 shows allFinish instead.
        ShowLobby(6);
        Assert.Equal(new[] { "6", "7" }, new[] { 1, 2 }.Select(i => TextOf(Lobby + "Levelbar/Level" + i + "/text")));
        Assert.True(Active(Lobby + "Levelbar/Level1/done"));
        Assert.False(Active(Lobby + "Levelbar/Level2/done"));
        Assert.False(Active(Lobby + "Levelbar/Level3"));
        Assert.Equal(0.4f, Find(Lobby + "Levelbar/progress").GetComponent<Image>().fillAmount);

        ShowLobby(7);
        Assert.True(Active(Lobby + "allFinish"));
    }

    [Fact]
    public void LobbyGuidesShowOnceAndCloseOnlyWhenDone()
    {
        // Index 1 is expected to show the guide and hand, with the scroll circle hidden until the
        // guide closes.
        LobbyPanel lobby = ShowLobby(1);
        Assert.True(Active(Lobby + "GuideNode"));
        Assert.False(Active(ScrollCircle));
        Assert.True(Active(Lobby + "HandNode"));
        // A click right away must leave the guide open; only after 3.1 s (186 frames) does the
        // same click close it and bring the scroll circle back.
        lobby.guideNodeClick();
        Assert.True(Active(Lobby + "GuideNode"));
        Wait(3.1f);
        lobby.guideNodeClick();
        Assert.False(Active(Lobby + "GuideNode"));
        Assert.True(Active(ScrollCircle));

        ShowLobby(2);
        Assert.True(Active(Lobby + "GuideNode/bomb"));
        Assert.Equal("bombUI", Find(Lobby + "GuideNode/bomb").GetComponent<Animator>().stateName);
        lobby.guideNodeClick();

        // Index 3 is expected to show neither guide nor hand.
        ShowLobby(3);
        Assert.False(Active(Lobby + "GuideNode"));
        Assert.False(Active(Lobby + "HandNode"));
    }

    [Fact]
    public void AScrollCircleClickThrowsTheDartAndTheLobbyLeaves()
    {
        ShowLobby(0);
        bool started = false;
        // GAME_START must be dispatched within the click itself, before any frame runs.
        Manager.Get<EventSystem>().AddListener(GameEvent.GAME_START, (evt, data) => { started = true; });
        // Captured before the click so its forward flight past z = 1 can be checked afterwards.
        GameObject dart = Children("DartRoot").Single();
        Click(ScrollCircle);
        Assert.True(started);
        // After 18 frames the lobby is still shown, playing lobbyLeave, and after 18 more frames
        // it is hidden.
        Wait(0.3f);
        Assert.True(Active(Lobby.TrimEnd('/')));
        Assert.Equal("lobbyLeave", Find(Lobby.TrimEnd('/')).GetComponent<Animator>().stateName);
        Wait(0.3f);
        Assert.False(Active(Lobby.TrimEnd('/')));
        Assert.True(dart.transform.position.z > 1);
    }

    [Fact]
    public void LobbyButtonsOpenSettingsAndShopAndSkillIsNotOpen()
    {
        LobbyPanel lobby = ShowLobby(0);
        lobby.OnSetting();
        Assert.True(Manager.Get<UIManager>().Get("SettingPanel").gameObject.activeSelf);
        lobby.OnShop();
        Assert.True(Manager.Get<UIManager>().Get("ShopPanel").gameObject.activeSelf);
        lobby.OnSkill();
        // The skill button is expected to answer only with a hint.
        Assert.Equal("暂未开放", LastHint());
    }

    [Fact]
    public void LanguageFollowsTheSavedLanguage()
    {
        // A Language built after each change reads the saved language. jp is expected to fall back
        // to the same text that 金币不足 shows, and cn is put back for the other tests.
        User.language = "en";
        string text = new Language().GetLanguageJson()["lackGold"].ToString();
        User.language = "jp";
        string fallback = new Language().GetLanguageJson()["lackGold"].ToString();
        User.language = "cn";
        Assert.Equal("Not enough gold", text);
        Assert.Equal("金币不足", fallback);
    }

    [Fact]
    public void SettingsTogglesFlipIconsAndSavedSwitches()
    {
        const string panel = "GameRoot/UIRoot/Panels/SettingPanel/";
        // Gives the close icon a real sprite first, so the later Assert.Same compares one instance
        // and not two nulls.
        Find(panel + "btnIcon/close").GetComponent<Image>().sprite = new Sprite();
        Manager.Get<UIManager>().Show("SettingPanel");
        Click(panel + "audioNode/button");
        Click(panel + "musicNode/button");
        Click(panel + "vibrateNode/button");
        Assert.False(User.audioSwitch || User.musicSwitch || User.vibrateSwitch);
        Assert.True(Active(panel + "audioNode/icon/close"));
        Assert.False(Active(panel + "audioNode/icon/open"));
        Assert.Same(Find(panel + "btnIcon/close").GetComponent<Image>().sprite, Find(panel + "audioNode/button").GetComponent<Image>().sprite);
        Assert.False(Find("GameRoot/Audio Source").GetComponent<AudioSource>().enabled);
        // Counts the split pieces of the whole log; with vibration off, Utils.Vibrate must add no
        // vibrate line.
        int vibrations = game.Log.ToString().Split("vibrate").Length;
        Utils.Vibrate(20);
        Assert.Equal(vibrations, game.Log.ToString().Split("vibrate").Length);

        // Second clicks turn everything back on, and OnRetry is expected to hide the settings
        // panel.
        Click(panel + "audioNode/button");
        Click(panel + "musicNode/button");
        Click(panel + "vibrateNode/button");
        Assert.True(User.audioSwitch && User.musicSwitch && User.vibrateSwitch);
        Assert.True(Find("GameRoot/Audio Source").GetComponent<AudioSource>().enabled);
        ((SettingPanel)Manager.Get<UIManager>().Get("SettingPanel")).OnRetry();
        Assert.False(Active(panel.TrimEnd('/')));
    }

    [Fact]
    public void ShopBuysWithGoldAndUsesWeaponsSkinsAndScenes()
    {
        // Makes sure the GoldUI node has its GoldUI component, created and awake before the gold
        // changes.
        Find("GameRoot/UIRoot/GoldUI").GetComponent<GoldUI>();
        User.gold = 100;
        User.usingWeapon = 0;
        User.usingSkin = 100;
        Manager.Get<UIManager>().Show("ShopPanel");
        Wait(0.05f);
        Assert.True(Active(Shop + "Item0/inUse"));
        Assert.False(Active(Shop + "Item1/inUse"));
        // With 100 gold, Item1 (which costs 300, as the later 1000 → 700 shows) must be refused
        // with the lack-gold hint and not be added.
        Click(Shop + "Item1/buyBtn");
        Assert.Equal("金币不足", LastHint());
        Assert.DoesNotContain(1, User.weapon);

        User.gold = 1000;
        // A GoldUI clone runs one frame and is then destroyed. Its text must stay 1000 after the
        // purchase, so a destroyed GoldUI no longer follows gold changes.
        GameObject closed = UnityEngine.Object.Instantiate(Find("GameRoot/UIRoot/GoldUI"));
        GameFixture.Frames(1);
        Text closedText = closed.transform.Find("Text").GetComponent<Text>();
        UnityEngine.Object.Destroy(closed);
        Click(Shop + "Item1/buyBtn");
        Assert.Equal(700, User.gold);
        Assert.Equal("700", TextOf("GameRoot/UIRoot/GoldUI/Text"));
        Assert.Equal("1000", closedText.text);
        Assert.Contains(1, User.weapon);
        Assert.False(Active(Shop + "Item1/buyBtn"));

        // Using weapon 1 is expected to switch the skin to 200 and own it as well, move inUse from
        // Item0 to Item1 and swap the dart in DartRoot for Dart1.
        Click(Shop + "Item1/useBtn");
        Assert.Equal(new[] { 1, 200 }, new[] { User.usingWeapon, User.usingSkin });
        Assert.Contains(200, User.skins);
        Assert.True(Active(Shop + "Item1/inUse"));
        Assert.False(Active(Shop + "Item0/inUse"));
        Assert.True(Active(Shop + "Item0/useBtn"));
        Assert.Equal("Dart1(Clone)", Children("DartRoot").Single().name);

        Click(Shop + "Item2/useBtn");
        Assert.Equal("skin100", Texture(Children("DartRoot").Single()));

        // Item6 is a scene: using it is expected to load Scene2 into the loading panel.
        // usingScenes is set back to 1000 afterwards for the other tests.
        Click(Shop + "Item6/buyBtn");
        Click(Shop + "Item6/useBtn");
        Assert.Equal(1001, User.usingScenes);
        Assert.Equal("Scene2(Clone)", Children("GameRoot/UIRoot/Panels/LoadingPanel").Single().name);
        User.usingScenes = 1000;
    }

    [Fact]
    public void ResetLevelAsksThenStartsOverAtLevelOne()
    {
        const string tips = "GameRoot/UIRoot/Panels/ResetLevelPanel/TipsImage";
        ResetLevelPanel panel = (ResetLevelPanel)Manager.Get<UIManager>().Get("ResetLevelPanel");
        // NoBtn must hide the tips without resetting anything.
        panel.ShowTipsImage();
        Assert.True(Active(tips));
        panel.NoBtn();
        Assert.False(Active(tips));

        User.levelIndex = 5;
        // The lobby is hidden first, so that seeing it active after YesBtn proves the reset showed
        // it.
        Manager.Get<UIManager>().Get("LobbyPanel").Hide();
        panel.ShowTipsImage();
        panel.YesBtn();
        Assert.False(Active(tips));
        // The index is reset to 0, which the level bar shows as 1.
        Assert.Equal(0, User.levelIndex);
        Assert.True(Active(Lobby.TrimEnd('/')));
        Assert.Equal("1", TextOf(Lobby + "Levelbar/Level1/text"));
    }

    [Fact]
    public void QuitSavesTheUserAndTheNextStartLoadsIt()
    {
        // A fresh UserConfig that loads after Engine.Quit must read back the gold, skins and
        // switches set in this game.
        User.gold = 1234;
        User.SkinsAdd(101);
        Engine.Quit();
        UserConfig next = new UserConfig();
        next.Load();
        Assert.Equal(1234, next.GetData().gold);
        Assert.Equal(User.skins, next.GetData().skins);
        Assert.Equal(User.audioSwitch, next.GetData().audioSwitch);
    }

    [Fact]
    public void LevelConfigStartsOverPastTheLastLevel()
    {
        LevelConfig levels = Manager.Get<ConfigManager>().Get<LevelConfig>();
        // GetLevel at the count is past the end and gives null, while GetLoadLevelJson(count + 1)
        // must wrap to level 1's JSON.
        Assert.Null(levels.GetLevel(levels.GetLevelCount()));
        Assert.Equal(levels.GetLoadLevelJson(1), levels.GetLoadLevelJson(levels.GetLevelCount() + 1));
        LevelInfo info = Manager.Get<ConfigManager>().Get<LevelInfo>();
        Assert.True(info.GetIsHaveGoodsType(ItemType.Bomb, 3));
        Assert.False(info.GetIsHaveGoodsType(ItemType.Enemy, 3));
    }

    [Fact]
    public void LevelLoadBuildsTrackGoodsAndTheDartInUse()
    {
        User.usingWeapon = 0;
        User.usingSkin = 101;
        // Level 2 is expected to build Track1 with a live box and bomb, plus weapon 0's dart
        // wearing skin 101. Loading level 1 next must replace both the track and the goods.
        Manager.Get<Game>().LoadLevel(2);
        Assert.Equal("Track1(Clone)", Children("TrackRoot").Single().name);
        Assert.Equal(new[] { "Box(Clone) Goods", "Bomb(Clone) Bomb" }, Goods().Select(g => g.name + " " + g.tag));
        Assert.All(Goods(), g => Assert.True(g.GetComponent<Goods>().isAlive));
        GameObject dart = Children("DartRoot").Single();
        Assert.Equal("Dart0(Clone)", dart.name);
        Assert.Equal("skin101", Texture(dart));

        Manager.Get<Game>().LoadLevel(1);
        Assert.Equal("Track2(Clone)", Children("TrackRoot").Single().name);
        Assert.Equal(new[] { "Box(Clone)", "Chicken(Clone)" }, Goods().Select(g => g.name));
    }

    [Fact]
    public void SkillDartsThrowTenThenAskForAnAd()
    {
        const string node = "GameRoot/UIRoot/SkillNode/";
        Skills skills = Find(node + "Skills").GetComponent<Skills>();
        // With a count of 1, one throw is allowed. The count drops to 0 with a -1 hint, ten skill
        // darts appear within 66 frames while DartRoot is hidden, and DartRoot returns 126 frames
        // later.
        User.skillCount = 1;
        Wait(0.05f);
        // Counted first, because earlier tests may have left skill dart clones at the root.
        int darts = Engine.roots.Count(t => t.name == "SkillsDarts(Clone)");
        skills.SkillDarts();
        Assert.Equal("0", TextOf(node + "Skills/text"));
        Assert.Equal("-1", LastHint());
        Wait(1.1f);
        Assert.False(Active("DartRoot"));
        Assert.Equal(darts + 10, Engine.roots.Count(t => t.name == "SkillsDarts(Clone)"));
        Wait(2.1f);
        Assert.True(Active("DartRoot"));

        // With no count left, a throw is expected to open the ad node and hide the scroll circle,
        // which the last line turns back on.
        skills.SkillDarts();
        Assert.True(Active(node + "AdNode"));
        Assert.False(Active(ScrollCircle));
        Find(ScrollCircle).SetActive(true);
    }

    [Fact]
    public void SkillDartHitsRemoveBombsAndCutGoods()
    {
        Manager.Get<Game>().LoadLevel(2);
        GameObject box = Goods()[0], bomb = Goods()[1];
        // Gives the box a known quad from x = -1 to 1. The cut is expected to leave halves at x ≤
        // 0 and x ≥ 0 with 7 vertices each, sharing the box's material and moving apart along x.
        box.GetComponent<MeshFilter>().mesh = new Mesh
        {
            vertices = new[] { new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(-1, 1, 0) },
            triangles = new[] { 0, 1, 2, 0, 2, 3 },
        };
        // Loading and instantiating the prefab gives a dart whose Awake has run.
        GameObject dart = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/SkillsDarts"));
        dart.transform.position = box.transform.position;
        Hit(dart, box);
        Assert.False(box.GetComponent<Goods>().isAlive);
        Assert.False(box.activeSelf);
        Assert.Contains("sound slash", game.Log.ToString());
        GameObject[] pieces = { Find("GoodsRoot/Box(Clone)_0"), Find("GoodsRoot/Box(Clone)_1") };
        Assert.All(pieces[0].GetComponent<MeshFilter>().mesh.vertices, v => Assert.True(v.x <= 0));
        Assert.All(pieces[1].GetComponent<MeshFilter>().mesh.vertices, v => Assert.True(v.x >= 0));
        Assert.Equal(new[] { 7, 7 }, pieces.Select(p => p.GetComponent<MeshFilter>().mesh.vertices.Length));
        Assert.All(pieces, p => Assert.Same(box.GetComponent<Renderer>().material, p.GetComponent<Renderer>().material));
        Assert.True(pieces[0].GetComponent<Rigidbody>().velocity.x < 0 && pieces[1].GetComponent<Rigidbody>().velocity.x > 0);

        // The bomb is expected to be destroyed within 6 frames, and reloading level 2 must bring a
        // live bomb back.
        Hit(dart, bomb);
        Wait(0.1f);
        Assert.False(bomb);
        Manager.Get<Game>().LoadLevel(2);
        Assert.True(Goods()[1]);
    }

    [Fact]
    public void ObjectPoolHandsBackARecoveredObject()
    {
        GameObject go = ObjectPoolMag.Get("Prefabs/FX/fx_dartshit");
        DrawBesizerLine line = go.AddComponent<DrawBesizerLine>();
        // Recovery must deactivate the object and destroy the component added to it. The next Get
        // must hand back the same object, active again.
        ObjectPoolMag.Recovery(go);
        Assert.False(go.activeSelf);
        Assert.False(line);
        Assert.Same(go, ObjectPoolMag.Get("Prefabs/FX/fx_dartshit"));
        Assert.True(go.activeSelf);
    }

    [Fact]
    public void SoundsAreFoundByNameAndSilencedByTheAudioSwitch()
    {
        SoundManager sound = Manager.Get<SoundManager>();
        AudioClip slash = sound.GetAudioSound("slash");
        Assert.Equal("slash", slash.name);
        AudioSource source = new GameObject("speaker").AddComponent<AudioSource>();
        User.audioSwitch = false;
        sound.PlayAudioSound(source, slash);
        // The switch is turned back on before the assert, so a failure cannot leave sound off for
        // other tests.
        User.audioSwitch = true;
        Assert.False(source.isPlaying);
        sound.PlayAudioSound(source, slash);
        Assert.Same(slash, source.clip);
    }

    [Fact]
    public void ProgressNodeLosesStarsAndFill()
    {
        ProgressNodeUI node = new GameObject("progressNode").AddComponent<ProgressNodeUI>();
        node.Init();
        // Init runs by hand, since no frame has started the node. After Reset(2, 4), star2 shows
        // 4, and three AddCount calls must turn star1 off and leave the fill at 0.5.
        node.Reset(2, 4);
        Assert.Equal("4", node.transform.Find("star2/text").GetComponent<Text>().text);
        node.AddCount();
        node.AddCount();
        node.AddCount();
        Assert.False(node.transform.Find("star1/on").gameObject.activeSelf);
        Assert.True(node.transform.Find("star2/on").gameObject.activeSelf);
        Assert.Equal(0.5f, node.transform.Find("progress").GetComponent<Image>().fillAmount, 3);
    }

    [Fact]
    public void AppraiseFadesInThenHides()
    {
        AppraiseUI appraise = new GameObject("appraise").AddComponent<AppraiseUI>();
        appraise.Reset();
        // After 6 frames it must be active with alpha above 0.5, and about 1.3 s in it hides
        // itself.
        appraise.Show();
        Wait(0.1f);
        Assert.True(appraise.gameObject.activeSelf);
        Assert.True(appraise.GetComponent<Image>().color.a > 0.5f);
        Wait(1.2f);
        Assert.False(appraise.gameObject.activeSelf);
    }

    [Fact]
    public void BillboardTurnsFromTheCameraAndStaysAboveTheFloor()
    {
        // With the camera at z = -10 and the billboard at the origin, turning away from the camera
        // means forward.z = 1; its height must be 0.7 after one frame.
        Camera.main.transform.position = new Vector3(0, 0, -10);
        BillboardUI billboard = new GameObject("billboard").AddComponent<BillboardUI>();
        Wait(1 / 60f);
        Assert.Equal(1, billboard.transform.forward.z, 3);
        Assert.Equal(0.7f, billboard.transform.position.y);
    }

    [Fact]
    public void CountDownCountsSecondsToZero()
    {
        CountDown countDown = new GameObject("countDown").AddComponent<CountDown>();
        // Fields are set after Awake but before the first frame runs Start, so Start already sees
        // them.
        countDown.totalTime = 2;
        countDown.CountDownTime = new GameObject("time").AddComponent<Text>();
        Wait(0.05f);
        Assert.Equal("2", countDown.CountDownTime.text);
        Wait(1);
        Assert.Equal("1", countDown.CountDownTime.text);
        Wait(3);
        Assert.Equal("0", countDown.CountDownTime.text);
    }

    [Fact]
    public void GoldCollectFliesTwentyCoinsToTheTarget()
    {
        GameObject from = new GameObject("from");
        GoldCollectUI collect = new GameObject("collect").AddComponent<GoldCollectUI>();
        // Twenty coins must appear under from at once and all be gone within 3 s, each adding one
        // vibrate line.
        collect.GoldMove(from, new Vector3(0, 300, 0), 1, 100);
        Assert.Equal(20, from.transform.children.Count);
        int vibrations = game.Log.ToString().Split("vibrate").Length;
        Wait(3);
        Assert.Empty(from.transform.children);
        Assert.Equal(vibrations + 20, game.Log.ToString().Split("vibrate").Length);
    }

    [Fact]
    public void HandMovesThenStartsOver()
    {
        HandCtrl hand = new GameObject("hand").AddComponent<HandCtrl>();
        // Run(10, 5) must reach (300, 150) after 45 frames and be moving back 20 frames later.
        hand.Run(10, 5);
        Wait(45 / 60f);
        Assert.Equal(300, hand.transform.localPosition.x, 3);
        Assert.Equal(150, hand.transform.localPosition.y, 3);
        Wait(20 / 60f);
        Assert.True(hand.transform.localPosition.x < 300);
    }

    [Fact]
    public void HintMessageFloatsUpThenGoes()
    {
        // The new hint is the last active UIRoot child; it must rise above y = 20 in half a second
        // and be destroyed within 1.5 s.
        Utils.ShowHintMessage("hello");
        GameObject hint = Children("GameRoot/UIRoot").Last();
        Assert.Equal("hello", LastHint());
        Wait(0.5f);
        Assert.True(hint.transform.position.y > 20);
        Wait(1);
        Assert.False(hint);
    }

    [Fact]
    public void HintTextPulses()
    {
        // The Text is added first so HintUI finds it; over 120 frames, alpha must reach about 1
        // and end below 0.9.
        Text text = new GameObject("hintText").AddComponent<Text>();
        text.gameObject.AddComponent<HintUI>();
        float max = 0;
        for (int i = 0; i < 120; i++)
        {
            GameFixture.Frames(1);
            max = Math.Max(max, text.material.color.a);
        }
        Assert.True(max >= 0.99f && text.material.color.a < 0.9f);
    }

    [Fact]
    public void RopeSwingsBothWays()
    {
        // rotation.z is the quaternion component sin(angle/2), so for a turn about z, a peak of
        // 0.3 to 0.31 is a swing of roughly 35 to 36 degrees.
        Rope rope = new GameObject("rope").AddComponent<Rope>();
        float min = 0, max = 0;
        for (int i = 0; i < 300; i++)
        {
            GameFixture.Frames(1);
            min = Math.Min(min, rope.transform.rotation.z);
            max = Math.Max(max, rope.transform.rotation.z);
        }
        Assert.True(max > 0.3f && max < 0.31f && min < -0.3f);
    }
}
