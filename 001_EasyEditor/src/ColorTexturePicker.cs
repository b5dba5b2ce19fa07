/*
 * Holds a source texture and a selected colour channel, with no behaviour.
 */
using UnityEngine;

public class ColorTexturePicker : MonoBehaviour
{
    public Texture2D sourceTexture;
    public ChanelMask targetMask;

    public enum ChanelMask
    {
        R, G, B, A, Hue, Saturation, Value
    }

}
