/*
 * Covers three HUD behaviours: the control-mode button with the scaling of HUD objects, the C-key
 * camera switcher with its smooth follower, and the police siren flares with their toggle button.
 * Each case starts from Host.Fresh and builds only the objects a behaviour reaches for. It runs a
 * frame so their start code sees them, then steps 0.1 s frames.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
    [Fact]
    public void TouchStepsTouchAndTiltModesAndTheHudGroupsFollow()
    {
        Host.Fresh();
        // ControlMode starts at 1 on a button at the screen centre.
        GUITexture button = Scenes.Button("controls", 0.5f, 0.5f);
        controlsa mode = Scenes.Add<controlsa>(button.gameObject);
        mode.ControlMode = 1;
        scalg hud = Scenes.Make<scalg>("HUD");
        // The four group objects are kept in the order the active-state assertions compare.
        GameObject[] groups = { hud.AccelHudRoot = new GameObject("AccelHudRoot"), hud.AccelHudLeft = new GameObject("AccelHudLeft"),
                                hud.TouchHudRoot = new GameObject("TouchHudRoot"), hud.TouchHudAlt = new GameObject("TouchHudAlt") };
        newsize small = Scenes.Make<newsize>("small");
        Engine.Frame(0.1f);
        // The first frame scales the HUD root and the small object and sets the small object's z
        // to 5; the groups start as on, on, on, off.
        Assert.Equal(new Vector3(0.003611111f, 0.003611111f, 1), hud.transform.localScale);
        Assert.Equal(new Vector3(0.0025f, 0.0025f, 1), small.transform.localScale);
        Assert.Equal(5, small.transform.position.z);
        Assert.Equal(new[] { true, true, true, false }, System.Array.ConvertAll(groups, g => g.active));

        // A tap turns on accelerometerControls and inverts the groups to off, off, off, on.
        Host.Touch(button);
        Host.Frames(2);
        Assert.True(CarMain.accelerometerControls);
        Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(groups, g => g.active));

        // A second tap returns to ControlMode 1 with accelerometer controls off. A Moved touch
        // does not step the mode.
        Host.Touch(button);
        Host.Frames(3);
        Assert.Equal(1, mode.ControlMode);
        Assert.False(CarMain.accelerometerControls);
        Host.Touch(button, TouchPhase.Moved);
        Host.Frames(2);
        Assert.Equal(1, mode.ControlMode);
    }

    /// <summary>
    /// Builds three viewpoint anchors, with anchor 1 at (0, 5, −10) as the follower's target.
    /// Camera, follower and switcher all go on one object named Main Camera.
    /// </summary>
    private static (CameraSwitcher, CamSmoothFollow, Transform[]) Camera()
    {
        Host.Fresh();
        Transform[] anchors = { new GameObject("view0").transform, new GameObject("view1").transform, new GameObject("view2").transform };
        anchors[1].position = new Vector3(0, 5, -10);
        GameObject go = new GameObject("Main Camera");
        Scenes.Add<UnityEngine.Camera>(go);
        CamSmoothFollow smooth = Scenes.Add<CamSmoothFollow>(go);
        smooth.target = anchors[1];
        CameraSwitcher switcher = Scenes.Add<CameraSwitcher>(go);
        switcher.cameras.AddRange(anchors);
        Engine.Frame(0.1f);
        return (switcher, smooth, anchors);
    }

    [Fact]
    public void KeyCStepsTheViewpointsAndWraps()
    {
        (CameraSwitcher switcher, CamSmoothFollow smooth, Transform[] anchors) = Camera();
        // At viewpoint 0 the far plane is 900 and the follower is off; the camera takes anchor 0's
        // position each frame.
        Assert.Equal(900f, switcher.camera.far);
        Assert.False(smooth.enabled);
        anchors[0].position = new Vector3(1, 1, 1);
        Engine.Frame(0.1f);
        Assert.Equal(anchors[0].position, switcher.transform.position);

        // Each C press advances one viewpoint, and 2 wraps to 0. Only viewpoint 1 enables the
        // follower; the near plane is 0.2 there and 0.15 at viewpoint 0.
        Engine.Key(KeyCode.C);
        Engine.Frame(0.1f);
        Assert.Equal(1, switcher.curCamID);
        Assert.Equal(0.2f, switcher.camera.near);
        Assert.True(smooth.enabled);
        Engine.Key(KeyCode.C);
        Engine.Frame(0.1f);
        Assert.Equal(2, switcher.curCamID);
        Assert.False(smooth.enabled);
        Engine.Key(KeyCode.C);
        Engine.Frame(0.1f);
        Assert.Equal(0, switcher.curCamID);
        Assert.Equal(0.15f, switcher.camera.near);
    }

    [Fact]
    public void ViewpointOneEasesTowardItsTarget()
    {
        (CameraSwitcher switcher, CamSmoothFollow smooth, Transform[] anchors) = Camera();
        Engine.Frame(0.1f);
        Assert.Equal(Vector3.zero, switcher.transform.position);
        Engine.Key(KeyCode.C);
        Host.Frames(2);
        // Two frames after the key, the camera is halfway to (0, 5, −10). Each later frame closes
        // half the remaining gap, so y goes 2.5 then 3.75.
        Assert.Equal(new Vector3(0, 2.5f, -5), switcher.transform.position);
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(0, 3.75f, -7.5f), switcher.transform.position);
    }

    private static float[] Brightness(policeSirens sirens)
    {
        // Brightness of each flare, in list order.
        return sirens.Sirens.ConvertAll(s => s.brightness).ToArray();
    }

    private static policeSirens Sirens()
    {
        Host.Fresh();
        policeSirens sirens = Scenes.Make<policeSirens>("Sirens");
        // Three flares, plus an AudioSource on the siren object.
        for (int i = 0; i < 3; i++) sirens.Sirens.Add(Scenes.Make<LensFlare>("flare" + i));
        sirens.sirenAudio = Scenes.Add<AudioSource>(sirens.gameObject);
        return sirens;
    }

    [Fact]
    public void LightsFlashInTurnAndTheCycleRestartsAfterTheLast()
    {
        policeSirens sirens = Sirens();
        Engine.Frame(0.1f);
        // With 0.1 s frames, light 1 is on after the first frame, light 2 by 0.6 s and light 3 at
        // 1.2 s. At 1.3 s light 1 goes dark as the cycle restarts.
        Assert.Equal(new[] { 0.5f, 0, 0 }, Brightness(sirens));
        Host.Frames(5);
        Assert.Equal(new[] { 0.5f, 0.5f, 0 }, Brightness(sirens));
        Host.Frames(5);
        Assert.Equal(new[] { 0.5f, 0.5f, 0 }, Brightness(sirens));
        Host.Frames(1);
        Assert.Equal(new[] { 0.5f, 0.5f, 0.5f }, Brightness(sirens));
        Host.Frames(1);
        Assert.Equal(new[] { 0, 0.5f, 0.5f }, Brightness(sirens));
    }

    [Fact]
    public void PressTogglesTheFlaresAndTheAudio()
    {
        policeSirens sirens = Sirens();
        GameObject button = new GameObject("siren button");
        Scenes.Add<sirenButton>(button);
        Engine.Frame(0.1f);
        // A press down turns every flare and the audio off; ten frames later the brightness reads
        // 0.5, 0, 0.
        button.SendMessage("OnPress", true, SendMessageOptions.RequireReceiver);
        Assert.All(sirens.Sirens, s => Assert.False(s.enabled));
        Assert.False(sirens.sirenAudio.enabled);
        Host.Frames(10);
        Assert.Equal(new[] { 0.5f, 0, 0 }, Brightness(sirens));
        // A release changes nothing. The next press down turns flares and audio back on, and five
        // frames later the first two flares are lit.
        button.SendMessage("OnPress", false, SendMessageOptions.RequireReceiver);
        Assert.False(sirens.sirenAudio.enabled);
        button.SendMessage("OnPress", true, SendMessageOptions.RequireReceiver);
        Assert.All(sirens.Sirens, s => Assert.True(s.enabled));
        Assert.True(sirens.sirenAudio.enabled);
        Host.Frames(5);
        Assert.Equal(new[] { 0.5f, 0.5f, 0 }, Brightness(sirens));
    }
}
