/*
 * Positions the heading frame shown in FLIR view and shows the frame only while Flir_script.inFlir
 * is set. Start picks one pixel inset per device class, testing screen width and
 * iPhoneSettings.generation in a fixed order, and writes each field back to the GUITexture through
 * a copied Rect. In every branch the width is twice the negated x offset, so the frame is centered
 * horizontally, and the height is 0.35 of the width. A device that matches no branch keeps the
 * inset set in the scene.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_FLIR_heading_frame : MonoBehaviour
{

    public virtual void Start()
    {
        float iPadReduce;
        Rect inset;
        float iPadReduceY;
        float iPadReduceW;
        float iPadReduceH;
        int iPadStockReduce;
        int iPadStockReduceY;
        int iPadStockReduceW;
        int iPadStockReduceH;
        float iPhone6plusReduce;
        float iPhone6plusReduceY;
        float iPhone6plusReduceW;
        float iPhone6plusReduceH;
        float iPhone6Reduce;
        float iPhone6ReduceY;
        float iPhone6ReduceW;
        float iPhone6ReduceH;
        float iPad2Reduce;
        float iPad2ReduceY;
        float iPad2ReduceW;
        float iPad2ReduceH;
        float iPhoneRetinaStockReduce;
        float iPhoneRetinaStockReduceY;
        float iPhoneRetinaStockReduceW;
        float iPhoneRetinaStockReduceH;
        int iPhoneRetinaReduce;
        int iPhoneRetinaReduceY;
        int iPhoneRetinaReduceW;
        int iPhoneRetinaReduceH;
        // This test comes first, so any screen wider than 2000 pixels lands here whatever its
        // generation, and the later branches only see narrower screens.
        if ((Screen.width > 2000) || (iPhoneSettings.generation == iPhoneGeneration.iPad3Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPad4Gen))
        {
            // The 2732-pixel case is the stock inset below scaled by 1.334: 400 × 1.334 = 533.6
            // wide, 140 × 1.334 = 186.76 high, -200 × 1.334 = -266.8 for x and -670 × 1.334 =
            // -893.78 for y.
            if (Screen.width == 2732)
            {
                iPadReduce = -266.8f;
                inset = guiTexture.pixelInset;
                inset.x = iPadReduce;
                guiTexture.pixelInset = inset;
                iPadReduceY = -893.78f;
                inset = guiTexture.pixelInset;
                inset.y = iPadReduceY;
                guiTexture.pixelInset = inset;
                iPadReduceW = 533.6f;
                inset = guiTexture.pixelInset;
                inset.width = iPadReduceW;
                guiTexture.pixelInset = inset;
                iPadReduceH = 186.76f;
                inset = guiTexture.pixelInset;
                inset.height = iPadReduceH;
                guiTexture.pixelInset = inset;
            }
            else
            {
                // The stock large-screen inset is exactly twice the iPad 2 values: 400 by 140,
                // with offsets of -200 and -670.
                iPadStockReduce = -200;
                inset = guiTexture.pixelInset;
                inset.x = iPadStockReduce;
                guiTexture.pixelInset = inset;
                iPadStockReduceY = -670;
                inset = guiTexture.pixelInset;
                inset.y = iPadStockReduceY;
                guiTexture.pixelInset = inset;
                iPadStockReduceW = 400;
                inset = guiTexture.pixelInset;
                inset.width = iPadStockReduceW;
                guiTexture.pixelInset = inset;
                iPadStockReduceH = 140;
                inset = guiTexture.pixelInset;
                inset.height = iPadStockReduceH;
                guiTexture.pixelInset = inset;
            }
        }
        else
        {
            // The iPhone 6 Plus inset is the iPhone 5 inset scaled by 1.69: 200 × 1.69 = 338, 70 ×
            // 1.69 = 118.3, -100 × 1.69 = -169 and -290 × 1.69 = -490.1.
            if ((iPhoneSettings.generation == iPhoneGeneration.iPhone6Plus) || (Screen.width == 1920))
            {
                iPhone6plusReduce = -169f;
                inset = guiTexture.pixelInset;
                inset.x = iPhone6plusReduce;
                guiTexture.pixelInset = inset;
                iPhone6plusReduceY = -490.1f;
                inset = guiTexture.pixelInset;
                inset.y = iPhone6plusReduceY;
                guiTexture.pixelInset = inset;
                iPhone6plusReduceW = 338f;
                inset = guiTexture.pixelInset;
                inset.width = iPhone6plusReduceW;
                guiTexture.pixelInset = inset;
                iPhone6plusReduceH = 118.3f;
                inset = guiTexture.pixelInset;
                inset.height = iPhone6plusReduceH;
                guiTexture.pixelInset = inset;
            }
            else
            {
                // The iPhone 6 inset scales the same base by 1.17: 200 × 1.17 = 234, 70 × 1.17 =
                // 81.9, -100 × 1.17 = -117 and -290 × 1.17 = -339.3.
                if ((iPhoneSettings.generation == iPhoneGeneration.iPhone6) || (Screen.width == 1334))
                {
                    iPhone6Reduce = -117f;
                    inset = guiTexture.pixelInset;
                    inset.x = iPhone6Reduce;
                    guiTexture.pixelInset = inset;
                    iPhone6ReduceY = -339.3f;
                    inset = guiTexture.pixelInset;
                    inset.y = iPhone6ReduceY;
                    guiTexture.pixelInset = inset;
                    iPhone6ReduceW = 234f;
                    inset = guiTexture.pixelInset;
                    inset.width = iPhone6ReduceW;
                    guiTexture.pixelInset = inset;
                    iPhone6ReduceH = 81.9f;
                    inset = guiTexture.pixelInset;
                    inset.height = iPhone6ReduceH;
                    guiTexture.pixelInset = inset;
                }
                else
                {
                    // The iPad 2 and first iPad mini share the iPhone 5 size of 200 by 70 but sit
                    // lower, with y at -335 instead of -290.
                    if ((iPhoneSettings.generation == iPhoneGeneration.iPad2Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPadMini1Gen))
                    {
                        iPad2Reduce = -100;
                        inset = guiTexture.pixelInset;
                        inset.x = iPad2Reduce;
                        guiTexture.pixelInset = inset;
                        iPad2ReduceY = -335;
                        inset = guiTexture.pixelInset;
                        inset.y = iPad2ReduceY;
                        guiTexture.pixelInset = inset;
                        iPad2ReduceW = 200;
                        inset = guiTexture.pixelInset;
                        inset.width = iPad2ReduceW;
                        guiTexture.pixelInset = inset;
                        iPad2ReduceH = 70;
                        inset = guiTexture.pixelInset;
                        inset.height = iPad2ReduceH;
                        guiTexture.pixelInset = inset;
                    }
                    else
                    {
                        // This branch matches by generation or by an 1136-pixel-wide screen, and
                        // the 960-pixel branch below sets the same four values.
                        if ((iPhoneSettings.generation == iPhoneGeneration.iPhone5) || (Screen.width == 1136))
                        {
                            iPhoneRetinaReduce = -100;
                            inset = guiTexture.pixelInset;
                            inset.x = iPhoneRetinaReduce;
                            guiTexture.pixelInset = inset;
                            iPhoneRetinaReduceY = -290;
                            inset = guiTexture.pixelInset;
                            inset.y = iPhoneRetinaReduceY;
                            guiTexture.pixelInset = inset;
                            iPhoneRetinaReduceW = 200;
                            inset = guiTexture.pixelInset;
                            inset.width = iPhoneRetinaReduceW;
                            guiTexture.pixelInset = inset;
                            iPhoneRetinaReduceH = 70;
                            inset = guiTexture.pixelInset;
                            inset.height = iPhoneRetinaReduceH;
                            guiTexture.pixelInset = inset;
                        }
                        else
                        {
                            // The iPhone 4 group and 960-pixel screens are the last case tested;
                            // anything narrower that matched nothing above is left unchanged.
                            if ((iPhoneSettings.generation == iPhoneGeneration.iPhone4) || (iPhoneSettings.generation == iPhoneGeneration.iPhone4S) || (iPhoneSettings.generation == iPhoneGeneration.iPodTouch4Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPodTouch5Gen) || (Screen.width == 960))
                            {
                                iPhoneRetinaStockReduce = -100;
                                inset = guiTexture.pixelInset;
                                inset.x = iPhoneRetinaStockReduce;
                                guiTexture.pixelInset = inset;
                                iPhoneRetinaStockReduceY = -290;
                                inset = guiTexture.pixelInset;
                                inset.y = iPhoneRetinaStockReduceY;
                                guiTexture.pixelInset = inset;
                                iPhoneRetinaStockReduceW = 200;
                                inset = guiTexture.pixelInset;
                                inset.width = iPhoneRetinaStockReduceW;
                                guiTexture.pixelInset = inset;
                                iPhoneRetinaStockReduceH = 70;
                                inset = guiTexture.pixelInset;
                                inset.height = iPhoneRetinaStockReduceH;
                                guiTexture.pixelInset = inset;
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void Update()
    {
        // Visibility follows the static inFlir flag each frame, so the frame appears and
        // disappears with FLIR mode without any other call.
        if (Flir_script.inFlir == true)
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
