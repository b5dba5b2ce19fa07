/*
 * Scales a UI element up while it is pressed and back when the pointer is released or leaves,
 * using DOTween. Each pointer handler first calls CheckScaleValue, which in relative mode rebases
 * the targets on the transform's real scale at the first event, then tweens animRoot or this
 * transform.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonScaleTween_FlyReward : MonoBehaviour,IPointerUpHandler,IPointerDownHandler,IPointerExitHandler
{

    /// <summary>
    /// When true, scaleTarget and oldScale are read as ratios against the scale the transform has
    /// at the first pointer event.
    /// </summary>
    public bool isRelative = false;

    private bool hasCaculateScaleValue = false;

    public Vector3 scaleTarget = new Vector3(1.1f,1.1f,1.1f);
    public Transform animRoot;
    public float tweenTime = 0.3f;
    public Ease ease = Ease.OutExpo;

    public Vector3 oldScale = Vector3.one;

    void Start ()
    {


    }

    private void CheckScaleValue()
    {
        if (isRelative&&!hasCaculateScaleValue)
        {
            hasCaculateScaleValue = true;

            var target = this.transform.localScale;
            // Example: localScale (2,2,2), scaleTarget 1.1 and oldScale 1 give a target of 2.2 and
            // a rest scale of 2; the flag confines this to one run.
            var newTarget = new Vector3(target.x * scaleTarget.x / oldScale.x, target.y* scaleTarget.y / oldScale.y, target.z*scaleTarget.z /oldScale.z);
            oldScale = target;
            scaleTarget = newTarget;
        }
    }
    public void OnPointerDown (PointerEventData eventData)
    {
        CheckScaleValue();
        DOScale(scaleTarget);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        CheckScaleValue();
        DOScale(oldScale);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CheckScaleValue();
        DOScale(oldScale);
    }

    /// <summary>
    /// 放大缩小
    /// </summary>
    /// <param name="value"></param>
    public void DOScale(Vector3 value)
    {
        var targetTrans = animRoot != null ? animRoot : this.transform;
        // SetUpdate(true) runs the tween on unscaled time, so it still plays when the time scale
        // is zero.
        targetTrans.DOScale(value, tweenTime).SetEase(ease).SetUpdate(true);
    }
}
