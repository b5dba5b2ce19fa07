using UnityEngine;

/// <summary>
/// On a car: that car's own camera views. OverrideTargetData puts them into the follow camera in
/// place of the views with the same names (a new name is added), so each car is framed to its size.
/// </summary>
public class OverrideLanvozaCamera : MonoBehaviour {

	public SmoothFollowData[] overrideDatas = new SmoothFollowData[0];

	public void OverrideTargetData(SmoothFollow follow)
	{
		for (int i = 0; i < overrideDatas.Length; i++) {
			int index = follow.followDatas.FindIndex(d => d.name == overrideDatas[i].name);
			if (index < 0) {
				follow.followDatas.Add(overrideDatas[i]);
				continue;
			}
			if (follow.nowFollowData == follow.followDatas[index]) {
				follow.nowFollowData = overrideDatas[i];
			}
			follow.followDatas[index] = overrideDatas[i];
		}
	}
}
