using System;
using UnityEngine;

/// <summary>
/// Heading frame for the FLIR view, placed per device at start and shown only while inFlir is set.
/// </summary>
[Serializable]
public class GUI_FLIR_heading_frame : MonoBehaviour
{

    public virtual void Start()
    {
        float iPadReduce;
        Rect bu;
        float iPadReduceY;
        Rect bv;
        float iPadReduceW;
        Rect bw;
        float iPadReduceH;
        Rect bx;
        int iPadStockReduce;
        Rect by;
        int iPadStockReduceY;
        Rect bz;
        int iPadStockReduceW;
        Rect ca;
        int iPadStockReduceH;
        Rect cb;
        float iPhone6plusReduce;
        Rect cc;
        float iPhone6plusReduceY;
        Rect cd;
        float iPhone6plusReduceW;
        Rect ce;
        float iPhone6plusReduceH;
        Rect cf;
        float iPhone6Reduce;
        Rect cg;
        float iPhone6ReduceY;
        Rect ch;
        float iPhone6ReduceW;
        Rect ci;
        float iPhone6ReduceH;
        Rect cj;
        float iPad2Reduce;
        float iPad2ReduceY;
        float iPad2ReduceW;
        float iPad2ReduceH;
        float iPhoneRetinaStockReduce;
        Rect ck;
        float iPhoneRetinaStockReduceY;
        Rect cl;
        float iPhoneRetinaStockReduceW;
        Rect cm;
        float iPhoneRetinaStockReduceH;
        Rect cn;
        int iPhoneRetinaReduce;
        Rect co;
        int iPhoneRetinaReduceY;
        Rect cp;
        int iPhoneRetinaReduceW;
        Rect cq;
        int iPhoneRetinaReduceH;
        Rect cr;
        // Screens wider than 2000 take this branch first, whatever their generation. In every
        // branch the height is 0.35 of the width, and x is minus half the width, centring the
        // frame horizontally: a width of 533.6 gives x -266.8 and height 186.76.
        if ((Screen.width > 2000) || (iPhoneSettings.generation == iPhoneGeneration.iPad3Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPad4Gen))
        {
            // On a 2732-wide screen the width is about 0.1953 of the screen (2732 × 0.1953 ≈
            // 533.6). The 400 below is the same share of 2048.
            if (Screen.width == 2732)
            {
                iPadReduce = -266.8f;
                // Rect is a struct, so each field is set on a copy and written back.
                bu = guiTexture.pixelInset;
                bu.x = iPadReduce;
                guiTexture.pixelInset = bu;
                // Here y is 4.786 frame heights below the anchor: 186.76 × 4.786 ≈ 893.78, and a
                // height of 140 gives 670.
                iPadReduceY = -893.78f;
                bv = guiTexture.pixelInset;
                bv.y = iPadReduceY;
                guiTexture.pixelInset = bv;
                iPadReduceW = 533.6f;
                bw = guiTexture.pixelInset;
                bw.width = iPadReduceW;
                guiTexture.pixelInset = bw;
                iPadReduceH = 186.76f;
                bx = guiTexture.pixelInset;
                bx.height = iPadReduceH;
                guiTexture.pixelInset = bx;
            }
            else
            {
                iPadStockReduce = -200;
                by = guiTexture.pixelInset;
                by.x = iPadStockReduce;
                guiTexture.pixelInset = by;
                iPadStockReduceY = -670;
                bz = guiTexture.pixelInset;
                bz.y = iPadStockReduceY;
                guiTexture.pixelInset = bz;
                iPadStockReduceW = 400;
                ca = guiTexture.pixelInset;
                ca.width = iPadStockReduceW;
                guiTexture.pixelInset = ca;
                iPadStockReduceH = 140;
                cb = guiTexture.pixelInset;
                cb.height = iPadStockReduceH;
                guiTexture.pixelInset = cb;
            }
        }
        else
        {
            // Width 338 is about 0.176 of 1920. The y offset is 4.143 heights: 118.3 × 4.143 ≈
            // 490.1.
            if ((iPhoneSettings.generation == iPhoneGeneration.iPhone6Plus) || (Screen.width == 1920))
            {
                iPhone6plusReduce = -169f;
                cc = guiTexture.pixelInset;
                cc.x = iPhone6plusReduce;
                guiTexture.pixelInset = cc;
                iPhone6plusReduceY = -490.1f;
                cd = guiTexture.pixelInset;
                cd.y = iPhone6plusReduceY;
                guiTexture.pixelInset = cd;
                iPhone6plusReduceW = 338f;
                ce = guiTexture.pixelInset;
                ce.width = iPhone6plusReduceW;
                guiTexture.pixelInset = ce;
                iPhone6plusReduceH = 118.3f;
                cf = guiTexture.pixelInset;
                cf.height = iPhone6plusReduceH;
                guiTexture.pixelInset = cf;
            }
            else
            {
                // This uses the same proportions at 1334 wide: 234 × 81.9, with y at -339.3.
                if ((iPhoneSettings.generation == iPhoneGeneration.iPhone6) || (Screen.width == 1334))
                {
                    iPhone6Reduce = -117f;
                    cg = guiTexture.pixelInset;
                    cg.x = iPhone6Reduce;
                    guiTexture.pixelInset = cg;
                    iPhone6ReduceY = -339.3f;
                    ch = guiTexture.pixelInset;
                    ch.y = iPhone6ReduceY;
                    guiTexture.pixelInset = ch;
                    iPhone6ReduceW = 234f;
                    ci = guiTexture.pixelInset;
                    ci.width = iPhone6ReduceW;
                    guiTexture.pixelInset = ci;
                    iPhone6ReduceH = 81.9f;
                    cj = guiTexture.pixelInset;
                    cj.height = iPhone6ReduceH;
                    guiTexture.pixelInset = cj;
                }
                else
                {
                    // This is half the 400 × 140 size, with y at -335 to keep the 4.786 ratio.
                    if ((iPhoneSettings.generation == iPhoneGeneration.iPad2Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPadMini1Gen))
                    {
                        iPad2Reduce = -100;
                        ck = guiTexture.pixelInset;
                        ck.x = iPad2Reduce;
                        guiTexture.pixelInset = ck;
                        iPad2ReduceY = -335;
                        cl = guiTexture.pixelInset;
                        cl.y = iPad2ReduceY;
                        guiTexture.pixelInset = cl;
                        iPad2ReduceW = 200;
                        cm = guiTexture.pixelInset;
                        cm.width = iPad2ReduceW;
                        guiTexture.pixelInset = cm;
                        iPad2ReduceH = 70;
                        cn = guiTexture.pixelInset;
                        cn.height = iPad2ReduceH;
                        guiTexture.pixelInset = cn;
                    }
                    else
                    {
                        // The 1136 and 960 screens share 200 × 70 but use the 4.143 ratio, giving
                        // y -290.
                        if ((iPhoneSettings.generation == iPhoneGeneration.iPhone5) || (Screen.width == 1136))
                        {
                            iPhoneRetinaReduce = -100;
                            co = guiTexture.pixelInset;
                            co.x = iPhoneRetinaReduce;
                            guiTexture.pixelInset = co;
                            iPhoneRetinaReduceY = -290;
                            cp = guiTexture.pixelInset;
                            cp.y = iPhoneRetinaReduceY;
                            guiTexture.pixelInset = cp;
                            iPhoneRetinaReduceW = 200;
                            cq = guiTexture.pixelInset;
                            cq.width = iPhoneRetinaReduceW;
                            guiTexture.pixelInset = cq;
                            iPhoneRetinaReduceH = 70;
                            cr = guiTexture.pixelInset;
                            cr.height = iPhoneRetinaReduceH;
                            guiTexture.pixelInset = cr;
                        }
                        else
                        {
                            // A device that matches none of these keeps the inset set in the
                            // editor.
                            if ((iPhoneSettings.generation == iPhoneGeneration.iPhone4) || (iPhoneSettings.generation == iPhoneGeneration.iPhone4S) || (iPhoneSettings.generation == iPhoneGeneration.iPodTouch4Gen) || (iPhoneSettings.generation == iPhoneGeneration.iPodTouch5Gen) || (Screen.width == 960))
                            {
                                iPhoneRetinaStockReduce = -100;
                                ck = guiTexture.pixelInset;
                                ck.x = iPhoneRetinaStockReduce;
                                guiTexture.pixelInset = ck;
                                iPhoneRetinaStockReduceY = -290;
                                cl = guiTexture.pixelInset;
                                cl.y = iPhoneRetinaStockReduceY;
                                guiTexture.pixelInset = cl;
                                iPhoneRetinaStockReduceW = 200;
                                cm = guiTexture.pixelInset;
                                cm.width = iPhoneRetinaStockReduceW;
                                guiTexture.pixelInset = cm;
                                iPhoneRetinaStockReduceH = 70;
                                cn = guiTexture.pixelInset;
                                cn.height = iPhoneRetinaStockReduceH;
                                guiTexture.pixelInset = cn;
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void Update()
    {
        // This is checked every frame, so the frame hides as soon as inFlir clears.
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
