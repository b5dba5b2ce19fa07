/*
 * In Awake, when autoSet is on, chooses a screen resolution according to setType. It either
 * stretches the design size to the device's aspect ratio or works from the screen height.
 */
using UnityEngine;

public class SetScreen : MonoBehaviour
{
	public enum SetScreenType
	{
		DontSet,//不设置
		SetMobileResolutionScale,//等比缩放，可能出现边界部分为空
		SetDesignResolutionScale,//等比例缩放，手机屏幕比设计稿高，按照设计稿高缩放
	}
	public SetScreenType setType = SetScreenType.SetMobileResolutionScale;
	public int designedWidth = 1280;
	public int designedHight = 768;
	public bool autoSet = true;
	int scaleWidth = 0;
	int scaleHeight = 0;
	void Awake()
	{
		if (autoSet)
			Set();
	}

	public void Set()
	{
		if (setType == SetScreenType.SetDesignResolutionScale)
		{
			SetDesignResolutionScale();
		}else if (setType == SetScreenType.SetMobileResolutionScale)
		{
			SetMobileResolutionScale();
		}else
		{
			Debug.Log("Don't Set Screen Resolution!");
		}	
	}

	public void SetMobileResolutionScale()
	{
		// The computed size is cached in scaleWidth and scaleHeight, so later calls reuse it. For
		// example, a 1280x768 design on a 2560x1440 device has a device ratio of 1.78, above 1.67,
		// so the width becomes floor(768 * 1.78) = 1365. Since 1365 / 2560 is below 1, 1365
		// becomes 1364 and the resolution is set to 1364x768 full screen.
		if (scaleWidth == 0 && scaleHeight == 0)
		{
			int mobileWidth = Screen.currentResolution.width;
			int mobileHeight = Screen.currentResolution.height;
			int m_DesignedWidth = designedWidth;
			int m_DesignedHeight = designedHight;
			float designedScale = (float)m_DesignedWidth / m_DesignedHeight;
			float mobileScale = (float)mobileWidth / mobileHeight;
			if (designedScale < mobileScale)//如果设计稿的长宽比小于手机的长宽比，则更改设计稿的宽
			{
				m_DesignedWidth = Mathf.FloorToInt(m_DesignedHeight * mobileScale);
			}
			else if (designedScale > mobileScale)//如果设计稿的长宽比大于手机的长宽比，则更改设计稿的高
			{
				m_DesignedHeight = Mathf.FloorToInt(m_DesignedWidth / mobileScale);
			}
			float scaleM = m_DesignedWidth / (float)mobileWidth;
			// If the adjusted design width is not smaller than the device width, nothing is cached
			// and the resolution is left alone.
			if (scaleM < 1)
			{
				scaleWidth = m_DesignedWidth;
				scaleHeight = m_DesignedHeight;
				// The width goes one pixel up if even and down if odd, so it always changes
				// parity; this runs once, with the size worked out.
				if (scaleWidth % 2 == 0)
					scaleWidth += 1;
				else
					scaleWidth -= 1;
			}
		}
		if (scaleWidth > 0 && scaleHeight > 0)
		{
			Debug.Log("SetMobileResolutionScale:" + scaleWidth + ":" + scaleHeight);
			Screen.SetResolution(scaleWidth, scaleHeight, true);
		}
	}

	public void SetDesignResolutionScale()
	{
		// First sets a windowed size taken from the screen height; the design size is applied full
		// screen only when the width then exceeds designedWidth.
		float sacle = Screen.height * 1.66667f;
		Screen.SetResolution((int)sacle, Screen.height, false);
		if (Screen.width > designedWidth)
		{
			Screen.SetResolution(designedWidth, designedHight, true);//设置为需要适配的分辨率，如设计稿把清晰度定位1280*768
		}
	}
	void OnApplicationPause(bool paused)
	{
	}	
}
