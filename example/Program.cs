// The host: it sets the screen and the store id, builds the garage, touches the start button on
// car 1, builds the race when main_game2 loads, and drives with gas held, printing what the
// scripts did.
using UnityEngine;

Screen.width = 800;
Screen.height = 480;
Application.identifier = "com.example.policecar";
Scenes.Garage();
Engine.Frame(0.02f);
Engine.Touch(650, 98, TouchPhase.Began);
for (int i = 0; i < 100 && Application.loadedLevelName != "main_game2"; i++) Engine.Frame(0.02f);
Debug.Log("Level loaded: " + Application.loadedLevelName);

Scenes.Race();
Engine.Frame(0.02f);
GameManager manager = GameManager.Instance;
Vector3 at = manager.car.transform.position;
Debug.Log("Car " + manager.selectcar + " spawned as " + manager.car.name + " at spawn" + manager.rando
          + " (" + at.x + ", " + at.y + ", " + at.z + ")");

controlcar control = manager.car.GetComponent<controlcar>();
Engine.Touch(730, 74, TouchPhase.Began);
for (int i = 0; i < 50 && Engine.running; i++)
{
    Engine.Frame(0.02f);
    Engine.Touch(730, 74, TouchPhase.Stationary);
}
Debug.Log("Gas held: front wheel torque " + control.FrontLeftWheel.motorTorque + ", rear brake torque "
          + control.BackLeftWheel.brakeTorque + ", gear " + control.CurrentGear + ", engine pitch " + control.audio.pitch);
