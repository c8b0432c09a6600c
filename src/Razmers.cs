/*
 * Rescales a GUITexture or GUIText laid out for an 800 by 480 screen to fit the current screen.
 * Start records the element's authored position and size, then computes how 800 and 480 compare
 * with the real screen size. Balans then divides each recorded value by those ratios. textureMode
 * chooses which component is read and written.
 */
using System;
using UnityEngine;
[Serializable]
public class Razmers : MonoBehaviour
{
    public float posX;
    public float posY;
    public float shirina;
    public float vysota;
    public float scrinWidth;
    public float scrinHeight;
    public float scrinBalansWidth;
    public float scrinBalansHeight;
    public bool textureMode;
    public Razmers()
    {
        textureMode = true;
    }
    public virtual void Start()
    {
        Rect screenRect;
        if (textureMode)
        {
            posX = guiTexture.pixelInset.x;
            posY = guiTexture.pixelInset.y;
            shirina = guiTexture.pixelInset.width;
            vysota = guiTexture.pixelInset.height;
        }
        else
        {
            posX = guiText.pixelOffset.x;
            posY = guiText.pixelOffset.y;
            screenRect = guiText.GetScreenRect();
            shirina = screenRect.width;
            vysota = screenRect.height;
        }
        scrinWidth = Screen.width;
        scrinHeight = Screen.height;
        // On a 1600 by 960 screen both ratios are 0.5, so a posX of 100 becomes 200 and a width of
        // 50 becomes 100.
        scrinBalansWidth = 800f / scrinWidth;
        scrinBalansHeight = 480f / scrinHeight;
        Balans();
    }
    public virtual void Balans()
    {
        if (textureMode)
        {
            // pixelInset returns a Rect copy, so each field is set on the copy and then written
            // back.
            Rect inset = guiTexture.pixelInset;
            inset.x = posX / scrinBalansWidth;
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.y = posY / scrinBalansHeight;
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.width = shirina / scrinBalansWidth;
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.height = vysota / scrinBalansHeight;
            guiTexture.pixelInset = inset;
        }
        else
        {
            // In text mode the measured text height becomes the font size, and the int cast
            // truncates any fraction.
            guiText.fontSize = (int)(vysota / scrinBalansHeight);
            Vector2 offset = guiText.pixelOffset;
            offset.x = posX / scrinBalansWidth;
            guiText.pixelOffset = offset;
            offset = guiText.pixelOffset;
            offset.y = posY / scrinBalansHeight;
            guiText.pixelOffset = offset;
        }
    }
}
