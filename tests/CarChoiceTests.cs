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
        Host.Frames(7);
        Assert.Null(Application.loadedLevelName);
        Host.Frames(1);
        Assert.Equal("main_game2", Application.loadedLevelName);
    }

    [Fact]
    public void LockedCarRefusesAndDoesNotLoad()
    {
        ChooseCar choose = Garage();
        stars.now = 10;
        Host.Touch(choose.addcarval);
        Host.Touch(choose.butstart);
        Engine.Frame(0.1f);
        Assert.Equal(2, choose.carval);
        Assert.Equal("You need 5 more stars ! ", choose.need2.text);
        Assert.Equal("nots", choose.audio.lastClip.name);
        Assert.True(choose.notstart.active);
        Host.Frames(3);
        Assert.True(choose.notstart.active);
        Host.Frames(1);
        Assert.False(choose.notstart.active);
        Host.Frames(10);
        Assert.Null(Application.loadedLevelName);
        Assert.Equal(0, choose.csScript.selectcar);
    }
}
