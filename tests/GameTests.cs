// Tests of the game's scripts, each on the example host's scene, as a player starts it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AssemblyCSharp;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor gives every test a fresh scene.
/// Parallel runs are turned off because the engine, PlayerPrefs and the game's statics are shared.
/// </summary>
public class GameTests
{
    const string Panel = "Level/Canvas/BottomPanel/Panel/";
    const string Wheel = Panel + "SettingsWheel";
    /// <summary>
    /// This collects all console output from Start on. Logged counts regex matches across the whole
    /// of it.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Start(null);
    }

    /// <summary>A fresh start of the game, as the host makes it, with PlayerPrefs from the file.</summary>
    void Start(string prefsFile)
    {
        // Output is redirected before the reset, so OnDisable messages and everything Build logs
        // land in this test's log.
        Console.SetOut(log);
        Engine.Reset();
        // A null path empties the prefs and makes Save write nowhere. A path makes Save persist,
        // so a later Start can read the values back.
        PlayerPrefs.Load(prefsFile);
        // Engine.Reset drops objects but not static fields of the game's classes. These are set
        // back before Build so the new scripts wake with fresh values.
        SettingsManager.settingsEnabled = false;
        IAPManager.IAPObtained = false;
        GameAnalytics.events.Clear();
        Advertisement.result = ShowResult.Finished;
        Host.Build();
    }

    static GameObject Get(string path) => Host.Lookup(path);
    static void Click(string path, string method, params string[] arguments) => Host.Click(path, method, arguments);
    int Logged(string pattern) => Regex.Matches(log.ToString(), pattern).Count;

    [Theory]
    [InlineData("Sound", "SoundBase")]
    [InlineData("Music", "Music")]
    public void SoundAndMusicButtonsSwitchVolumeFlagIconAndStoredChoice(string button, string source)
    {
        // For example, Sound gives ".../SettingsWheel/Sound/SoundOff", the icon passed as the
        // method's GameObject argument.
        var icon = Wheel + "/" + button + "/" + button + "Off";
        var volume = Get(source).GetComponent<AudioSource>();
        Func<bool> flag = () => button == "Sound" ? InitScript.sound : InitScript.music;
        // Opening the wheel first wakes its own SettingsManager, which is the one clicked below.
        Click(Panel + "Settings", "ShowSettings");

        // From a fresh start the choice is off, so the first click turns it on: volume 1, flag
        // true, icon hidden, stored 1. The second click turns it back off.
        Click(Wheel, button + "Off", icon);
        Assert.Equal((1f, true, false, 1), (volume.volume, flag(), Get(icon).activeSelf, PlayerPrefs.GetInt(button)));
        Click(Wheel, button + "Off", icon);
        Assert.Equal((0f, false, true, 0), (volume.volume, flag(), Get(icon).activeSelf, PlayerPrefs.GetInt(button)));
    }

    [Fact]
    public void SettingsWheelOpensAndClosesWithAClickAndIconsFollowTheSavedChoiceAfterARestart()
    {
        var file = Path.GetTempFileName();
        // GetTempFileName creates the file; deleting it leaves an unused path. The first Start
        // then begins empty, yet Save writes there.
        File.Delete(file);
        Start(file);
        Click(Panel + "Settings", "ShowSettings");
        Click(Panel + "SettingsLabel", "Tweak");
        Assert.True(Get(Wheel).activeSelf);
        Assert.True(Get(Panel + "SettingsLabel").activeSelf);
        Assert.True(Get(Wheel + "/Sound/SoundOff").activeSelf);
        // This turns sound on and stores 1. Music is never touched, so after the restart its off
        // icon still shows.
        Click(Wheel, "SoundOff", Wheel + "/Sound/SoundOff");
        Click(Panel + "Settings", "ShowSettings");
        Click(Panel + "SettingsLabel", "Tweak");
        Assert.False(Get(Wheel).activeSelf);
        Assert.False(Get(Panel + "SettingsLabel").activeSelf);
        // Every PlayOneShot line since Start counts toward this total.
        Assert.Equal(2, Logged("PlayOneShot click"));

        Start(file);
        // The prefs are already in memory, so deleting the file now changes nothing in this run.
        File.Delete(file);
        Click(Panel + "Settings", "ShowSettings");
        Assert.False(Get(Wheel + "/Sound/SoundOff").activeSelf);
        Assert.True(Get(Wheel + "/Music/MusicOff").activeSelf);
    }

    [Fact]
    public void LeavingALevelAsksFirstThenEndsTheGameAndClosesTheWheel()
    {
        Click(Panel + "Settings", "ShowSettings");
        Click(Panel + "Settings", "ShowConfirmationBeforeLeaving", Panel + "Confirmation");
        Assert.True(Get(Panel + "Confirmation").activeSelf);
        Click(Panel + "Settings", "KeepPlaying", Panel + "Confirmation");
        Assert.False(Get(Panel + "Confirmation").activeSelf);

        Click(Panel + "Settings", "ShowConfirmationBeforeLeaving", Panel + "Confirmation");
        // Set to Playing so that the change BackToMenu makes, to GameOver, can be seen.
        LevelManager.THIS.gameStatus = GameState.Playing;
        Click(Panel + "Settings", "BackToMenu");
        Assert.Equal(GameState.GameOver, LevelManager.THIS.gameStatus);
        Assert.False(Get(Wheel).activeSelf || Get(Panel + "Confirmation").activeSelf || SettingsManager.settingsEnabled);
    }

    [Fact]
    public void GemsShopShowsLoadingUntilTheInventoryArrivesAndAsksOnlyOnce()
    {
        IAPManager.IAPObtained = false;
        Click("IAPManager", "showStore");
        Assert.True(Get("CanvasGlobal/Loading").activeSelf);
        // The store answers through the GoogleIABManager's next Update, so Loading stays up until
        // a frame runs.
        Engine.Frame(Host.FrameTime);
        Assert.True(IAPManager.IAPObtained);
        Assert.False(Get("CanvasGlobal/Loading").activeSelf);

        Get("CanvasGlobal/GemsShop").SetActive(false);
        // With the inventory already obtained, the store opens without a second query. Only one
        // queryInventory line naming starterpack1 may appear.
        Click("IAPManager", "showStore");
        Assert.False(Get("CanvasGlobal/Loading").activeSelf);
        Assert.Equal(1, Logged("queryInventory .*starterpack1"));
    }

    [Fact]
    public void BuyingAPackIsRefusedAndGrantsNothing()
    {
        Click("IAPManager", "purchaseItem", AppConfig.PackageName + ".sweetpack");
        // A frame delivers any queued store answer; the refused purchase still leaves Gems at 0.
        Engine.Frame(Host.FrameTime);
        Assert.Equal(1, Logged("purchaseProduct .*sweetpack: refused"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gems"));
    }

    [Fact]
    public void SpecialOfferShowsItsPriceFollowsEnablingAndStoresARejection()
    {
        // The price comes from the specialoffer1 entry that Build put in the product table, and it
        // is already shown after Build's single frame.
        Assert.Equal("1,99€", Get("CanvasGlobal/SpecialOffer/Image/Buy/Price").GetComponent<Text>().text);
        Assert.True(SpecialOfferManager.isSpecialOffer);
        Get("CanvasGlobal/SpecialOffer").SetActive(false);
        Assert.False(SpecialOfferManager.isSpecialOffer);
        Click("CanvasGlobal/SpecialOffer", "RejectSpecialOffer");
        Assert.Equal(1, PlayerPrefs.GetInt("RejectSpecialOffer"));
    }

    [Fact]
    public void FinishedVideoGivesALifeOrAFreeBoostWithItsImage()
    {
        Click("CanvasGlobal/MoreLives", "ShowRewardedVideo");
        Assert.Equal(1, InitScript.Instance.Lifes);
        Assert.False(PlayerPrefs.HasKey("lastTimeVideoGift"));

        // With a single reward in the list, the boost given is certain to be Bomb. Gems are set to
        // 5 to show that the gift costs none.
        LevelManager.Instance.rewardsByWatchingVideo = new List<BoostType> { BoostType.Bomb };
        PlayerPrefs.SetInt("Gems", 5);
        Click("CanvasGlobal/Gift", "ShowRewardedVideo");
        Assert.True(Get("CanvasGlobal/MenuRewardedVideoResult/Image/Bomb").activeInHierarchy);
        Assert.Equal((1, 5, 1), (PlayerPrefs.GetInt("Bomb"), PlayerPrefs.GetInt("Gems"), InitScript.Instance.Lifes));
        Assert.True(PlayerPrefs.HasKey("lastTimeVideoGift"));
        // The count reads 2 because the MoreLives video above also finished.
        Assert.Equal("Design AD:Video_Reward:Complete 2", GameAnalytics.events.Last());

        Click("CanvasGlobal/Gift", "DisableBoosterVisibility");
        Assert.False(Get("CanvasGlobal/MenuRewardedVideoResult/Image/Bomb").activeSelf);
    }

    [Theory]
    [InlineData(ShowResult.Skipped, "Interrupted")]
    [InlineData(ShowResult.Failed, "NoFill")]
    public void UnfinishedVideoIsReportedAndGivesNothing(ShowResult result, string action)
    {
        // Start sets this back to Finished, so no other test sees it.
        Advertisement.result = result;
        Click("CanvasGlobal/MenuPlay", "ShowRewardedVideo");
        Assert.Equal("Design AD:Video_Reward:" + action + " 0", GameAnalytics.events.Last());
        Assert.False(Get("CanvasGlobal/MenuRewardedVideoResult").activeSelf || PlayerPrefs.HasKey("lastTimeVideoGift"));
    }

    [Fact]
    public void LivesLabelAndItsCopyFollowTheLives()
    {
        InitScript.Instance.AddLife(3);
        // The labels are written only in Update, so a frame must run after AddLife.
        Engine.Frame(Host.FrameTime);
        Assert.Equal("3", Get("CanvasGlobal/Lives").GetComponent<Text>().text);
        Assert.Equal("3", Get("CanvasGlobal/LivesCopy").GetComponent<Text>().text);
    }

    [Fact]
    public void MapScrollsOnlyWhileEnabledAndIsNeverEnabledWhilePlaying()
    {
        var camera = Get("Main Camera").transform;
        Host.Drag(30);
        Assert.Equal(0, camera.position.y);
        Click("Utils", "EnableScrolling");
        Host.Drag(30);
        // Dragging up 30 pixels moves the camera down 30. While the game is Playing, enabling
        // again leaves it there.
        Assert.Equal(-30, camera.position.y);
        Click("Utils", "DisableScrolling");
        LevelManager.THIS.gameStatus = GameState.Playing;
        Click("Utils", "EnableScrolling");
        Host.Drag(30);
        Assert.Equal(-30, camera.position.y);
    }

    [Fact]
    public void LevelEventsSayTryUntilTheLevelHasStarsThenFarm()
    {
        // Level 5 has no stars yet, so its events say "try". After 2 stars are saved, the same
        // level says "farm".
        AnalyticsManager.empiezaJuego(5);
        AnalyticsManager.pierdeJuego(5, 120);
        AnalyticsManager._mapProgressManager.SaveLevelStarsCount(5, 2);
        AnalyticsManager.empiezaJuego(5);
        AnalyticsManager.ganaJuego(5, 900);
        Assert.Equal(new[] { "Progression Start try 5", "Progression Fail try 5 120", "Progression Start farm 5", "Progression Complete farm 5 900" }, GameAnalytics.events);
    }

    [Fact]
    public void GemsEarnedAndSpentAreSourceAndSink()
    {
        AnalyticsManager.hardcoin(true, 50, "IAP", "sweetpack");
        AnalyticsManager.hardcoin(false, 10, "Boost", "Bomb");
        Assert.Equal(new[] { "Resource Source hardcoin 50 IAP sweetpack", "Resource Sink hardcoin 10 Boost Bomb" }, GameAnalytics.events);
    }

    [Fact]
    public void AdEventsCarryTheCompletedTotalAndUnknownOnesAreOnlyLogged()
    {
        // Only the first two calls become events; the invalid action and type are logged and not
        // sent.
        AnalyticsManager.anuncio("Video_Interstitial", "Complete");
        AnalyticsManager.anuncio("Fake", "Request");
        AnalyticsManager.anuncio("Video_Reward", "Watched");
        AnalyticsManager.anuncio("Banner", "Complete");
        Assert.Equal(new[] { "Design AD:Video_Interstitial:Complete 1", "Design AD:Fake:Request 1" }, GameAnalytics.events);
        Assert.Equal(1, Logged("La accion Watched no es valida"));
        Assert.Equal(1, Logged("El tipo Banner no es valido"));
    }

    [Fact]
    public void ProgressStartsEmptyAndLoadsSavedStars()
    {
        // Both arrays have TOTAL_LEVELS + 1 slots, so level numbers index them directly.
        Assert.Equal((AnalyticsManager.TOTAL_LEVELS + 1, AnalyticsManager.TOTAL_LEVELS + 1), (AnalyticsManager.estrellasNiveles.Length, AnalyticsManager.intentosNiveles.Length));
        Assert.True(PlayerPrefs.HasKey(AnalyticsManager.KEY_VIDEOS_COMPLETADOS));
        Assert.Equal(0, PlayerPrefs.GetInt(AnalyticsManager.KEY_VIDEOS_COMPLETADOS));

        AnalyticsManager._mapProgressManager.SaveLevelStarsCount(7, 3);
        // RefrescarProgreso reads the stars again from the map progress manager. A cleared level
        // reads 0, as a level never saved does.
        AnalyticsManager.RefrescarProgreso();
        Assert.Equal(3, AnalyticsManager.estrellasNiveles[7]);
        AnalyticsManager._mapProgressManager.ClearLevelProgress(7);
        AnalyticsManager.RefrescarProgreso();
        Assert.Equal(0, AnalyticsManager.estrellasNiveles[7]);
    }

    [Fact]
    public void MatchRecordIsFarmFirstTryOrAgainAndKeepsLevelAndAttempts()
    {
        // A true flag gives farmeo. A false flag gives primerIntento with 1 attempt and partida
        // with 3.
        var matches = new[] { new Partida(4, true, 1), new Partida(5, false, 1), new Partida(6, false, 3) };
        Assert.Equal(new[] { ("01_saga", "farmeo", 4, 1), ("01_saga", "primerIntento", 5, 1), ("01_saga", "partida", 6, 3) },
            matches.Select(m => (m.categoria, m.tipo, m.nivel, m.intentos)));
    }

    [Fact]
    public void RotaterTurnsByItsSpeedPerSecond()
    {
        var rotater = Get("Rotater").transform;
        var before = rotater.eulerAngles.y;
        // Two half-second frames at 90 degrees per second add 90. The comparison allows 3 decimals
        // for float sums.
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        Assert.Equal(before + 90, rotater.eulerAngles.y, 3);
    }

    [Fact]
    public void TestPushesTheRigidbodyAlongItsForward()
    {
        var cannon = Get("Cannon").transform;
        // Facing 90 degrees about y points forward along +x. A force of 100 adds 100 × 0.02 = 2 to
        // velocity, and one frame of 1 s moves x by 2. z is rounded because cos 90° is not exactly
        // 0 in floats.
        cannon.eulerAngles = new Vector3(0, 90, 0);
        Click("Cannon", "Test");
        Engine.Frame(1);
        Assert.Equal((2, 0), (Math.Round(cannon.position.x, 3), Math.Round(cannon.position.z, 3)));
    }
}
