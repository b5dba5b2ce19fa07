using UnityEngine;

/// <summary>
/// 按钮2种状态: the normal or the selected look, e.g. DirCtrl's forward and reverse buttons.
/// </summary>
public class TwoStateButton : MonoBehaviour
{
	public GameObject normalObj;//普通状态
	public GameObject selectedObj;//选中状态
	public bool selected;

	public void ChangeToNormal()
	{
		SetState(false);
	}

	public void ChangeToSelect()
	{
		SetState(true);
	}

	void SetState(bool select)
	{
		selected = select;
		if (normalObj)
			normalObj.SetActive(!select);
		if (selectedObj)
			selectedObj.SetActive(select);
	}
}
