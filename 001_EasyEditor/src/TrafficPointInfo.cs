/*
 * Has no fields and an empty OnDrawGizmos, so it adds no behavior.
 */
using UnityEngine;

//交通道路点，为了汽车的生成和运动
public class TrafficPointInfo : MonoBehaviour
{

	void OnDrawGizmos ()
	{
	}
}
