/*
 * Drives a car1 copy, built over the HUD scene, through touches on its named buttons and through
 * set wheel rpm. After each 0.1 s frame it checks wheel torque, braking, steering, gear and
 * engine-sound pitch. Car() and Press() each end with one frame, so every assertion reads values
 * after the car has reacted.
 */
using UnityEngine;
using Xunit;

public class DrivingTests
{
    /// <summary>
    /// Resets state, builds the HUD and a car1 copy, then runs one frame so the car's setup, such
    /// as its centre of mass, has run before any assertion.
    /// </summary>
    private static controlcar Car()
    {
        Host.Fresh();
        Scenes.Hud();
        controlcar car = Object.Instantiate(Scenes.Car("car1")).GetComponent<controlcar>();
        Engine.Frame(0.1f);
        return car;
    }

    private static void Press(string button)
    {
        // Touches the GUITexture of the object found by this name; the frame after lets the car
        // read the touch.
        Host.Touch(GameObject.Find(button).guiTexture);
        Engine.Frame(0.1f);
    }

    [Fact]
    public void ButtonsSetTorqueBrakingAndSteeringUntilATouchEnds()
    {
        controlcar car = Car();
        Assert.Equal(new Vector3(0, -0.75f, 0.25f), car.rigidbody.centerOfMass);
        Press("gas");
        // Gas gives both front wheels 230 / 4.31 ≈ 53.36 of motor torque, and reverse later gives
        // the same amount negated.
        Assert.Equal(230f / 4.31f, car.FrontLeftWheel.motorTorque);
        Assert.Equal(230f / 4.31f, car.FrontRightWheel.motorTorque);
        Press("left");
        Assert.Equal(-15f, car.FrontLeftWheel.steerAngle);
        Press("right");
        Assert.Equal(15f, car.FrontRightWheel.steerAngle);
        Press("brake");
        Assert.Equal(90f, car.BackLeftWheel.brakeTorque);
        Assert.Equal(90f, car.BackRightWheel.brakeTorque);
        Press("reverse");
        Assert.Equal(-230f / 4.31f, car.FrontLeftWheel.motorTorque);

        // An Ended touch at (400, 400) zeroes torque, brake and steering on the next frame.
        Engine.Touch(400, 400, TouchPhase.Ended);
        Engine.Frame(0.1f);
        Assert.Equal(0f, car.FrontLeftWheel.motorTorque);
        Assert.Equal(0f, car.BackLeftWheel.brakeTorque);
        Assert.Equal(0f, car.FrontLeftWheel.steerAngle);
    }

    [Fact]
    public void GearsShiftOnEngineRpmAndPitchIsCappedAtTwo()
    {
        controlcar car = Car();
        // Both front wheels report 800 rpm, and gear reads 1 on the next frame.
        car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 800;
        Engine.Frame(0.1f);
        Assert.Equal(1, car.CurrentGear);
        // Pitch reads the cap of 2 on the first frame and 800 × 2.71 / 3000 + 1 ≈ 1.7227 one frame
        // later.
        Assert.Equal(2f, car.audio.pitch);
        Engine.Frame(0.1f);
        Assert.Equal(800 * 2.71f / 3000 + 1, car.audio.pitch, 4);

        car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 5000;
        Engine.Frame(0.1f);
        Assert.Equal(1, car.CurrentGear);

        // Falling to 100 rpm keeps gear 1, but 300 rpm gives gear 0.
        car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 100;
        Engine.Frame(0.1f);
        Assert.Equal(1, car.CurrentGear);

        car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 300;
        Engine.Frame(0.1f);
        Assert.Equal(0, car.CurrentGear);
    }
}
