/*
 * Plays a sprite animation on a UI Image, using frames and timing from a SpriteAnimationData.
 * Update adds scaled frame time to an elapsed counter. FreshSprite maps that counter to a wrapped
 * frame index, and playback stops after the requested number of full passes. Pause keeps the
 * elapsed time so that Play resumes from it, while Stop clears it. Both show the data's optional
 * pause or stop sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimation : MonoBehaviour 
{
    public Image targetGraphic;
    public SpriteAnimationData spriteDatas;

    [SerializeField] public bool playing { get; private set; }
    private float timespan;
    public bool autoPlay = true;
    public int spriteIndex = -1;
    /// <summary>
    /// -1 plays forever; otherwise this is the number of complete passes after which Update calls
    /// Stop.
    /// </summary>
    public int loop = -1;
    public bool ignoreTimeScale = true;
    [Range(-2f, 2f)]
    public float speed = 1f;


    public void Reset()
    {
        targetGraphic = gameObject.GetComponent<Image>();
    }


    private void Start()
    {
        if (autoPlay)
        {
            Play();
        }
        else
        {
            Stop();
        }
    }

    void Update()
    {
        if (playing)
        {
            timespan += (ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime) * speed;
            FreshSprite();
            // Counts finished passes: with 4 sprites, a 0.1 s interval and loop 2, time 0.8 gives
            // frame 8, and 8 / 4 = 2, so playback stops. This needs spriteCount above zero.
            if (loop != -1 && (int)(timespan / spriteDatas.frameInterval) / spriteDatas.spriteCount >= loop)
            {
                Stop();
            }
        }
    }

    [ContextMenu("Play")]
    public void FreshSprite()
    {
        spriteIndex = ClampSpriteIndex((int)(timespan / spriteDatas.frameInterval));
        targetGraphic.sprite = spriteDatas[spriteIndex];
    }

    /// <summary>
    /// Wraps any frame number into 0..spriteCount-1, so a negative speed plays backwards: with 4
    /// sprites, -1 becomes 3 and 9 becomes 1.
    /// </summary>
    int ClampSpriteIndex(int index)
    {
        while (index < 0)
        {
            index += spriteDatas.spriteCount;
        }
        index = index % spriteDatas.spriteCount;
        return index;
    }

    [ContextMenu("Play")]
    public void Play()
    {
        Play(loop);
    }

    public void Play(int loopTime)
    {
        loop = loopTime;
        playing = true;
        if (spriteDatas != null)
        {
            // Swaps out a stop or pause placeholder at once instead of waiting for the next
            // Update.
            if (((timespan == 0) && spriteDatas.stopSprite != null && targetGraphic.sprite == spriteDatas.stopSprite) || (spriteDatas.pauseSprite != null && targetGraphic.sprite == spriteDatas.pauseSprite))
            {
                FreshSprite();
            }
        }
    }
    
    [ContextMenu("Pause")]
    public void Pause()
    {
        playing = false;
        if (spriteDatas != null && spriteDatas.pauseSprite != null)
        {
            targetGraphic.sprite = spriteDatas.pauseSprite;
        }
    }

    [ContextMenu("Stop")]
    public void Stop()
    {
        timespan = 0;
        spriteIndex = 0;
        playing = false;
        if (spriteDatas != null && spriteDatas.stopSprite != null)
        {
            targetGraphic.sprite = spriteDatas.stopSprite;
        }
    }
}
