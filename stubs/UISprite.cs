// Stand-in for NGUI's UISprite: a widget component that shows the sprite of that name.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
}
