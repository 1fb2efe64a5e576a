using System;
using UnityEngine;

/// <summary>
/// Controls backdrop image, sized per device at start and shown only in free flight.
/// </summary>
[Serializable]
public class GUI_Controls_background : MonoBehaviour
{
    public Texture2D tex;

    public virtual void Start()
    {
        int iPadReduce;
        Rect bc;
        int iPadReduceY;
        Rect bd;
        int iPad4Reduce;
        Rect be;
        int iPad4ReduceY;
        Rect bf;
        int iPhoneRetinaReduce;
        Rect bi;
        int iPhoneRetinaReduceY;
        Rect bj;
        int iPhone5Reduce;
        Rect bk;
        int iPhone5ReduceY;
        Rect bl;
        int iPhone6Reduce;
        Rect bm;
        int iPhone6ReduceY;
        Rect bn;
        int iPhone6plusReduce;
        Rect bo;
        int iPhone6plusReduceY;
        Rect bp;
        // Screens wider than 2000 get the 1024 size whatever their generation, so this test must
        // come first. Each inset sets x and y to minus half the size, centring the image on the
        // object: a width of 1024 starts at -512.
        if ((Screen.width > 2000) || (iPhoneSettings.generation == iPhoneGeneration.iPad3Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPad4Gen))
        {
            iPadReduce = -512;
            // Rect is a struct, so each field is changed on a copy and written back. Each step
            // rereads pixelInset, so earlier writes persist.
            bc = guiTexture.pixelInset;
            bc.x = iPadReduce;
            guiTexture.pixelInset = bc;
            iPadReduceY = -512;
            bd = guiTexture.pixelInset;
            bd.y = iPadReduceY;
            guiTexture.pixelInset = bd;
            iPad4Reduce = 1024;
            be = guiTexture.pixelInset;
            be.width = iPad4Reduce;
            guiTexture.pixelInset = be;
            iPad4ReduceY = 1024;
            bf = guiTexture.pixelInset;
            bf.height = iPad4ReduceY;
            guiTexture.pixelInset = bf;
        }
        else
        {
            // The iPad 2 and the first iPad mini get the 512 square.
            if ((iPhoneSettings.generation == iPhoneGeneration.iPad2Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPadMini1Gen))
            {
                iPhoneRetinaReduce = -256;
                bi = guiTexture.pixelInset;
                bi.x = iPhoneRetinaReduce;
                guiTexture.pixelInset = bi;
                iPhoneRetinaReduceY = -256;
                bj = guiTexture.pixelInset;
                bj.y = iPhoneRetinaReduceY;
                guiTexture.pixelInset = bj;
                iPhone5Reduce = 512;
                bk = guiTexture.pixelInset;
                bk.width = iPhone5Reduce;
                guiTexture.pixelInset = bk;
                iPhone5ReduceY = 512;
                bl = guiTexture.pixelInset;
                bl.height = iPhone5ReduceY;
                guiTexture.pixelInset = bl;
            }
            else
            {
                // The 1136 and 960 branches both give a 512 square centred at -256.
                if ((iPhoneSettings.generation == iPhoneGeneration.iPhone5) || (Screen.width == 1136))
                {
                    iPhone5Reduce = -256;
                    bm = guiTexture.pixelInset;
                    bm.x = iPhone5Reduce;
                    guiTexture.pixelInset = bm;
                    iPhoneRetinaReduce = -256;
                    bi = guiTexture.pixelInset;
                    bi.y = iPhoneRetinaReduce;
                    guiTexture.pixelInset = bi;
                    iPhone6Reduce = 512;
                    bn = guiTexture.pixelInset;
                    bn.width = iPhone6Reduce;
                    guiTexture.pixelInset = bn;
                    iPhone6ReduceY = 512;
                    bl = guiTexture.pixelInset;
                    bl.height = iPhone6ReduceY;
                    guiTexture.pixelInset = bl;
                }
                else
                {
                    // A device that matches none of these keeps the inset set in the editor.
                    if ((iPhoneSettings.generation == iPhoneGeneration.iPhone4) || (iPhoneSettings.generation == iPhoneGeneration.iPhone4S) || (iPhoneSettings.generation == iPhoneGeneration.iPodTouch4Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPodTouch5Gen) || (Screen.width == 960))
                    {
                        iPhone6Reduce = -256;
                        bm = guiTexture.pixelInset;
                        bm.x = iPhone6Reduce;
                        guiTexture.pixelInset = bm;
                        iPhone6ReduceY = -256;
                        bl = guiTexture.pixelInset;
                        bl.y = iPhone6ReduceY;
                        guiTexture.pixelInset = bl;
                        iPhone6plusReduce = 512;
                        bo = guiTexture.pixelInset;
                        bo.width = iPhone6plusReduce;
                        guiTexture.pixelInset = bo;
                        iPhone6plusReduceY = 512;
                        bp = guiTexture.pixelInset;
                        bp.height = iPhone6plusReduceY;
                        guiTexture.pixelInset = bp;
                    }
                }
            }
        }
        // The texture is assigned only after sizing, and stays hidden until Update sees free
        // flight.
        guiTexture.texture = tex;
        guiTexture.enabled = false;
    }

    public virtual void Update()
    {
        // This is checked every frame, so the backdrop follows freeflight both on and off.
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
