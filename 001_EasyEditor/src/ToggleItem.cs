/*
 * Moves one Transform property between two stored vectors, a shown value and a hidden value.
 * Toggle sets inShowing, which picks the target value and speed. Update calls FreshItem each frame
 * to step nowValue toward the target using unscaled time, so the movement continues while the game
 * is paused; a withoutTween call snaps it to the target instead. GetShowValue and GetHideValue
 * capture the current value as an endpoint, and the static helpers toggle many items at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ToggleItem : MonoBehaviour
{
    public enum ItemType
    {
        AnchoredPosition3D = 0,
        Position = 1,
        EulerAngle = 2,
        LocalPosition = 3,
        LocalEulerAngle = 4,
        LocalScale = 5
    }

    /// <summary>
    /// Filled on first use from tweenItemRoot. It stays null when that is not a RectTransform,
    /// which AnchoredPosition3D mode needs.
    /// </summary>
    private RectTransform _tweenItemRectRoot;
    public RectTransform tweenItemRectRoot
    {
        get
        {
            if (_tweenItemRectRoot == null && tweenItemRoot != null)
            {
                _tweenItemRectRoot = tweenItemRoot as RectTransform;
            }
            return _tweenItemRectRoot;
        }
    }
    public Transform tweenItemRoot;
    public ItemType itemType = ItemType.AnchoredPosition3D;
    public Vector3 showValue;
    public Vector3 hideValue;
    public float showSpeed = 500;
    public float hideSpeed = 0;
    public Vector3 targetValue
    {
        get
        {
            return inShowing ? showValue : hideValue;
        }
    }

    public float targetSpeed
    {
        get
        {
            if (inShowing)
            {
                return showSpeed;
            }
            // A hideSpeed of zero or less reuses showSpeed, so with the defaults both directions
            // move at 500 units per second.
            if (hideSpeed <= 0)
            {
                return showSpeed;
            }
            return hideSpeed;
        }
    }
    public bool inShowing = false;

    /// <summary>
    /// Holds the last value read or written; for the Euler modes it is also the value used in play
    /// mode.
    /// </summary>
    private Vector3 _cacheValue = Vector3.zero;
    public Vector3 nowValue
    {
        get
        {
            if (tweenItemRoot == null)
            {
                _cacheValue = Vector3.zero;
                return _cacheValue;
            }
            if (itemType == ItemType.AnchoredPosition3D)
            {
                _cacheValue = tweenItemRectRoot.anchoredPosition3D;
            }
            else if (itemType == ItemType.Position)
            {
                _cacheValue = tweenItemRoot.position;
            }
            else if (itemType == ItemType.EulerAngle)
            {
                // In play mode, Euler angles are read from the transform only while the cache is
                // zero; after that, the values last written are kept. A quaternion reads back in
                // the 0..360 range and could differ from what the tween wrote, so -30 would read
                // back as 330.
                if (!Application.isPlaying || _cacheValue == Vector3.zero)
                {
                    _cacheValue = tweenItemRoot.rotation.eulerAngles;
                }
            }
            else if (itemType == ItemType.LocalPosition)
            {
                _cacheValue = tweenItemRoot.localPosition;
            }
            else if (itemType == ItemType.LocalEulerAngle)
            {
                if (!Application.isPlaying || _cacheValue == Vector3.zero)
                {
                    _cacheValue = tweenItemRoot.localRotation.eulerAngles;
                }
            }
            else if (itemType == ItemType.LocalScale)
            {
                _cacheValue = tweenItemRoot.localScale;
            }
            else
            {
                _cacheValue = Vector3.zero;
                Debug.Log("Unknow Type");
            }
            return _cacheValue;
        }

        set
        {
            // Without a root the write is ignored, and the getter returns zero.
            if (tweenItemRoot == null)
            {
                return;
            }
            _cacheValue = value;
            if (itemType == ItemType.AnchoredPosition3D)
            {
                tweenItemRectRoot.anchoredPosition3D = value;
            }
            else if (itemType == ItemType.Position)
            {
                tweenItemRoot.position = value;
            }
            else if (itemType == ItemType.EulerAngle)
            {
                tweenItemRoot.rotation = Quaternion.Euler(value);
            }
            else if (itemType == ItemType.LocalPosition)
            {
                tweenItemRoot.localPosition = value;
            }
            else if (itemType == ItemType.LocalEulerAngle)
            {
                tweenItemRoot.localRotation = Quaternion.Euler(value);
            }
            else if (itemType == ItemType.LocalScale)
            {
                tweenItemRoot.localScale = value;
            }
            else
            {
                Debug.Log("Unknow Type", gameObject);
            }
        }
    }

    public void Reset()
    {
        tweenItemRoot = GetComponent<RectTransform>();
    }

	private void Start () {
	
	}

	private void Update () {
        FreshItem();
	}

    public void ToggleInverse()
    {
        ToggleInverse(false);
    }

    public void ToggleInverse(bool withoutTween)
    {
        Toggle(!inShowing, withoutTween);
    }

    public void Toggle(bool flag)
    {
        Toggle(flag, false);
    }

    public void Toggle(bool flag, bool withoutTween)
    {
        inShowing = flag;
        FreshItem(withoutTween);
    }

    public void FreshItem(bool withoutTween = false)
    {
        if (!withoutTween)
        {
            // Steps by at most speed times frame time: at 500 per second and 0.02 s a frame, that
            // is 10 units a frame, so 100 units take 10 frames. The target is reached exactly and
            // never overshot.
            nowValue = Vector3.MoveTowards(nowValue, targetValue, targetSpeed * Time.unscaledDeltaTime);
        }
        else
        {
            nowValue = targetValue;
        }
    }

    /// <summary>
    /// Records the current value as the shown endpoint, which SetToShowValue snaps back to.
    /// </summary>
    public void GetShowValue()
    {
        showValue = nowValue;
    }

    public void SetToShowValue()
    {
        Toggle(true, true);
    }


    public void GetHideValue()
    {
        hideValue = nowValue;
    }

    public void SetToHideValue()
    {
        Toggle(false, true);
    }

    /// <summary>
    ///  逐个轮询改变元素的状态
    /// </summary>
    public static void Toggle(List<ToggleItem> list, bool flag, bool withoutTween = false)
    {
        // Null or empty lists do nothing, and ToggleItemState skips null entries.
        if (list == null || list.Count == 0)
        {
            return;
        }
        ToggleItem.Toggle(list.ToArray(), flag, withoutTween);
    }

    public static void Toggle(ToggleItem[] list, bool flag, bool withoutTween = false)
    {
        for (int i = 0; i < list.Length; i++)
        {
            ToggleItem.ToggleItemState(list[i], flag, withoutTween);
        }
    }

    public static void ToggleItemState(ToggleItem item, bool flag, bool withoutTween = false)
    {
        if (item != null)
        {
            item.Toggle(flag, withoutTween);
        }
    }

    /// <summary>
    /// Returns true when the item is within epsilonValue of its current target, and false for a
    /// null item.
    /// </summary>
    public static bool InActioning(ToggleItem item, float epsilonValue = 0.001f)
    {
        if (item == null)
        {
            return false;
        }
        return (item.nowValue - item.targetValue).magnitude < epsilonValue ? true : false;
    }
}
