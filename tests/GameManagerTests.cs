/*
 * Checks GameManager's play counter, saved data, stack of UI prefabs, scene loading and the
 * dialogs shown once a level is loaded, along with score, health and interstitial flags. Manager()
 * wires each UI prefab field so Shown() can find its copy by name. Tests move time with 0.1 s
 * frames and read what the manager printed through Host.Printed.
 */
using UnityEngine;
using Xunit;

public class GameManagerTests
{
    /// <summary>A started GameManager with its UI prefabs, each named after its field.</summary>
    private static GameManager Manager()
    {
        Host.Fresh();
        GameManager manager = Scenes.Manager();
        // Reflection gives every public field ending in _Prefab, plus AI_Vehicles, a prefab of the
        // same name, so each shown copy is named after its field plus (Clone).
        foreach (System.Reflection.FieldInfo field in typeof(GameManager).GetFields())
            if (field.Name.EndsWith("_Prefab") || field.Name == "AI_Vehicles")
                field.SetValue(manager, Scenes.Prefab(field.Name));
        // One frame runs the manager's start, which already counts a play.
        Engine.Frame(0.1f);
        return manager;
    }

    private static bool Shown(string prefab)
    {
        // Relies on UnityEngine.Object's bool conversion, which is false for a missing or
        // destroyed object.
        return GameObject.Find(prefab + "(Clone)");
    }

    [Fact]
    public void EachStartCountsAPlay()
    {
        Host.Fresh();
        // A stored count of 4 becomes 5 after the start frame. That frame also prints the count,
        // keeps the screen awake and marks an interstitial as pending.
        PlayerPrefs.SetInt("totalplays", 4);
        GameManager manager = Scenes.Manager();
        Engine.Frame(0.1f);
        Assert.Equal(5, manager.getIntData("totalplays"));
        Assert.Contains("This is your 5 play!", Host.Printed);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.True(manager.interstitialPending);
    }

    [Fact]
    public void FirstStartPrintsTheFirstPlay()
    {
        Manager();
        Assert.Contains("This is your 1 play!", Host.Printed);
    }

    [Fact]
    public void SavedDataIsStoredOverwrittenAndReadBack()
    {
        GameManager manager = Manager();
        // Unset keys read as an empty string and 0.
        Assert.Equal("", manager.getStringData("name"));
        Assert.Equal(0, manager.getIntData("level"));
        manager.setStringData("name", "Ann");
        manager.setIntData("level", 3);
        // Only a write to a key that already holds data prints the overwrite notice.
        Assert.DoesNotContain("Overwriting save data for name..", Host.Printed);
        manager.setStringData("name", "Bo");
        manager.setIntData("level", 4);
        Assert.Contains("Overwriting save data for name..", Host.Printed);
        Assert.Contains("Overwriting save data for level..", Host.Printed);
        Assert.Equal("Bo", manager.getStringData("name"));
        Assert.Equal(4, manager.getIntData("level"));
    }

    [Fact]
    public void UiPrefabsAreShownAndRemovedLastFirstOrAllAtOnce()
    {
        GameManager manager = Manager();
        manager.removeLastPrefab();
        // Removing from an empty stack logs the message and does nothing else.
        Assert.Contains("Attempted to remove last prefab but no UI prefabs were in the scene!", Host.Printed);
        // The source prefab is scaled to 2, yet its shown copy has scale 1, so displayPrefab sets
        // the copy's local scale.
        manager.MainMenu_Prefab.transform.localScale = new Vector3(2, 2, 2);
        manager.displayPrefab(manager.MainMenu_Prefab);
        manager.displayPrefab(manager.Controls_Prefab);
        manager.isRadioOpen = true;
        Assert.Equal(1, GameObject.Find("MainMenu_Prefab(Clone)").transform.localScale.x);
        // Removes only the most recent copy (Controls) and clears isRadioOpen.
        manager.removeLastPrefab();
        Assert.False(Shown("Controls_Prefab"));
        Assert.True(Shown("MainMenu_Prefab"));
        Assert.False(manager.isRadioOpen);
        manager.displayPrefab(manager.Radio_Prefab);
        manager.removeAllPrefabs();
        Assert.False(Shown("MainMenu_Prefab") || Shown("Radio_Prefab"));
    }

    [Fact]
    public void LoadSceneShowsLoadingLoadsTheLevelThenItsDialogs()
    {
        GameManager manager = Manager();
        manager.displayPrefab(manager.Radio_Prefab);
        // loadScene drops the shown Radio copy and shows Loading at once. The level loads on the
        // next frame, and one frame later Loading gives way to the main menu.
        manager.loadScene("Main");
        Assert.False(Shown("Radio_Prefab"));
        Assert.True(Shown("Loading_Prefab"));
        Engine.Frame(0.1f);
        Assert.Equal("Main", Application.loadedLevelName);
        Engine.Frame(0.1f);
        Assert.False(Shown("Loading_Prefab"));
        Assert.True(Shown("MainMenu_Prefab"));
        // An empty name is refused with a log line that quotes it.
        manager.loadScene("");
        Assert.Contains("Attempted to load invalid scene! ()", Host.Printed);
    }

    [Fact]
    public void CityShowsTheControlsAndTrafficOrTheVehicleChoice()
    {
        GameManager manager = Manager();
        // A score of 5 is reset to 0 once the city dialogs run.
        manager.increaseScore(5);
        manager.StartCoroutine(manager.loadingCompleteDialogs("TheCity"));
        Engine.Frame(0.1f);
        Assert.True(Shown("Controls_Prefab"));
        Assert.True(Shown("AI_Vehicles"));
        Assert.Equal(0, manager.score);

        // With selection enabled and two vehicles, the selection screen appears at once, without a
        // frame, instead of the controls.
        manager.enableVehicleSelect = true;
        manager.availableVehicles.AddRange(new[] { manager.car1, manager.car2 });
        manager.removeAllPrefabs();
        manager.StartCoroutine(manager.loadingCompleteDialogs("TheCity"));
        Assert.True(Shown("VehicleSel_Prefab"));
        Assert.False(Shown("Controls_Prefab"));
        // Choosing vehicle 2 and then leaving stores 2 under selectedVehicle and closes the
        // screen.
        manager.selectVehicle(2);
        manager.exitVehicleSelect();
        Assert.Equal(2, PlayerPrefs.GetInt("selectedVehicle"));
        Assert.False(Shown("VehicleSel_Prefab"));

        // With one vehicle left, the selection is skipped and the controls show.
        manager.availableVehicles.RemoveAt(1);
        manager.removeAllPrefabs();
        manager.StartCoroutine(manager.loadingCompleteDialogs("TheCity"));
        Assert.False(Shown("VehicleSel_Prefab"));
        Assert.True(Shown("Controls_Prefab"));
    }

    [Fact]
    public void InitialWaitsForTheAdThenShowsTheMainMenu()
    {
        GameManager manager = Manager();
        // Interstitials are allowed while Loading is shown. Twenty frames (2 s) later they are
        // disallowed and the main menu replaces Loading.
        manager.StartCoroutine(manager.loadingCompleteDialogs("Initial"));
        Assert.True(manager.allowInterstitials);
        Assert.True(Shown("Loading_Prefab"));
        Host.Frames(20);
        Assert.False(manager.allowInterstitials);
        Assert.False(Shown("Loading_Prefab"));
        Assert.True(Shown("MainMenu_Prefab"));

        // With no interstitial pending, the Initial path shows no Loading at all.
        manager.interstitialPending = false;
        manager.removeAllPrefabs();
        manager.StartCoroutine(manager.loadingCompleteDialogs("Initial"));
        Assert.False(Shown("Loading_Prefab"));
    }

    [Fact]
    public void RetryWaitsForTheAdThenShowsTheHudInPlay()
    {
        GameManager manager = Manager();
        manager.StartCoroutine(manager.loadingCompleteDialogs("RetryLevel"));
        Assert.True(Shown("Loading_Prefab"));
        // Loading stays for as long as interstitialPending is true. Once it is cleared, two frames
        // are enough to show the HUD and mark the player in play.
        Host.Frames(10);
        Assert.True(Shown("Loading_Prefab"));
        manager.interstitialPending = false;
        Host.Frames(2);
        Assert.False(Shown("Loading_Prefab"));
        Assert.True(Shown("MobileHUD_Prefab"));
        Assert.True(manager.playerInGame);
    }

    [Fact]
    public void ScoreAddsUpAndNoHealthLeftEndsTheLevel()
    {
        GameManager manager = Manager();
        manager.playerInGame = true;
        // Scores add, negatives included: 10 + (−3) = 7.
        manager.increaseScore(10);
        manager.increaseScore(-3);
        Assert.Equal(7, manager.score);
        manager.healthEnabled = true;
        // Health of 0.5 shows nothing; only 0 ends the level.
        manager.updateHealth(0.5f);
        Assert.False(Shown("Loading_Prefab"));
        manager.updateHealth(0);
        Assert.False(manager.playerInGame);
        Assert.True(Shown("Loading_Prefab"));
        // Loading is shown at once, and the level-end screen replaces it after 21 frames.
        Host.Frames(21);
        Assert.False(Shown("Loading_Prefab"));
        Assert.True(Shown("LevelEnd_Prefab"));
    }

    [Fact]
    public void HealthIsIgnoredWhileItIsOff()
    {
        GameManager manager = Manager();
        manager.playerInGame = true;
        // healthEnabled is not set here, so zero health neither ends play nor shows the level end,
        // even after 30 frames.
        manager.updateHealth(0);
        Host.Frames(30);
        Assert.True(manager.playerInGame);
        Assert.False(Shown("LevelEnd_Prefab"));
    }
}
