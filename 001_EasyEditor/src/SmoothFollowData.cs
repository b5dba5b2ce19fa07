using UnityEngine;

/// <summary>
/// One named view of the follow camera: how far behind and how high above the target it sits,
/// the height it looks at, and how fast it eases there.
/// </summary>
[System.Serializable]
public class SmoothFollowData
{
	public string name;
	public float distance = 8;
	public float height = 3;
	public float lookHeight = 1;
	public float damping = 3;
}
