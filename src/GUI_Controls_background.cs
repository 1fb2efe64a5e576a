/*
 * Shows a background texture only while free-flight mode is active. Start sizes and centers the
 * GUITexture's pixel inset by device, assigns tex and hides the texture; Update then turns it on
 * or off every frame from ControlsInfo.freeflight.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_Controls_background : MonoBehaviour
{
    public Texture2D tex;

    public virtual void Start()
    {
        int x;
        int y;
        int width;
        int height;
        Rect inset;
        // Screens wider than 2000 pixels and third- and fourth-generation iPads get a 1024-pixel
        // square. An offset of minus half the size centers the square on the object's position.
        if ((Screen.width > 2000) || (iPhoneSettings.generation == iPhoneGeneration.iPad3Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPad4Gen))
        {
            x = -512;
            // pixelInset is a Rect struct, so each edit is made on a copy and written back;
            // changing the copy alone would leave the texture as it was.
            inset = guiTexture.pixelInset;
            inset.x = x;
            guiTexture.pixelInset = inset;
            y = -512;
            inset = guiTexture.pixelInset;
            inset.y = y;
            guiTexture.pixelInset = inset;
            width = 1024;
            inset = guiTexture.pixelInset;
            inset.width = width;
            guiTexture.pixelInset = inset;
            height = 1024;
            inset = guiTexture.pixelInset;
            inset.height = height;
            guiTexture.pixelInset = inset;
        }
        else
        {
            // The iPad 2 and first iPad mini, the iPhone 5 or any 1136-pixel-wide screen, and the
            // iPhone 4 group or any 960-pixel-wide screen all get the same centered 512-pixel
            // square.
            if ((iPhoneSettings.generation == iPhoneGeneration.iPad2Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPadMini1Gen))
            {
                x = -256;
                inset = guiTexture.pixelInset;
                inset.x = x;
                guiTexture.pixelInset = inset;
                y = -256;
                inset = guiTexture.pixelInset;
                inset.y = y;
                guiTexture.pixelInset = inset;
                width = 512;
                inset = guiTexture.pixelInset;
                inset.width = width;
                guiTexture.pixelInset = inset;
                height = 512;
                inset = guiTexture.pixelInset;
                inset.height = height;
                guiTexture.pixelInset = inset;
            }
            else
            {
                if ((iPhoneSettings.generation == iPhoneGeneration.iPhone5) || (Screen.width == 1136))
                {
                    x = -256;
                    inset = guiTexture.pixelInset;
                    inset.x = x;
                    guiTexture.pixelInset = inset;
                    y = -256;
                    inset = guiTexture.pixelInset;
                    inset.y = y;
                    guiTexture.pixelInset = inset;
                    width = 512;
                    inset = guiTexture.pixelInset;
                    inset.width = width;
                    guiTexture.pixelInset = inset;
                    height = 512;
                    inset = guiTexture.pixelInset;
                    inset.height = height;
                    guiTexture.pixelInset = inset;
                }
                else
                {
                    // A device that matches none of these tests keeps the inset set in the scene.
                    if ((iPhoneSettings.generation == iPhoneGeneration.iPhone4) || (iPhoneSettings.generation == iPhoneGeneration.iPhone4S) || (iPhoneSettings.generation == iPhoneGeneration.iPodTouch4Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPodTouch5Gen) || (Screen.width == 960))
                    {
                        x = -256;
                        inset = guiTexture.pixelInset;
                        inset.x = x;
                        guiTexture.pixelInset = inset;
                        y = -256;
                        inset = guiTexture.pixelInset;
                        inset.y = y;
                        guiTexture.pixelInset = inset;
                        width = 512;
                        inset = guiTexture.pixelInset;
                        inset.width = width;
                        guiTexture.pixelInset = inset;
                        height = 512;
                        inset = guiTexture.pixelInset;
                        inset.height = height;
                        guiTexture.pixelInset = inset;
                    }
                }
            }
        }
        // The texture starts hidden, and Update sets its visibility from the first frame on.
        guiTexture.texture = tex;
        guiTexture.enabled = false;
    }

    public virtual void Update()
    {
        // Visibility is recomputed every frame, so it follows freeflight with no other call
        // needed.
        if (ControlsInfo.freeflight == true)
        {
            guiTexture.enabled = true;
        }
        else
        {
            guiTexture.enabled = false;
        }
    }

    public virtual void Main()
    {
    }
}
