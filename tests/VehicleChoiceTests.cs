/*
 * Tests the vehicle selection screen through a scene with three available vehicles and three icon
 * and background sprite pairs. Button presses are simulated by sending OnClick to new
 * vehiclePropertySelect objects. The assertions check the sprite names,
 * GameManager.Instance.selectedVehicle and the first material on a car body.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class VehicleChoiceTests
{
    /// <summary>
    /// The three vehicles make vehicle numbers 1 to 3 the valid range, and each index has one icon
    /// and one background sprite; one 0.1 frame passes before the screen is returned.
    /// </summary>
    private static vehicleSelectionManager Screen()
    {
        Host.Fresh();
        GameManager manager = Scenes.Manager();
        manager.availableVehicles.AddRange(new[] { new GameObject("a"), new GameObject("b"), new GameObject("c") });
        vehicleSelectionManager selection = Scenes.Make<vehicleSelectionManager>("VehicleSel");
        for (int i = 1; i <= 3; i++)
        {
            selection.vehicleIcons.Add(Scenes.Make<UISprite>("icon" + i));
            selection.vehicleBGIcons.Add(Scenes.Make<UISprite>("background" + i));
        }
        Engine.Frame(0.1f);
        return selection;
    }

    /// <summary>
    /// Each click creates a new button object, and DontRequireReceiver means a missing OnClick
    /// handler causes no error.
    /// </summary>
    private static void Click(vehiclePropertySelect.selectedButton property)
    {
        vehiclePropertySelect button = Scenes.Make<vehiclePropertySelect>(property.ToString());
        button.selectedProperty = property;
        button.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    }

    private static List<string> Names(List<UISprite> sprites)
    {
        return sprites.ConvertAll(s => s.spriteName);
    }

    [Fact]
    public void OpensOnAFreshStartInRed()
    {
        vehicleSelectionManager selection = Screen();
        Assert.Equal(new[] { "VehicleSelect_1_red", "VehicleSelect_2_red", "VehicleSelect_3_red" }, Names(selection.vehicleIcons));
        // On a fresh start no background sprite is set, so no vehicle is highlighted.
        Assert.Equal(new string[] { null, null, null }, Names(selection.vehicleBGIcons));
    }

    [Fact]
    public void ButtonsSetVehicleAndColourAndTheIconsFollow()
    {
        vehicleSelectionManager selection = Screen();
        Click(vehiclePropertySelect.selectedButton.vehicle_2);
        Click(vehiclePropertySelect.selectedButton.colour_green);
        Assert.Equal(2, GameManager.Instance.selectedVehicle);
        Assert.Equal(new[] { "VehicleSelect_1_green", "VehicleSelect_2_green", "VehicleSelect_3_green" }, Names(selection.vehicleIcons));
        // Vehicle number 2 highlights index 1, so the vehicle number is one-based and the sprite
        // lists are zero-based.
        Assert.Equal(new[] { "EmptySquareButton", "EmptySquareButtonSelected", "EmptySquareButton" }, Names(selection.vehicleBGIcons));
        Click(vehiclePropertySelect.selectedButton.vehicle_3);
        Assert.Equal("EmptySquareButtonSelected", selection.vehicleBGIcons[2].spriteName);
        Click(vehiclePropertySelect.selectedButton.colour_black);
        Assert.Equal("VehicleSelect_1_black", selection.vehicleIcons[0].spriteName);
    }

    [Fact]
    public void VehicleNumbersPastTheAvailableOnesAreRefused()
    {
        Screen();
        // 3 equals the count of available vehicles and is accepted, while 4 is refused and leaves
        // the selection at 3.
        GameManager.Instance.selectVehicle(3);
        GameManager.Instance.selectVehicle(4);
        Assert.Equal(3, GameManager.Instance.selectedVehicle);
    }

    private static carBodyColourSet Body(int materials)
    {
        carBodyColourSet body = Scenes.Make<carBodyColourSet>("body");
        // The renderer starts with two placeholder materials, so the check can tell whether slot 0
        // was replaced.
        Scenes.Add<MeshRenderer>(body.gameObject).materials = new[] { new Material(), new Material() };
        for (int i = 0; i < materials; i++) body.availableTextures.Add(new Material());
        Engine.Frame(0.1f);
        return body;
    }

    [Fact]
    public void BodyTakesTheMaterialOfTheChosenColourOrTheFirstOfFewerThanFive()
    {
        Screen();
        Click(vehiclePropertySelect.selectedButton.colour_yellow);
        carBodyColourSet body = Body(5);
        // With five materials yellow picks index 3, and with only four the body uses index 0;
        // Assert.Same compares instances, not equal values.
        Assert.Same(body.availableTextures[3], body.GetComponent<MeshRenderer>().materials[0]);
        body = Body(4);
        Assert.Same(body.availableTextures[0], body.GetComponent<MeshRenderer>().materials[0]);
    }
}
