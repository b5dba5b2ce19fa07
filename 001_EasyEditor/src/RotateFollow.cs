using UnityEngine;

public class RotateFollow : MonoBehaviour
{
    public Transform target; //跟随物体的x轴旋转

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Copies only the target's X rotation and clears Y and Z.
        transform.localEulerAngles = new Vector3(target.eulerAngles.x, 0,0);
    }
}
