using UnityEngine;

public class DelayDistroy : MonoBehaviour {

    public float dalaySecond = 10;
    // Use this for initialization
    void Start ()
    {
        // Destroys the object dalaySecond seconds after Start; later changes to the field have no
        // effect.
        GameObject.Destroy(gameObject, dalaySecond);
    }
}
