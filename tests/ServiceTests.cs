/*
 * Checks the ad and helper services: interstitial requests from scene start, the banner timer and
 * GameManager's in-play timer. It also covers js_tracker's forwarding of health and stunt data,
 * Razmers scaling to the screen, and three timed helpers. Request counts are read as differences
 * from AdMob_Manager.Instance.interstitialsAsked, taken before the frames run.
 */
using UnityEngine;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void SceneStartAsksForAnInterstitialAndResetsTheBanners()
    {
        Host.Fresh();
        Scenes.Manager();
        Scenes.Make<AdBannerController>("ads");
        // The count is read before the first frame, which is when the controller asks for one
        // interstitial and prints the banner reset.
        int asked = AdMob_Manager.Instance.interstitialsAsked;
        Engine.Frame(0.1f);
        Assert.Equal(asked + 1, AdMob_Manager.Instance.interstitialsAsked);
        Assert.Contains("IAS: main banners reset", Host.Printed);
    }

    [Fact]
    public void BannerTimerAsksEveryMaxwaitSeconds()
    {
        Host.Fresh();
        Scenes.Make<retimeShowBaner>("banner").maxwait = 3;
        int asked = AdMob_Manager.Instance.interstitialsAsked;
        // With maxwait 3 and 1 s frames, no request comes by 3 s and one comes at 4 s. None more
        // arrive by 7 s, and the second comes at 8 s.
        Host.Frames(3, 1);
        Assert.Equal(asked, AdMob_Manager.Instance.interstitialsAsked);
        Host.Frames(1, 1);
        Assert.Equal(asked + 1, AdMob_Manager.Instance.interstitialsAsked);
        Host.Frames(3, 1);
        Assert.Equal(asked + 1, AdMob_Manager.Instance.interstitialsAsked);
        Host.Frames(1, 1);
        Assert.Equal(asked + 2, AdMob_Manager.Instance.interstitialsAsked);
    }

    [Fact]
    public void PeriodicTimerRaisesTheInterstitialOnlyInPlay()
    {
        Host.Fresh();
        GameManager manager = Scenes.Manager();
        Engine.Frame(0.1f);
        manager.interstitialPending = false;
        // Out of play, 100 s raise nothing. In play, 50 s do not, and the 60th second raises
        // interstitialPending with interstitials allowed. After clearing, 50 s more raise nothing
        // again.
        Host.Frames(10, 10);
        Assert.False(manager.interstitialPending);
        manager.playerInGame = true;
        Host.Frames(5, 10);
        Assert.False(manager.interstitialPending);
        Host.Frames(1, 10);
        Assert.True(manager.interstitialPending);
        Assert.True(manager.allowInterstitials);
        manager.interstitialPending = false;
        Host.Frames(5, 10);
        Assert.False(manager.interstitialPending);
    }

    /// <summary>
    /// Message target: the tracker reaches these private methods by name, and health −1 or a null
    /// stunt means nothing arrived.
    /// </summary>
    private class Bonus : MonoBehaviour
    {
        public float health = -1;
        public UnityScript.Lang.Array stunt;

        private void healthReceiver(float value) { health = value; }

        private void stuntReceiver(UnityScript.Lang.Array data) { stunt = data; }
    }

    [Fact]
    public void HealthAndStuntsReachTheStoredHandlerAndAreDroppedBefore()
    {
        Host.Fresh();
        js_tracker tracker = Scenes.Make<js_tracker>("tracker");
        Bonus bonus = Scenes.Make<Bonus>("bonus");
        Engine.Frame(0.1f);
        Assert.Same(tracker, js_tracker.Instance);
        // Before a handler is stored, health and stunt data are dropped.
        tracker.recieveHealthData(40);
        tracker.recieveStuntData("jump");
        Assert.Equal(-1, bonus.health);
        Assert.Null(bonus.stunt);

        tracker.storeBonusHandler(bonus.gameObject);
        tracker.recieveHealthData(40);
        Assert.Equal(40, bonus.health);
        // Stunts arrive as a two-item array of name and value, with the value 0 when left out.
        tracker.recieveStuntData("jump", 2.5f);
        Assert.Equal(new object[] { "jump", 2.5f }, bonus.stunt);
        tracker.recieveStuntData("spin");
        Assert.Equal(new object[] { "spin", 0f }, bonus.stunt);
    }

    [Fact]
    public void TextureAndTextLayoutsScaleFromTheReferenceScreen()
    {
        Host.Fresh();
        // At 1600×960, twice the 800×480 of the other tests, the texture's inset, the text's font
        // size and its offset all double on the first frame.
        Screen.width = 1600;
        Screen.height = 960;
        GUITexture texture = Scenes.Make<GUITexture>("texture");
        texture.pixelInset = new Rect(10, 20, 100, 50);
        Scenes.Add<Razmers>(texture.gameObject);
        GUIText text = Scenes.Make<GUIText>("text");
        text.text = "abcd";
        text.fontSize = 20;
        text.pixelOffset = new Vector2(10, 20);
        Scenes.Add<Razmers>(text.gameObject).textureMode = false;
        Engine.Frame(0.1f);
        Assert.Equal(new Rect(20, 40, 200, 100), texture.pixelInset);
        Assert.Equal(40, text.fontSize);
        Assert.Equal(new Vector2(20, 40), text.pixelOffset);
    }

    [Fact]
    public void TimedHelpersHideDestroyAndSpin()
    {
        Host.Fresh();
        GameObject hint = new GameObject("hint");
        Scenes.Add<reactive>(hint);
        timedest flash = Scenes.Make<timedest>("flash");
        flash.Lifetime = 1;
        starPack pack = Scenes.Make<starPack>("pack");
        pack.visible = true;
        starPack hidden = Scenes.Make<starPack>("hidden");
        Engine.Frame(0.1f);
        // A visible starPack turns 7.5° about z in one 0.1 s frame, so its quaternion z is
        // sin(3.75°). A starPack not set visible stays unrotated.
        Assert.Equal((float)System.Math.Sin(7.5 * System.Math.PI / 360), pack.transform.rotation.z, 5);
        Assert.Equal(Quaternion.identity, hidden.transform.rotation);
        // The hint stays active through 0.5 s. At 0.6 s it is deactivated and loses its reactive
        // component.
        Host.Frames(4);
        Assert.True(hint.active);
        Host.Frames(1);
        Assert.False(hint.active);
        Assert.Null(hint.GetComponent<reactive>());
        // The flash with a 1 s lifetime is still alive at 1.0 s and destroyed at 1.1 s.
        Host.Frames(4);
        Assert.True(flash);
        Host.Frames(1);
        Assert.False(flash);
    }
}
