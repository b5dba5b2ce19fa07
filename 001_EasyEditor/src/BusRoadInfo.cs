/*
 * Holds the stop transforms that BusParkMission hands to passengers as walk targets.
 */
using UnityEngine;

public class BusRoadInfo : MonoBehaviour
{
	//公交站上下车点
	public  Transform[] list;

	void Start ()
	{
	
	}
}
