/*
 * Each press-down toggles the sirens through the shared instance, if one has been set.
 */
using UnityEngine;

public class sirenButton : MonoBehaviour {
    void OnPress(bool state)
    {
        // Release calls pass false and are skipped, so one click toggles only once.
        if(state && policeSirens.Instance != null)
        {
            policeSirens.Instance.ToggleSirens();
        }
    }
}
