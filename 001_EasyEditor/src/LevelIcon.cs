/*
 * A level button in the level-select grid. SetLock and SetUnLock switch between the locked and
 * unlocked visuals, reading level and starCount, so both must be set before either call. OnClick
 * always plays the click sound, but it stores the level in user data and loads the "ingame" scene
 * through "Loading" only when the level is unlocked.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
public class LevelIcon : MonoBehaviour
{
    public Text levelText;
    public Image lockimage;
    public Image[] stars;
    public Image star;
    public int level;
    public int starCount;
    public bool islock;
    public Image levelImg;
    public Sprite unlockImage;
    public Sprite lockImage;
    public Text unlockText;
    void Start()
    {
    }
    public void SetLock()
    {
        islock = true;
        lockimage.enabled = true;
        // Setting the star's scale to zero hides it without disabling it. SetUnLock brings it back
        // by setting the scale to one.
        star.transform.localScale = Vector3.zero;
        unlockText.text = "" + level;
        unlockText.enabled = true;
        levelImg.sprite = lockImage;
        levelText.enabled = false;
    }
    public void SetUnLock()
    {
        islock = false;
        lockimage.enabled = false;
        star.transform.localScale = Vector3.one;
        levelText.enabled = true;
        unlockText.enabled = false;
        levelText.text = "" + level;
        levelImg.sprite = unlockImage;
        // Turns on the first starCount images and turns off the rest. For example, starCount 2
        // with 3 stars turns on indices 0 and 1. A starCount larger than the array turns on all of
        // them.
        for (int i = 0; i < stars.Length; i++)
        {
            if (i < starCount)
            {
                stars[i].enabled = true;
            }
            else
            {
                stars[i].enabled = false;
            }
        }
    }

    public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");
        if (!islock)
        {
            // nowlevel is written before the scene load so the "ingame" scene can read which level
            // to start.
            Main.Sington().GetUserData().nowlevel = level;
            Loading.LoadScene("ingame", "Loading");
        }
    }
}
