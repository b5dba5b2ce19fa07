/*
 * Switches a button between selected and unselected looks and controls its red-dot marker. Static
 * helpers apply the same change to one button or to many, and skip null entries.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


/// <summary>
/// 按钮3种状态
/// </summary>
public class ThreeStateButton : MonoBehaviour {

	public Button _button;//按钮
	public Image redPoint;
	public GameObject selectedObj;//选中状态
	public bool choosed;//是否选择

	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor; it expects children
	/// named RedPoint and SelectedImage.
	/// </summary>
	public void Reset()
	{
		_button = GetComponent<Button>();
		redPoint = transform.FindChild("RedPoint").GetComponent<Image>();
		selectedObj = transform.FindChild("SelectedImage").gameObject;
	}

	[ContextMenu("SetChoosed")]
	public void SetChoosed(bool setChoosed = true)
	{

		// Selected shows selectedObj and turns off both the button's own Image and the red dot's
		// Image; unselected reverses all three.
		selectedObj.SetActive(setChoosed);
		if (setChoosed)
		{
			gameObject.GetComponent<Image>().enabled = false;		
		}
		if (!setChoosed)		
		{
			gameObject.GetComponent<Image>().enabled = true;
		}
		if (redPoint)
		{
			// This toggles the dot's Image component, while SetResPoint and SetLight toggle its
			// GameObject, so both must be on for the dot to show.
			redPoint.enabled = !setChoosed;
		}
		choosed = setChoosed;

	}

	public static void SetChoosed(ThreeStateButton item, bool setChoosed = true)
	{
		if (item != null)
		{
			item.SetChoosed(setChoosed);
		}
	}

	public static void SetChoosed(bool setChoosed, params ThreeStateButton[] items)
	{
		for (int i = 0; i < items.Length; i++)
		{
			SetChoosed(items[i], setChoosed);
		}
	}

	public void SetResPoint(bool setEnable)
	{
		if (redPoint)
		{
			redPoint.gameObject.SetActive(setEnable);
		}
	}

	public void SetLight(bool isLight = true)
	{
		//高亮
		if (isLight)
		{
			// redPoint must be assigned here, because it is used without a check.
			if (!redPoint.gameObject.activeSelf)
			{
				redPoint.gameObject.SetActive(isLight);
			}
		}
		else
		{
			if (redPoint.gameObject.activeSelf)
			{
				redPoint.gameObject.SetActive(isLight);
			}
		}

	}

	public static void SetLight(ThreeStateButton item, bool isLight = true)
	{
		if (item != null)
		{
			item.SetLight(isLight);
		}
	}

	public static void SetLight(bool isLight, params ThreeStateButton[] items)
	{
		for (int i = 0; i < items.Length; i++)
		{
			SetLight(items[i],isLight);
		}
	}

	public static void SetLight(bool isLight , List<ThreeStateButton> items)
	{
		for (int i = 0; i < items.Count; i++)
		{
			SetLight(items[i], isLight);
		}
	}
}
