// The host's part: the objects that the game's scenes hold, built in code with the values that
// Unity's Inspector would give them.
using UnityEngine;

public static class Scenes
{
    public static T Add<T>(GameObject go) where T : Component
    {
        return (T)go.AddComponent(typeof(T));
    }

    public static T Make<T>(string name) where T : Component
    {
        return Add<T>(new GameObject(name));
    }

    /// <summary>A 100x100 pixel button whose lower left corner is at the given fraction of the
    /// screen.</summary>
    public static GUITexture Button(string name, float x, float y)
    {
        GUITexture button = Make<GUITexture>(name);
        button.transform.position = new Vector3(x, y, 0);
        button.pixelInset = new Rect(0, 0, 100, 100);
        return button;
    }

    /// <summary>An object out of the scene, for Instantiate to copy.</summary>
    public static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        Engine.Prefab(go);
        return go;
    }

    /// <summary>"Manager": the GameManager, the Screen_Manager and the banner service.</summary>
    public static GameManager Manager()
    {
        GameObject go = new GameObject("Manager");
        Add<Screen_Manager>(go);
        Add<IAS_Manager>(go);
        return Add<GameManager>(go);
    }

    /// <summary>A police car: a body, its sound, four wheels and the touch driving.</summary>
    public static GameObject Car(string name)
    {
        GameObject car = Prefab(name);
        Add<Rigidbody>(car);
        Add<AudioSource>(car);
        controlcar control = Add<controlcar>(car);
        control.FrontLeftWheel = Add<WheelCollider>(car);
        control.FrontRightWheel = Add<WheelCollider>(car);
        control.BackLeftWheel = Add<WheelCollider>(car);
        control.BackRightWheel = Add<WheelCollider>(car);
        control.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
        return car;
    }

    /// <summary>The garage: "Manager" with the six cars, and the car choice screen.</summary>
    public static ChooseCar Garage()
    {
        GameManager manager = Manager();
        manager.car1 = Car("car1");
        manager.car2 = Car("car2");
        manager.car3 = Car("car3");
        manager.car4 = Car("car4");
        manager.car5 = Car("car5");
        manager.car6 = Car("car6");
        ChooseCar choose = Make<ChooseCar>("ChooseCar");
        Add<AudioSource>(choose.gameObject);
        choose.click = new AudioClip { name = "click" };
        choose.nots = new AudioClip { name = "nots" };
        choose.loading = Prefab("loading");
        choose.remcarval = Button("remcarval", 0.05f, 0.1f);
        choose.addcarval = Button("addcarval", 0.3f, 0.1f);
        choose.butstart = Button("butstart", 0.75f, 0.1f);
        foreach (System.Reflection.FieldInfo field in typeof(ChooseCar).GetFields())
        {
            if (field.FieldType == typeof(GUIText)) field.SetValue(choose, Make<GUIText>(field.Name));
            else if (field.FieldType == typeof(GameObject) && field.GetValue(choose) == null)
                field.SetValue(choose, new GameObject(field.Name));
        }
        choose.notstart.SetActive(false);
        return choose;
    }

    /// <summary>The driving buttons of the race HUD.</summary>
    public static void Hud()
    {
        Button("left", 0.02f, 0.05f);
        Button("right", 0.17f, 0.05f);
        Button("reverse", 0.55f, 0.05f);
        Button("brake", 0.7f, 0.05f);
        Button("gas", 0.85f, 0.05f);
    }

    /// <summary>The race, main_game2: five spawn points, the driving buttons and the spawner.</summary>
    public static void Race()
    {
        for (int i = 1; i <= 5; i++)
            new GameObject("spawn" + i).transform.position = new Vector3(100 * i, 2, -50 * i);
        Hud();
        Make<VehicleSpawner>("VehicleSpawner");
    }
}
