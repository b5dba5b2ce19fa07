/*
 * On Awake, hands its string list to the first CarParkGameRule found.
 */
using UnityEngine;


public class CameraSpcData : MonoBehaviour
{
	public string[] list;
	void Awake(){
		FindObjectOfType<CarParkGameRule>().cameraList=list;
	}
}
