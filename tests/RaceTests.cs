/*
 * Follows a car from the garage choice into a race: which car spawns, at which of five spawn
 * points, respawning, and the single GameManager that outlives level loads. After the garage has
 * run, GameManager.Instance holds the manager, and any manager made later is destroyed, so tests
 * read the survivor through Instance.
 */
using System;
using UnityEngine;
using Xunit;

public class RaceTests
{
    private static Vector3[] Spawns()
    {
        // Positions of spawn1 to spawn5; index rando − 1 is the chosen one.
        return Array.ConvertAll(new[] { 1, 2, 3, 4, 5 }, i => GameObject.Find("spawn" + i).transform.position);
    }

    [Fact]
    public void CarPickedInTheGarageIsTheCarThatStartsTheRace()
    {
        Host.Fresh();
        ChooseCar choose = Scenes.Garage();
        Engine.Frame(0.1f);
        // With 25 stars before the two addcarval taps, the race later starts with car 3.
        stars.now = 25;
        Host.Touch(choose.addcarval);
        Engine.Frame(0.1f);
        Host.Touch(choose.addcarval);
        Engine.Frame(0.1f);
        Host.Touch(choose.butstart);
        // main_game2 is loaded within nine frames of the start touch.
        Host.Frames(9);
        Assert.Equal("main_game2", Application.loadedLevelName);

        GameManager second = Scenes.Manager();
        Scenes.Race();
        Engine.Frame(0.1f);
        // The newer manager is destroyed, and the surviving instance sits on the Manager object.
        Assert.False(second);
        GameManager manager = GameManager.Instance;
        Assert.Same(manager, GameObject.Find("Manager").GetComponent<GameManager>());
        Assert.Equal("car3(Clone)", manager.car.name);
        Assert.Equal(Spawns()[manager.rando - 1], manager.car.transform.position);
        Assert.Contains("Analytics: Selected Vehicle, CarID 3", Host.Printed);
    }

    private static GameManager Race(int car)
    {
        Host.Fresh();
        Scenes.Garage();
        Engine.Frame(0.1f);
        // selectcar is set directly instead of through the garage buttons.
        GameManager.Instance.selectcar = car;
        Scenes.Race();
        Engine.Frame(0.1f);
        return GameManager.Instance;
    }

    [Fact]
    public void SpawnPointIsPickedAtRandomAmongAllFive()
    {
        bool[] used = new bool[5];
        // Each of 100 races with car 1 must start on a spawn point, and together they must use all
        // five; rando is 1-based.
        for (int i = 0; i < 100; i++)
        {
            GameManager manager = Race(1);
            Assert.Contains(manager.car.transform.position, Spawns());
            used[manager.rando - 1] = true;
        }
        Assert.All(used, Assert.True);
    }

    [Fact]
    public void CarOutsideOneToEightSpawnsNothing()
    {
        // Car 9 is outside 1 to 8, so no car spawns.
        Assert.Null(Race(9).car);
    }

    [Fact]
    public void RespawnTouchPutsANewCarAtASpawnPointAndDestroysTheOld()
    {
        GameManager manager = Race(2);
        GameObject old = manager.car;
        GUITexture button = Scenes.Button("respawn", 0.4f, 0.8f);
        Scenes.Add<respawn>(button.gameObject);
        Engine.Frame(0.1f);
        Host.Touch(button);
        Engine.Frame(0.1f);
        // One touch destroys the old car and spawns another car2 copy at a spawn point. A
        // Stationary touch spawns nothing.
        Assert.False(old);
        Assert.NotSame(old, manager.car);
        Assert.Equal("car2(Clone)", manager.car.name);
        Assert.Contains(manager.car.transform.position, Spawns());
        Host.Touch(button, TouchPhase.Stationary);
        GameObject current = manager.car;
        Engine.Frame(0.1f);
        Assert.Same(current, manager.car);
    }

    [Fact]
    public void OneGameManagerOutlivesLevelLoadsAndCountsOnePlay()
    {
        Host.Fresh();
        GameManager first = Scenes.Manager();
        Engine.Frame(0.1f);
        GameManager second = Scenes.Manager();
        Engine.Frame(0.1f);
        Assert.False(second);
        Assert.Same(first, GameManager.Instance);
        // The first manager survives loading garaz, and the play counter stays at 1 despite two
        // manager starts.
        Application.LoadLevel("garaz");
        Engine.Frame(0.1f);
        Assert.True(first);
        Assert.Same(first.gameObject, GameObject.Find("Manager"));
        Assert.Equal(1, PlayerPrefs.GetInt("totalplays"));
    }
}
