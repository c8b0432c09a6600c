/*
 * Drives a four-wheeled car from on-screen touch buttons. Each frame, Update turns touches into
 * throttle, brake and steering values and estimates engine RPM from the front wheels and the
 * current gear. ShiftGears may then change the gear, after which Update sets the engine sound
 * pitch and applies torque. Drive reaches only the front wheels and braking only the rear ones.
 * GearRatio must be non-empty and CurrentGear must be a valid index into it.
 */
using System;

[Serializable]
public class controlcar : UnityEngine.MonoBehaviour
{
    public UnityEngine.WheelCollider FrontLeftWheel;
    public UnityEngine.WheelCollider FrontRightWheel;
    public UnityEngine.WheelCollider BackLeftWheel;
    public UnityEngine.WheelCollider BackRightWheel;
    public UnityEngine.GUITexture gasButton;
    public UnityEngine.GUITexture brakeButton;
    public UnityEngine.GUITexture leftTurnButton;
    public UnityEngine.GUITexture rightTurnButton;
    public UnityEngine.GUITexture reverseButton;
    /// <summary>
    /// Throttle direction: 1 forward, -1 reverse, 0 none.
    /// </summary>
    public int motorInputTouch;
    /// <summary>
    /// Rear brake torque. It starts at 200, but touch handling switches it between 90 and 0.
    /// </summary>
    public float brakePower = 200;
    public float[] GearRatio;
    public int CurrentGear;
    public float EngineTorque = 230f;
    public float MaxEngineRPM = 3000f;
    public float MinEngineRPM = 1000f;
    private float EngineRPM;

    public virtual void Awake()
    {
        // Each named object must exist in the scene, because Find's result is dereferenced
        // directly.
        gasButton = UnityEngine.GameObject.Find("gas").guiTexture;
        brakeButton = UnityEngine.GameObject.Find("brake").guiTexture;
        leftTurnButton = UnityEngine.GameObject.Find("left").guiTexture;
        rightTurnButton = UnityEngine.GameObject.Find("right").guiTexture;
        reverseButton = UnityEngine.GameObject.Find("reverse").guiTexture;
    }

    public virtual void Start()
    {
        // Moves the centre of mass 0.75 down and 0.25 forward in the body's local space.
        rigidbody.centerOfMass = rigidbody.centerOfMass + new UnityEngine.Vector3(0f, -0.75f, 0.25f);
    }

    public virtual void Update()
    {
        // A Began touch over a button sets its value. Any Ended touch, wherever it lifts, clears
        // every value, so lifting one finger releases all held buttons.
        foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
        {
            if (((touch.phase == UnityEngine.TouchPhase.Began) && gasButton.HitTest(touch.position)))
            {
                motorInputTouch = 1;
            }
            else
            {
                if (((touch.phase == UnityEngine.TouchPhase.Ended) && (((object) gasButton) != null)))
                {
                    motorInputTouch = 0;
                }
            }

            if (((touch.phase == UnityEngine.TouchPhase.Began) && brakeButton.HitTest(touch.position)))
            {
                brakePower = 90;
            }
            else
            {
                if (((touch.phase == UnityEngine.TouchPhase.Ended) && (((object) brakeButton) != null)))
                {
                    brakePower = 0;
                }
            }

            if (((touch.phase == UnityEngine.TouchPhase.Began) && leftTurnButton.HitTest(touch.position)))
            {
                // Negative degrees steer left, and both front wheels share one angle.
                FrontLeftWheel.steerAngle =  -15f;
                FrontRightWheel.steerAngle =  -15f;
            }
            else
            {
                if (((touch.phase == UnityEngine.TouchPhase.Ended) && (((object) leftTurnButton) != null)))
                {
                    FrontLeftWheel.steerAngle = 0f;
                    FrontRightWheel.steerAngle = 0f;
                }
            }

            if (((touch.phase == UnityEngine.TouchPhase.Began) && rightTurnButton.HitTest(touch.position)))
            {
                FrontLeftWheel.steerAngle = 15f;
                FrontRightWheel.steerAngle = 15f;
            }
            else
            {
                if (((touch.phase == UnityEngine.TouchPhase.Ended) && (((object) rightTurnButton) != null)))
                {
                    FrontLeftWheel.steerAngle = 0f;
                    FrontRightWheel.steerAngle = 0f;
                }
            }

            if (((touch.phase == UnityEngine.TouchPhase.Began) && reverseButton.HitTest(touch.position)))
            {
                // Reverse shares motorInputTouch with gas, so whichever of the two was pressed
                // last wins.
                motorInputTouch =  -1;
            }
            else
            {
                if (((touch.phase == UnityEngine.TouchPhase.Ended) && (((object) reverseButton) != null)))
                {
                    motorInputTouch = 0;
                }
            }
        }

        // For example, wheels at 400 and 600 rpm in a gear of ratio 4 give 500 × 4 = 2000.
        EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear];
        ShiftGears();
        // Abs makes reverse raise pitch too. For example, 2000 / 3000 + 1 ≈ 1.67, and the result
        // is capped at 2.
        audio.pitch = UnityEngine.Mathf.Abs((EngineRPM / MaxEngineRPM)) + 1f;
        if (audio.pitch > 2f) { audio.pitch = 2f; }

        // A higher ratio gives less torque: 230 / 4 = 57.5, which is then multiplied by the
        // throttle direction.
        FrontLeftWheel.motorTorque = ((EngineTorque / GearRatio[CurrentGear]) * motorInputTouch);
        FrontRightWheel.motorTorque = ((EngineTorque / GearRatio[CurrentGear]) * motorInputTouch);
        BackRightWheel.brakeTorque = brakePower;
        BackLeftWheel.brakeTorque = brakePower;
    }

    /// <summary>
    /// Acts only when EngineRPM leaves the Min–Max band. Candidates use the front-left wheel alone,
    /// not the average.
    /// </summary>
    public virtual void ShiftGears()
    {
        int AppropriateGear = 0;
        if ((EngineRPM >= MaxEngineRPM))
        {
            AppropriateGear = CurrentGear;
            // The upshift takes the first index whose ratio keeps RPM below the maximum. With
            // ratios {4, 3, 2} at 800 rpm, 3200 fails and 2400 passes, so gear 1 is chosen.
            for (int i = 0; i < GearRatio.Length; i++)
            {
                if (((FrontLeftWheel.rpm * GearRatio[i]) < MaxEngineRPM))
                {
                    AppropriateGear = i;
                    break;
                }
            }

            CurrentGear = AppropriateGear;
        }

        if ((EngineRPM <= MinEngineRPM))
        {
            AppropriateGear = CurrentGear;
            // The downshift scans from the last index and takes the first ratio that lifts RPM
            // above the minimum. If none does, the gear stays.
            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (((FrontLeftWheel.rpm * GearRatio[j]) > MinEngineRPM))
                {
                    AppropriateGear = j;
                    break;
                }
            }

            CurrentGear = AppropriateGear;
        }
    }
}
