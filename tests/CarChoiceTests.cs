/*
 * Drives the car choice screen through the stub engine. Each test builds a fresh garage and runs
 * one frame so its scripts wake and start. It then touches the arrow and start buttons and checks
 * the chosen car, the labels, the sound played, the refusal notice and when main_game2 loads. Star
 * counts go straight into stars.now before the frame that reads them.
 */
using UnityEngine;
using Xunit;

public class CarChoiceTests
{
    private static ChooseCar Garage()
    {
        Host.Fresh();
        ChooseCar choose = Scenes.Garage();
        Engine.Frame(0.1f);
        return choose;
    }

    [Fact]
    public void StartOnCarOneLoadsTheRaceWithItAfterTheLoadingScreen()
    {
        ChooseCar choose = Garage();
        Host.Touch(choose.butstart);
        Engine.Frame(0.1f);
        Assert.Equal(1, choose.csScript.selectcar);
        Assert.False(choose.csScript.isMenu);
        Assert.Equal("click", choose.audio.lastClip.name);
        Assert.NotNull(GameObject.Find("loading(Clone)"));
        // The level load is held back: nothing is loaded in the seven frames after the touch
        // frame, and main_game2 comes in the eighth.
        Host.Frames(7);
        Assert.Null(Application.loadedLevelName);
        Host.Frames(1);
        Assert.Equal("main_game2", Application.loadedLevelName);
    }

    [Fact]
    public void LockedCarRefusesAndDoesNotLoad()
    {
        ChooseCar choose = Garage();
        // Car 2 needs 15 stars, so 10 leaves it 5 short, which is the number the need2 label
        // shows.
        stars.now = 10;
        Host.Touch(choose.addcarval);
        Host.Touch(choose.butstart);
        Engine.Frame(0.1f);
        Assert.Equal(2, choose.carval);
        Assert.Equal("You need 5 more stars ! ", choose.need2.text);
        Assert.Equal("nots", choose.audio.lastClip.name);
        Assert.True(choose.notstart.active);
        // The notice stays up through three more frames and is gone after the fourth.
        Host.Frames(3);
        Assert.True(choose.notstart.active);
        Host.Frames(1);
        Assert.False(choose.notstart.active);
        Host.Frames(10);
        Assert.Null(Application.loadedLevelName);
        Assert.Equal(0, choose.csScript.selectcar);
    }

    [Fact]
    public void ArrowsWrapAroundTheSixCarsAndLabelsShowTheStars()
    {
        ChooseCar choose = Garage();
        stars.now = 42;
        // The left arrow on car 1 wraps round to car 6, and the right arrow on car 6 wraps back to
        // car 1.
        Host.Touch(choose.remcarval);
        Engine.Frame(0.1f);
        Assert.Equal(6, choose.carval);
        Assert.Equal("42/120", choose.starnow.text);
        Assert.Equal("42/120", choose.starnow1.text);
        Engine.Frame(0.1f);
        Assert.True(choose.car6.active);
        Assert.False(choose.car1.active);
        Assert.True(choose.buy6.active);
        // While car 6 is locked, the start button sits at x 555. HitTest scales x by Screen.width,
        // so the button is far off screen and no touch can reach it.
        Assert.Equal(555, choose.butstart.transform.position.x);
        Host.Touch(choose.addcarval);
        Engine.Frame(0.1f);
        Assert.Equal(1, choose.carval);
    }

    [Fact]
    public void EachCarUnlocksAtItsExactStarCount()
    {
        ChooseCar choose = Garage();
        int[] needed = { 15, 25, 55, 85, 120 };
        for (int car = 2; car <= 6; car++)
        {
            // Thresholds for cars 2 to 6: one star short keeps intbuy at 0 and the label at "1
            // more", and the exact count sets intbuy to 1.
            stars.now = needed[car - 2] - 1;
            Engine.Frame(0.1f);
            Assert.Equal(0, (int)typeof(ChooseCar).GetField("intbuy" + car).GetValue(choose));
            Assert.Equal("You need 1 more stars ! ", ((GUIText)typeof(ChooseCar).GetField("need" + car).GetValue(choose)).text);
            stars.now = needed[car - 2];
            Engine.Frame(0.1f);
            Assert.Equal(1, (int)typeof(ChooseCar).GetField("intbuy" + car).GetValue(choose));
        }
        Host.Touch(choose.addcarval);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        // Car 2 is unlocked now, so its start button is back at its place, 0.75 of the screen.
        Assert.Equal(0.75f, choose.butstart.transform.position.x);
        Host.Touch(choose.butstart);
        Host.Frames(9);
        Assert.Equal(2, choose.csScript.selectcar);
        Assert.Equal("main_game2", Application.loadedLevelName);
    }

    [Fact]
    public void TestModeLoadsItsCarAtOnce()
    {
        Host.Fresh();
        ChooseCar choose = Scenes.Garage();
        // Test mode is set before any frame runs, and no touch is given at all.
        choose.test = true;
        choose.seltestcar = 5;
        Host.Frames(9);
        Assert.Equal(5, choose.csScript.selectcar);
        Assert.Equal("main_game2", Application.loadedLevelName);
    }
}
