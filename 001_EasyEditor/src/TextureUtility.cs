/*
 * Static texture helpers for screenshots: pick a capture size scaled down from the screen, build
 * solid-colour or resized textures, and stamp a logo onto a copy of an image at one of nine anchor
 * positions with adjustable opacity. CombineTexture maps each logo pixel into image coordinates
 * through GetIndex and LengthIndex, then blends it with CaculateCombineColor. Textures come from
 * CreateTexture and are uploaded with Apply before they are returned.
 */
using UnityEngine;

public class TextureUtility : MonoBehaviour
{

	/// <summary>
	/// Scales the screen size down in steps of 0.05 so its longer side stays within the longer side
	/// of initSize, then rounds both sides down to multiples of 8. Example: screen 1920x1080,
	/// initSize 1024x1024: 1024/1920 is 0.533, truncated to 10 steps gives 0.5, which gives 960x540
	/// and then 960x536. If the screen is not larger, only the rounding applies.
	/// </summary>
	public static Vector2 GetFitScreenshotSize(Vector2 initSize)
	{
		Vector2 currentSize = new Vector2(Screen.width , Screen.height);
		float minSqureWidth = Mathf.Max(initSize.x , initSize.y);
		float minCurrentWidth = Mathf.Max(currentSize.x , currentSize.y);

		if(minCurrentWidth > minSqureWidth)
		{
			float pow = (int)((minSqureWidth / minCurrentWidth)/0.05f) * 0.05f;
			currentSize = currentSize * pow;
		}
		currentSize.x = (int)(currentSize.x / 8) * 8;
		currentSize.y = (int)(currentSize.y / 8) * 8;

		Debug.Log(string.Format("Screen Size ({0}, {1}), Target Size ({2}, {3})",Screen.width,Screen.height,(int)currentSize.x, (int)currentSize.y));

		return currentSize;
	}

    /// <summary>
    /// Returns a new texture the size of source with the logo blended in; source is only read. The
    /// logo must be no larger than source in either dimension, or the mapped index falls outside
    /// the colour array.
    /// </summary>
    public static Texture2D CombineTexture(Texture2D source, Texture2D logoTexture, TextAnchor logoAnchor, float logoAlpha = 1)
    {
        Texture2D tex = CreateTexture(source.width , source.height , source.format , false);
        Color[] sourceColors = source.GetPixels();
        Color[] logoColors = logoTexture.GetPixels();

        int targetBigX = 0;
        int targetBigY = 0;
        for (int x = 0; x < logoTexture.width; x++)
        {
            for (int y = 0; y < logoTexture.height; y++)
            {
                GetIndex(ref logoAnchor  , ref logoTexture , ref source , ref x , ref y , out targetBigX , out targetBigY);
				// LengthIndex counts row by row from the bottom, matching GetPixels and SetPixels,
				// so pixel (3, 2) in a 100-wide image is entry 203.
				sourceColors[LengthIndex(source.width, source.height, targetBigX, targetBigY)] = CaculateCombineColor(source.GetPixel(targetBigX , targetBigY) , logoColors[LengthIndex(logoTexture.width, logoTexture.height, x, y)] , logoAlpha);
            }
        }
        tex.SetPixels(sourceColors);
        tex.Apply();

        return tex;
    }

    /// <summary>
    /// Size components are truncated to whole pixels, e.g. 99.7 becomes 99.
    /// </summary>
    public static Texture2D CreateColorTexture(Color targetColor, Vector2 size)
    {
        int TargetWidth = (int)size.x;
        int TargetHeight = (int)size.y;

        return CreateColorTexture(ref targetColor , TargetWidth , TargetHeight);
    }

    /// <summary>
    /// targetColor is only read; the texture is RGB24, so the colour's alpha is dropped.
    /// </summary>
    public static Texture2D CreateColorTexture(ref Color targetColor, int width, int height)
    {
        Texture2D tex = CreateTexture(width, height, TextureFormat.RGB24);
        Color[] colors = new Color[width * height];

        for (int i = 0; i < colors.Length; i++)
        {
            colors[i] = targetColor;
        }
        tex.SetPixels(colors);
        tex.Apply();
        return tex;
    }

    /// <summary>
    /// With the defaults, the texture is RGB24 without mipmaps.
    /// </summary>
    public static Texture2D CreateTexture(int width , int height, TextureFormat format = TextureFormat.RGB24, bool mipmap = false)
    {
        if(mipmap == false)
            return new Texture2D(width, height, format, false);
        return new Texture2D(width, height, format, mipmap);
    }

    public static Texture2D ScaleTexture(Texture2D source, Vector2 targetSize)
    {
        int TargetWith = (int)targetSize.x;
        int TargetHeight = (int)targetSize.y;
        return ScaleTexture(source , TargetWith , TargetHeight);
    }

    /// <summary>
    /// Bilinear resample: target pixel (x, y) samples source at (x/width, y/height), so a width of
    /// 4 samples u = 0, 0.25, 0.5 and 0.75, and never reaches 1. Source must be readable.
    /// </summary>
    public static Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        Texture2D result = CreateTexture(targetWidth, targetHeight, source.format);

        for (int y = 0; y < result.height; y++)
        {
            for (int x = 0; x < result.width; x++)
            {
                Color newColor = source.GetPixelBilinear((float)x / (float)result.width, (float)y / (float)result.height);
                result.SetPixel(x, y, newColor);
            }
        }
        result.Apply();
        return result;
    }

    static int LengthIndex(int width , int height , int x , int y)
    {
        return y * width + x;
    }

	

	/// <summary>
	/// Offsets a logo pixel into the big texture: left, center or right adds 0, half the width
	/// difference or the full difference to x, and lower, middle or upper does the same for y,
	/// which counts from the bottom. Example: 100x50 image, 20x10 logo, MiddleCenter: offset (40,
	/// 20). Odd differences round down.
	/// </summary>
	private static void GetIndex(ref TextAnchor anchor , ref Texture2D small , ref Texture2D big , ref int smallX , ref int smallY , out int bigX , out int bigY)
    {
        if (anchor == TextAnchor.LowerLeft || anchor == TextAnchor.MiddleLeft || anchor == TextAnchor.UpperLeft)
        {
            bigX = smallX;
        }
        else if (anchor == TextAnchor.LowerCenter || anchor == TextAnchor.MiddleCenter || anchor == TextAnchor.UpperCenter)
        {
            bigX = (big.width - small.width) / 2 + smallX;
        }
        else
        {
            bigX = (big.width - small.width) + smallX;
        }

        if (anchor == TextAnchor.UpperLeft || anchor == TextAnchor.UpperCenter || anchor == TextAnchor.UpperRight)
        {
            bigY = big.height - small.height + smallY;
        }
        else if (anchor == TextAnchor.MiddleLeft || anchor == TextAnchor.MiddleCenter || anchor == TextAnchor.MiddleRight)
        {
            bigY = (big.height - small.height) / 2 + smallY;
        }
        else
        {
            bigY = smallY;
        }
    }

    static float CaculateCombineAlpha(float alpha1 , float alpha2)
    {
        return alpha1 + alpha2 - alpha1 * alpha2;
    }

    /// <summary>
    /// The result depends only on rgb1, rgb2 and alpha2. Example: rgb1 0.2, rgb2 1, alpha2 0.5
    /// gives 0.6.
    /// </summary>
    static float CaculateCombineRGB(float rgb1 , float alpha1 , float rgb2 , float alpha2)
    {
        return rgb1 * (1 - alpha2) + rgb2 * alpha2;
    }

    /// <summary>
    /// logoAlpha scales the logo's own alpha, so 0 leaves the source unchanged and 1 uses the logo
    /// alpha as is; the source alpha is kept.
    /// </summary>
    static Color CaculateCombineColor(Color sourceColor , Color additionColor , float additionStrength)
    {
		additionColor.a *= additionStrength;
		
		sourceColor.r = CaculateCombineRGB(sourceColor.r , sourceColor.a , additionColor.r , additionColor.a);
		sourceColor.g = CaculateCombineRGB(sourceColor.g , sourceColor.a , additionColor.g , additionColor.a);
		sourceColor.b = CaculateCombineRGB(sourceColor.b , sourceColor.a , additionColor.b , additionColor.a);

		return sourceColor;
    }
}
