/*
 * Holds the sprite frames and playback rate for SpriteAnimation, plus optional stop and pause
 * sprites. spriteCount and frameInterval are cached, so CaculateAnimationInfo must run again after
 * spriteList is edited.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ExtensityMethodLibrary;

public class SpriteAnimationData : MonoBehaviour
{
    /// <summary>
    /// Returns null for an index outside the list instead of throwing.
    /// </summary>
    public Sprite this [int index]
    {
        get
        {
            if (spriteList.Count <= index || index < 0)
                return null;
            return spriteList[index];
        }
    }

    public List<Sprite> spriteList = new List<Sprite>();
    public int spriteCount;
    float length;
    public float frameInterval;
    public int fpsCountPerSecond = 12;
    public string animationLength = String.Empty;
    public Sprite stopSprite;
    public Sprite pauseSprite;

    [ContextMenu("CaculateAnimationInfo")]
    public void CaculateAnimationInfo()
    {
        spriteCount = spriteList.Count;
        // Truncates to two decimals: 10 sprites at 12 fps give 83.33, cut to 83, so the length is
        // 0.83 seconds.
        length = (int)(spriteList.Count * 100f / fpsCountPerSecond) / 100f;
        animationLength = length + " seconds";
        frameInterval = 1f / fpsCountPerSecond;
    }
}
