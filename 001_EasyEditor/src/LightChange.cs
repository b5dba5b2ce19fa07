/*
 * On Start, builds a DOTween sequence that moves the Light's colour to red, then green, then blue,
 * half a second each, repeating forever and playing forward then backward (Yoyo).
 */
using UnityEngine;
using DG.Tweening;
public class LightChange : MonoBehaviour
{
    Light slight;
    void Start()
    {
        slight = GetComponent<Light>();
        var se = DOTween.Sequence();
        se.Append(slight.DOColor(Color.red, 0.5f));
        se.Append(slight.DOColor(Color.green, 0.5f));
        se.Append(slight.DOColor(Color.blue, 0.5f));
        se.SetLoops(-1, LoopType.Yoyo);
    }

    void Update()
    {

    }
}
