// Stand-in for the cross-promotion banner service (IAS), a component on "Manager": it shows no
// banner; it prints when the main banners are reset.
using UnityEngine;

public class IAS_Manager : MonoBehaviour
{
    public void ResetMainBanners()
    {
        Debug.Log("IAS: main banners reset");
    }
}
