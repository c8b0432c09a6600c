/*
 * Tracks a shared star count and shows an unlock message the first time the count sits at one of
 * five milestone values. The static now holds the count for all scripts, and updatestars and
 * loadstars save it to and read it from the "stars" preference. Each instance keeps five claimed
 * flags. These are restored in Start and written back whenever one is claimed, so each message
 * appears once across sessions.
 */
using System;

[Serializable]
public class stars : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static int now;
    public object numb;
    public UnityEngine.GameObject UnlockMessage;
    public int Milestone15Claimed;
    public int Milestone25Claimed;
    public int Milestone55Claimed;
    public int Milestone85Claimed;
    public int Milestone120Claimed;
    [NonSerialized]
    public static int Inters;
    [NonSerialized]
    public static bool can;

    public virtual void Start()
    {
        load();
    }

    public static void updatestars()
    {
        UnityEngine.PlayerPrefs.SetInt("stars", now);
    }

    public static void loadstars()
    {
        if (UnityEngine.PlayerPrefs.HasKey("stars"))
            now = UnityEngine.PlayerPrefs.GetInt("stars");
    }

    public virtual void Update()
    {
        // Only exact equality triggers a milestone. A count that steps from 10 to 20 never fires
        // the one at 15.
        if (((now == 15) && Milestone15Claimed == 0))
        {
            UnityEngine.Object.Instantiate(UnlockMessage);
            Milestone15Claimed = 1;
            save();
        }

        if (((now == 25) && Milestone25Claimed == 0))
        {
            UnityEngine.Object.Instantiate(UnlockMessage);
            Milestone25Claimed = 1;
            save();
        }

        if (((now == 55) && Milestone55Claimed == 0))
        {
            UnityEngine.Object.Instantiate(UnlockMessage);
            Milestone55Claimed = 1;
            save();
        }

        if (((now == 85) && Milestone85Claimed == 0))
        {
            UnityEngine.Object.Instantiate(UnlockMessage);
            Milestone85Claimed = 1;
            save();
        }

        if (((now == 120) && Milestone120Claimed == 0))
        {
            UnityEngine.Object.Instantiate(UnlockMessage);
            Milestone120Claimed = 1;
            save();
        }
    }

    /// <summary>
    /// All five flags are written together, each under its own key.
    /// </summary>
    public virtual void save()
    {
        UnityEngine.PlayerPrefs.SetInt("b2", Milestone15Claimed);
        UnityEngine.PlayerPrefs.SetInt("b3", Milestone25Claimed);
        UnityEngine.PlayerPrefs.SetInt("b4", Milestone55Claimed);
        UnityEngine.PlayerPrefs.SetInt("b5", Milestone85Claimed);
        UnityEngine.PlayerPrefs.SetInt("b6", Milestone120Claimed);
    }

    public virtual void load()
    {
        // GetInt returns 0 for an absent key, so on first run every milestone counts as unclaimed.
        Milestone15Claimed = UnityEngine.PlayerPrefs.GetInt("b2");
        Milestone25Claimed = UnityEngine.PlayerPrefs.GetInt("b3");
        Milestone55Claimed = UnityEngine.PlayerPrefs.GetInt("b4");
        Milestone85Claimed = UnityEngine.PlayerPrefs.GetInt("b5");
        Milestone120Claimed = UnityEngine.PlayerPrefs.GetInt("b6");
    }
}
