/*
 * A tip overlay. Start sets TimeManager.scale to 0 and allows dismissal after one second. The
 * first mouse click after that destroys the tip and sets the scale back to 1.
 */
using UnityEngine;
using DG.Tweening;
public class Tip : MonoBehaviour
{

    public bool readOver;
    bool doOnce = true;
    void Start()
    {
        DOVirtual.DelayedCall(1f, () => { ReadOver(); });
        TimeManager.scale = 0;
    }

    void ReadOver()
    {
        readOver = true;
    }
    void Update()
    {
        // doOnce stops a second click from running this block again, even though the destroy takes
        // effect only at the end of the frame.
        if (readOver && doOnce && Input.GetMouseButtonDown(0))
        {
            doOnce = false;
            Destroy(gameObject);
            TimeManager.scale = 1;
        }
    }
}
