/*
 * Exercises MenuControl buttons clicked through OnMouseUp and startdeactive screens touched
 * through their GUITexture. It checks pages opened, quitting, camera and screen swaps, hiding of
 * the UI Root and GUI objects, and delayed level loads. Roots() must run before a screen is built,
 * since it resets the engine and creates the two roots whose state the tests read.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    private static MenuControl Button(string screenName)
    {
        // Object name and screenName are the same, so one string picks the button's action.
        MenuControl button = Scenes.Make<MenuControl>(screenName);
        button.screenName = screenName;
        return button;
    }

    private static void Click(Component button)
    {
        // RequireReceiver makes the call fail if the object has no OnMouseUp handler.
        button.gameObject.SendMessage("OnMouseUp", null, SendMessageOptions.RequireReceiver);
    }

    [Fact]
    public void MoreGamesAndRateOpenTheirAddressesQuitQuitsAndUnknownNamesLog()
    {
        Host.Fresh();
        Application.identifier = "com.example.policecar";
        Scenes.Manager();
        // Each of the four is clicked in turn. moregames and rate each open a store page, with
        // rate's built from Application.identifier. settings is not a known name and only logs,
        // and quit stops the engine.
        MenuControl[] buttons = { Button("moregames"), Button("rate"), Button("settings"), Button("quit") };
        Engine.Frame(0.1f);
        foreach (MenuControl button in buttons) Click(button);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Host.Printed);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.policecar", Host.Printed);
        Assert.Contains("Unknown menu control option!", Host.Printed);
        Assert.False(Engine.running);
    }

    [Fact]
    public void NextSwapsCamerasAndScreens()
    {
        Host.Fresh();
        GameManager manager = Scenes.Manager();
        MenuControl next = Button("next");
        next.click = Scenes.Prefab("click");
        next.select = new GameObject("select");
        next.camera_enable = Scenes.Make<Camera>("garage camera");
        next.camera_enable.enabled = false;
        next.camera_disable = Scenes.Make<Camera>("menu camera");
        next.screen_enable = new GameObject("garage screen");
        next.screen_enable.SetActive(false);
        next.screen_disable = new GameObject("menu screen");
        Engine.Frame(0.1f);
        // The click spawns a copy of the click prefab and hands select to manager.deact. It also
        // enables the garage camera and screen and disables the menu ones.
        Click(next);
        Assert.NotNull(GameObject.Find("click(Clone)"));
        Assert.Same(next.select, manager.deact);
        Assert.True(next.camera_enable.enabled);
        Assert.False(next.camera_disable.enabled);
        Assert.True(next.screen_enable.active);
        Assert.False(next.screen_disable.active);
    }

    [Fact]
    public void StartScreenIsHiddenWhileTheGameIsPaused()
    {
        Host.Fresh();
        GameManager manager = Scenes.Manager();
        MenuControl start = Button("start");
        // On start, a start button flags the manager as in the menu and passes its screen as
        // deact.
        start.isStart = true;
        start.nowScreen = new GameObject("menu screen");
        Engine.Frame(0.1f);
        Assert.True(manager.isMenu);
        Assert.Same(start.nowScreen, manager.deact);
        // The screen follows Time.timeScale: hidden at 0, shown again at 1.
        Time.timeScale = 0;
        Engine.Frame(0.1f);
        Assert.False(start.nowScreen.active);
        Time.timeScale = 1;
        Engine.Frame(0.1f);
        Assert.True(start.nowScreen.active);
    }

    private static (GameObject, GameObject) Roots()
    {
        Host.Fresh();
        // Both roots exist before any startdeactive starts.
        return (new GameObject("UI Root"), new GameObject("GUI"));
    }

    private static startdeactive Screen(string screenName)
    {
        GUITexture button = Scenes.Button(screenName, 0.5f, 0.5f);
        startdeactive screen = Scenes.Add<startdeactive>(button.gameObject);
        screen.screenName = screenName;
        // Every screen built here gets IsNoScreen and a loading prefab.
        screen.IsNoScreen = true;
        screen.loading = Scenes.Prefab("loading");
        return screen;
    }

    [Fact]
    public void MessageHidesTheGuiForThreeAndAHalfSecondsThenGoes()
    {
        (GameObject ui, GameObject gui) = Roots();
        startdeactive message = Scenes.Make<startdeactive>("message");
        message.ismesenge = true;
        // Thirty-five frames (3.5 s) keep the GUI hidden. The 36th shows it again, leaves UI Root
        // on and destroys the message.
        Host.Frames(35);
        Assert.False(gui.active);
        Host.Frames(1);
        Assert.True(gui.active);
        Assert.True(ui.active);
        Assert.False(message);
    }

    [Fact]
    public void NoRestoresTheRootsAndRemovesTheMenu()
    {
        (GameObject ui, GameObject gui) = Roots();
        GameObject menu = new GameObject("CoMen 99(Clone)");
        startdeactive no = Screen("no");
        Engine.Frame(0.1f);
        ui.SetActive(false);
        gui.SetActive(false);
        // Touching no reactivates both roots and destroys the CoMen 99(Clone) object.
        Host.Touch(no.guiTexture);
        Engine.Frame(0.1f);
        Assert.True(ui.active);
        Assert.True(gui.active);
        Assert.False(menu);
    }

    [Theory]
    [InlineData("yes", "main_menu", true, true)]
    [InlineData("gar", "garaz", false, true)]
    [InlineData("gar3", "garaz2", false, true)]
    [InlineData("gar2", "garaz", false, false)]
    public void ButtonsShowLoadingThenLoadTheirLevel(string screenName, string level, bool uiShown, bool guiShown)
    {
        (GameObject ui, GameObject gui) = Roots();
        startdeactive button = Screen(screenName);
        Engine.Frame(0.1f);
        Host.Touch(button.guiTexture);
        Engine.Frame(0.1f);
        // The frame after the touch shows a loading copy and applies the case's root states.
        Assert.NotNull(GameObject.Find("loading(Clone)"));
        Assert.Equal(uiShown, ui.active);
        Assert.Equal(guiShown, gui.active);
        // The level is not loaded after seven more frames and is loaded on the next, the ninth 0.1
        // s frame after the touch.
        Host.Frames(7);
        Assert.Null(Application.loadedLevelName);
        Host.Frames(1);
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Fact]
    public void OwnScreenHidesBothRoots()
    {
        (GameObject ui, GameObject gui) = Roots();
        Scenes.Make<startdeactive>("own").isown = true;
        // Both roots stay on after 0.01 s and are off by 0.06 s.
        Engine.Frame(0.01f);
        Assert.True(ui.active);
        Engine.Frame(0.05f);
        Assert.False(ui.active);
        Assert.False(gui.active);
    }
}
