/*
 * Shows a modal message in one of two layouts: tip mode has a single OK button, and the other mode
 * has yes/no buttons with separate callbacks for watching an ad, having no ad, or declining.
 * ShowInfo fills the text and callbacks after a short delay and then opens the panel. Opening sets
 * TimeManager.scale to 0, and Close sets it back to 1.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Rateme;

public class DialogPanel_FlyReward : MonoBehaviour {

    public Text info;
	public GameObject ok;
	public GameObject yes;
	public GameObject no;
    public GameObject closeButton;

    public Image noADImage;
    public GameObject noImageObject;
    public Sprite noADSprite;

    public Sprite nomalSprite;

    public System.Action OKFunction;
    public System.Action WatchAdSucceedFunction;
    public System.Action NoAdFunction;
    public System.Action NoFunction;

    /// <summary>
    /// Each handler clears its callback after running it, so a callback can fire at most once and a
    /// later dialog cannot trigger a stale one.
    /// </summary>
    public void OnOK()
	{
		if (OKFunction != null) 
		{
			OKFunction ();
			OKFunction = null;
		}
		Close ();
	}
    public void OnWatchAdSucceed()
    {
        if (WatchAdSucceedFunction != null)
        {
            WatchAdSucceedFunction();
            WatchAdSucceedFunction = null;
        }
        Close();
    }
    public void OnNoAD()
    {
        if (NoAdFunction != null)
        {
            NoAdFunction();
            NoAdFunction = null;
        }
        Close();
    }
    public void OnNo()
	{
		if (NoFunction != null) 
		{
			NoFunction ();
			NoFunction = null;
		}
		Close ();
	}

	public void Open()
	{
		this.gameObject.SetActive (true);
		UITween.SetTweenHide ("DialogPanel");
		UITween.ShowTween ("DialogPanel");

		// Close restores this to 1, so every Open needs a matching Close.
		TimeManager.scale = 0;
	}
    public void Close()
	{
		TimeManager.scale = 1;
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Everything runs inside a 0.1 s DOTween delay. In non-tip mode OKFunction is left unchanged,
	/// and in tip mode the three ad callbacks are left unchanged.
	/// </summary>
	public void ShowInfo(string _info,System.Action _OKFunction = null,bool isTip = true, System.Action _WatchAdSucceedFunction = null,System.Action _NoAdFunction = null,System.Action _NoFunction = null)
	{
        DOVirtual.DelayedCall(0.1f, () =>
        {
            Debug.Log(_info);
            info.text = _info;

            Open();
            if (isTip)
            {
                OKFunction = _OKFunction;
                ok.SetActive(true);
                yes.SetActive(false);
                no.SetActive(false);
            }
            else
            {
                WatchAdSucceedFunction = _WatchAdSucceedFunction;
                NoAdFunction = _NoAdFunction;
                NoFunction = _NoFunction;

                ok.SetActive(false);
                yes.SetActive(true);
                no.SetActive(true);
            }
            // If the message contains this text, the text and close button are hidden and
            // noImageObject is shown in their place.
            if (_info.Contains("No Ad Available"))
            {
                SetNoAdTip();
            }
            else
            {
                SetHaveAdTip();
            }
        });
      
	

      
    }


    public void SetNoAdTip()
    {
        info.gameObject.SetActive(false);
        closeButton.gameObject.SetActive(false);
        noImageObject.SetActive(true);
    }

    public void SetHaveAdTip()
    {
        info.gameObject.SetActive(true);
        closeButton.gameObject.SetActive(true);
        noImageObject.SetActive(false);

        // Restores the normal sprite and its native size, so a layout shown earlier does not carry
        // over.
        noADImage.overrideSprite = nomalSprite;
        noADImage.SetNativeSize();
    }

}
