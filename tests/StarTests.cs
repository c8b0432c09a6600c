/*
 * Tests the static star total stars.now and its save and load through updatestars and loadstars.
 * It covers the one-time unlock messages at fixed totals, recorded under keys b2 to b6, and the
 * star label. It also checks allstars hiding collected pickups, recorded under z keys. Unlocked()
 * destroys each message it finds, so every call only sees messages shown since the last.
 */
using UnityEngine;
using Xunit;

public class StarTests
{
    private static stars Counter()
    {
        Host.Fresh();
        stars counter = Scenes.Make<stars>("stars");
        // Copies of this prefab mark an unlock.
        counter.UnlockMessage = Scenes.Prefab("unlock");
        return counter;
    }

    private static bool Unlocked()
    {
        GameObject message = GameObject.Find("unlock(Clone)");
        bool shown = message;
        // Destroyed at once so a later check can't see this message again.
        Object.DestroyImmediate(message);
        return shown;
    }

    [Fact]
    public void RewardLandsAfterItsDelayAndTheMilestoneShowsOnce()
    {
        stars counter = Counter();
        GUIText label = Scenes.Make<GUIText>("label");
        Scenes.Add<StarCounterLabel>(label.gameObject);
        starsaddtest reward = Scenes.Make<starsaddtest>("reward");
        reward.RewardAmount = 15;
        reward.DelaySeconds = 1;
        // With a 1 s delay, the 15 stars are not there after ten frames (1.0 s) but are after the
        // 11th.
        Host.Frames(10);
        Assert.Equal(0, stars.now);
        Host.Frames(1);
        Assert.Equal(15, stars.now);
        Engine.Frame(0.1f);
        // The label shows the total out of 120. Reaching 15 shows the unlock once and sets b2 to
        // 1.
        Assert.Equal("15/120", label.text);
        Assert.True(Unlocked());
        Assert.Equal(1, PlayerPrefs.GetInt("b2"));
        Host.Frames(2);
        Assert.False(Unlocked());

        // The saved 15 wins over the 3 set afterwards.
        stars.updatestars();
        stars.now = 3;
        stars.loadstars();
        Assert.Equal(15, stars.now);
    }

    [Fact]
    public void MilestonesFireOnlyOnTheExactTotalAndOnlyIfNotClaimedBefore()
    {
        Counter();
        // b3 is already claimed, and loadstars with nothing saved gives 0.
        PlayerPrefs.SetInt("b3", 1);
        stars.loadstars();
        Assert.Equal(0, stars.now);
        Engine.Frame(0.1f);
        // 16 is no milestone and 25 is already claimed, so neither shows; 55, 85 and 120 each do.
        stars.now = 16;
        Engine.Frame(0.1f);
        Assert.False(Unlocked());
        stars.now = 25;
        Engine.Frame(0.1f);
        Assert.False(Unlocked());
        foreach (int milestone in new[] { 55, 85, 120 })
        {
            stars.now = milestone;
            Engine.Frame(0.1f);
            Assert.True(Unlocked());
        }
        // b2 stays 0 because 15 was never hit; b3 to b6 end at 1.
        Assert.Equal(new[] { 0, 1, 1, 1, 1 }, System.Array.ConvertAll(new[] { 2, 3, 4, 5, 6 }, i => PlayerPrefs.GetInt("b" + i)));
    }

    private static allstars Pickups()
    {
        allstars pickups = Scenes.Make<allstars>("stars");
        // Reflection fills the fields Star1 to Star120 with fresh objects.
        for (int i = 1; i <= 120; i++) typeof(allstars).GetField("Star" + i).SetValue(pickups, new GameObject("Star" + i));
        return pickups;
    }

    [Fact]
    public void TakenStarsAreHiddenAndTheRestShown()
    {
        Host.Fresh();
        PlayerPrefs.SetInt("z1", 1);
        PlayerPrefs.SetInt("z120", 1);
        allstars pickups = Pickups();
        pickups.Star2.SetActive(false);
        // Stars flagged 1 under z1 and z120 are hidden, and the rest are shown; Star2 is
        // reactivated although it started inactive.
        Engine.Frame(0.1f);
        Assert.False(pickups.Star1.active);
        Assert.True(pickups.Star2.active);
        Assert.True(pickups.Star119.active);
        Assert.False(pickups.Star120.active);

        pickups.StarHidden7 = 1;
        // Saving writes each flag: 1 for z7 from StarHidden7, 1 kept for z1, and an explicit 0 for
        // z2.
        pickups.SaveStarFlags();
        Assert.Equal(1, PlayerPrefs.GetInt("z7"));
        Assert.Equal(1, PlayerPrefs.GetInt("z1"));
        Assert.Equal(0, PlayerPrefs.GetInt("z2"));
        Assert.True(PlayerPrefs.HasKey("z2"));
    }
}
