/*
 * Relays health and stunt data to a stored bonus-handler object through SendMessage. The first
 * instance to wake becomes Instance. storeBonusHandler must be called first, because until then
 * every relay call does nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class js_tracker : MonoBehaviour
{
    [NonSerialized]
    public static js_tracker Instance;
    private GameObject bonusHandler;
    public js_tracker() { }
    public virtual void Awake()
    {
        if (!Instance)
            Instance = this;
    }
    public virtual void storeBonusHandler(GameObject bonusHandlerObject)
    {
        Debug.Log("Storing bonus handler!");
        bonusHandler = bonusHandlerObject;
    }
    public virtual void recieveHealthData(float health)
    {
        if (bonusHandler != null)
            bonusHandler.SendMessage("healthReceiver", health, SendMessageOptions.DontRequireReceiver);
    }
    public virtual void recieveStuntData(string recStuntName, float recStuntTime)
    {
        // The stunt payload is a two-element array holding the name and then the time.
        // DontRequireReceiver means no error is raised when the handler has no matching method.
        UnityScript.Lang.Array stuntData = new UnityScript.Lang.Array();
        stuntData.Add(recStuntName);
        stuntData.Add(recStuntTime);
        if (bonusHandler != null)
            bonusHandler.SendMessage("stuntReceiver", stuntData, SendMessageOptions.DontRequireReceiver);
    }
    public virtual void recieveStuntData(string recStuntName)
    {
        UnityScript.Lang.Array stuntData = new UnityScript.Lang.Array();
        stuntData.Add(recStuntName);
        // When no time is given, 0 is sent, so receivers always get two elements.
        stuntData.Add(0f);
        if (bonusHandler != null)
            bonusHandler.SendMessage("stuntReceiver", stuntData, SendMessageOptions.DontRequireReceiver);
    }
}
