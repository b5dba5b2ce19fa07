using UnityEngine;
using UnityEngine.UI;
public class ParkInfo : MonoBehaviour
{
	public Image bar;
	// Use this for initialization
	void Start()
	{

	}

	/// <summary>
	/// t is a fill fraction from 0 to 1.
	/// </summary>
	public void SetBar(float t)
	{
		bar.fillAmount = t;
	}
}
