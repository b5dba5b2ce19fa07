/*
 * Holds a Loading reference and a car RectTransform. Start and Update are empty.
 */
using UnityEngine;

public class LoadingAnimate : MonoBehaviour
{
	public Loading loading;
	public RectTransform car;

	void Start ()
	{

	}
	
	void Update ()
	{
	
	}
}
