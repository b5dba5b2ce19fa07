using UnityEngine;

/// <summary>
/// A passenger waiting at the bus stop. WalkToTarget walks it through the points in order, facing
/// its way, and switches it off at the last one (it has got on the bus).
/// </summary>
public class DancePeople : MonoBehaviour
{
	public float speed = 3;
	Transform[] path;
	int index;

	public void WalkToTarget(Transform[] points)
	{
		path = points;
		index = 0;
	}

	void Update()
	{
		if (path == null)
			return;
		if (index >= path.Length)
		{
			path = null;
			gameObject.SetActive(false);
			return;
		}
		Vector3 point = path[index].position;
		Vector3 look = point - transform.position;
		look.y = 0;
		if (look != Vector3.zero)
			transform.forward = look;
		transform.position = Vector3.MoveTowards(transform.position, point, speed * Time.deltaTime);
		if (transform.position == point)
			index++;
	}
}
