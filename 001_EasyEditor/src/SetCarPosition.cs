using UnityEngine;

public class SetCarPosition : MonoBehaviour
{
	// Use this for initialization

	void Start()
    {
        // Needs a CarParkGameRule in the scene; moves the player's car to this marker once, then
        // switches the marker off.
        Transform target = FindObjectOfType<CarParkGameRule>().userCar.transform; //将车子复位到sencpsition的地方
        target.position = transform.position;
        target.eulerAngles = transform.eulerAngles;
        gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update()
    {
	}
}
