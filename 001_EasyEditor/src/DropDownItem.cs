/*
 * Builds and animates a drop-down menu from a list of strings. Init fills a reusable pool of
 * DropDownItemElement buttons, and UpdateSizeInfo lays them out in a row along the chosen
 * direction. ToggleFold uses DOTween to animate three things between folded and unfolded: the
 * button root's scale, an optional CanvasGroup alpha and an arrow's rotation. Before the animation
 * starts, SetSortOrder moves this object and its background mask under the root Canvas while
 * unfolded; on fold it puts them back at the first-recorded parent and sibling index. Clicks reach
 * OnElementToggle, which writes Value; Value validates against itemList, fires ValueChangeEvent
 * only on a real change and refreshes the label and check marks.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class DropDownItem : MonoBehaviour
{
    private const string emptyValue = "";
    /// <summary>
    /// Seconds for a full fold or unfold; every tween scales this by the distance still left.
    /// Example: from scale (1,0.5,1) to (1,0,1) the distance is 0.5, so the tween lasts 0.25 s.
    /// </summary>
    private const float foldTweenTime = 0.5f;

    public enum DropDownDirction
    {
        Up,
        Down,
        Left,
        Right
    }

    public List<string> itemList = new List<string>();

    public DropDownDirction direction = DropDownDirction.Down;
    public DropDownItemElement selectValue;
    public RectTransform menuBgMask;
    public DropDownItemElement itemPrefab;
    public RectTransform itemButtonRoot;
    public RectTransform foldArrowFlag;
    public List<DropDownItemElement> itemButtons = new List<DropDownItemElement>();
    /// <summary>
    /// Set by UpdateSizeInfo: offset is the step from the root's anchor edge to the first button
    /// (the selected label's size along the direction), and interval is the step between buttons
    /// (one prefab size).
    /// </summary>
    Vector3 offset;
    Vector3 interval;
    public UnityEvent ValueChangeEvent = new UnityEvent();


    /// <summary>
    /// UpdateSizeInfo rewrites this so only the axis the menu opens along collapses to zero.
    /// </summary>
    Vector3 foldScale = new Vector3(1, 0, 1);
    Vector3 unfoldScale = new Vector3(1, 1, 1);

    public bool alignElementWithContent = true;

    Vector3 foldArrowRotation = new Vector3(0, 0, 90);
    Vector3 unfoldArrowRotation = new Vector3(0, 0, 0);

    /// <summary>
    /// True means folded. Init also reads it to snap the starting scale before it folds the menu.
    /// </summary>
    public bool foldFlag = true;
    string _value = string.Empty;
    public bool AutoInit = false;


    Canvas _rootCanvas;
    /// <summary>
    /// Looks for a Canvas on the hierarchy root first, then among the root's children, and caches
    /// the first hit. It stays null, and is searched again on the next call, if neither finds one.
    /// </summary>
    public Canvas rootCanvas
    {
        get
        {
            if (_rootCanvas == null)
            {
                _rootCanvas = gameObject.transform.root.GetComponent<Canvas>();
            }
            if (_rootCanvas == null)
            {
                _rootCanvas = gameObject.transform.root.GetComponentInChildren<Canvas>();
            }
            return _rootCanvas;
        }
    }
    /// <summary>
    /// -1 means nothing recorded yet. Only the first SetSortOrder call stores the parent and index,
    /// so every fold returns the object to that original place.
    /// </summary>
    int oldSiblingIndex = -1;
    Transform oldParent;

    /// <summary>
    /// With topFlag true, the mask and then this object are moved to the end of the root canvas, so
    /// the mask draws just beneath the menu and above the other children. With false, the mask
    /// becomes this object's first child and this object returns to its recorded place. In both
    /// cases the mask is then stretched to fill its new parent.
    /// </summary>
    public void SetSortOrder(bool topFlag)
    {
        if (oldSiblingIndex == -1)
        {
            oldSiblingIndex = transform.GetSiblingIndex();
            oldParent = transform.parent;
        }
        menuBgMask.gameObject.SetActive(topFlag);
        if (topFlag)
        {
            menuBgMask.SetParent(rootCanvas.transform, true);
            menuBgMask.transform.SetAsLastSibling();

            transform.SetParent(rootCanvas.transform, true);
            transform.SetAsLastSibling();
        }
        else
        {
            menuBgMask.SetParent(transform, true);
            menuBgMask.transform.SetAsFirstSibling();

            transform.SetParent(oldParent, true);
            transform.SetSiblingIndex(oldSiblingIndex);

        }
        menuBgMask.anchoredPosition = Vector2.zero;
        menuBgMask.anchorMax = Vector2.one;
        menuBgMask.anchorMin = Vector2.zero;
        menuBgMask.offsetMax = Vector2.zero;
        menuBgMask.offsetMin = Vector2.zero;
    }

    /// <summary>
    /// A string not in itemList logs an error and is replaced by the empty string. The event and
    /// the label refresh run only when the stored value actually changes, so assigning the current
    /// value again is silent.
    /// </summary>
    public string Value
    {
        get
        {
            return _value;
        }
        set
        {
            if (!itemList.Contains(value))
            {
                Debug.LogError(gameObject.name + " didn't have a selection of " + value);
                value = string.Empty;
            }
            if (value != _value)
            {
                _value = value;
                if (ValueChangeEvent != null)
                {
                    ValueChangeEvent.Invoke();
                }
                UpdateSelectText();
            }
        }
    }

    /// <summary>
    /// Each element's Equals(string) compares its own text, so every button whose label matches
    /// Value is checked and all others are unchecked.
    /// </summary>
    void UpdateSelectText()
    {
        selectValue.text = Value;
        for (int i = 0; i < itemButtons.Count; i++)
        {
            itemButtons[i].SetToggleWithoutEvent(itemButtons[i].Equals(Value));
        }
    }

    void Start()
    {
        if (AutoInit)
        {
            Init();
        }
    }

    [ContextMenu("Init")]
    public void Init()
    {
        Init(itemList);
    }
    public void Init(string selectItem)
    {
        Init(itemList, selectItem);
    }
    /// <summary>
    /// Keeps the current value if the new list contains it and otherwise takes the first entry.
    /// With an empty list the old value is passed through unchanged.
    /// </summary>
    public void Init(List<string> targetList)
    {
        if (!targetList.Contains(_value) && targetList.Count > 0)
        {
            _value = targetList[0];
        }
        Init(targetList, _value);
    }

    /// <summary>
    /// Buttons are added or removed only when the count differs from the list; every Init then
    /// writes the labels and places the buttons.
    /// </summary>
    public void Init(List<string> targetList, string selectItem)
    {
        // Stores the caller's list object itself, so the Value membership checks see any later
        // changes the caller makes to that list.
        itemList = targetList;
        // The template stays hidden so it never shows as a choice. Clones copy its inactive state
        // and are switched on in UpdateSizeInfo.
        itemPrefab.gameObject.SetActive(false);
        RectTransform itemRT = itemPrefab.GetComponent<RectTransform>();

        //first calulate my menu button size
        if (alignElementWithContent)
        {
            // Up and Down menus take the selected label's width; Left and Right menus take its
            // height.
            if (direction == DropDownDirction.Up || direction == DropDownDirction.Down)
            {
                itemButtonRoot.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, selectValue.size.x);
                itemRT.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, selectValue.size.x);
            }
            else
            {
                itemButtonRoot.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, selectValue.size.y);
                itemRT.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, selectValue.size.y);
            }
        }

        //check need increase or deduce element
        if (itemButtons.Count != targetList.Count)
        {
            //remove bad refferent clone element 
            for (int i = 0; i < itemButtons.Count; i++)
            {
                // Unity reports destroyed clones as null, so those entries are dropped first. The
                // i-- re-checks the slot that shifted down into the current index.
                if (itemButtons[i] == null)
                {
                    itemButtons.RemoveAt(i);
                    i--;
                }
            }

            //remove additional element
            for (int i = 0; i < itemButtons.Count; i++)
            {
                // Trims from the end. Example: with 5 buttons and 3 items, the entries at indices
                // 3 and 4 are destroyed.
                if (i >= targetList.Count)
                {
                    Destroy(itemButtons[i].gameObject);
                    itemButtons.RemoveAt(i);
                    i--;
                }
            }
        }
        //first add additional elemet
        for (int i = 0; i < targetList.Count; i++)
        {
            DropDownItemElement tempItem;
            // Clones are created only for missing slots; existing buttons are reused and every one
            // is relabelled below.
            if (itemButtons.Count <= i)
            {
                tempItem = Instantiate<DropDownItemElement>(itemPrefab);
                tempItem.SetToggleWithoutEvent(false);
                tempItem.transform.parent = itemButtonRoot;
                tempItem.transform.localScale = itemPrefab.transform.localScale;
                itemButtons.Add(tempItem);
            }
            tempItem = itemButtons[i];
            tempItem.name = targetList[i];
            tempItem.text = targetList[i];
        }
        // Layout runs after the pool matches the list, because root size and button positions
        // depend on the button count.
        UpdateSizeInfo();

        // Stops running tweens and snaps the scale to the foldFlag state, so ToggleFold(true)
        // starts from a known scale. If already folded, its duration works out to zero.
        itemButtonRoot.DOKill();
        itemButtonRoot.localScale = foldFlag ? foldScale : unfoldScale;
        // _value is assigned first so that the setter sees no change and does not fire
        // ValueChangeEvent during Init. A selectItem missing from the list still logs an error and
        // becomes the empty string, which does fire the event.
        _value = selectItem;
        Value = _value;
        // Called explicitly because the setter skips the refresh when the value is unchanged.
        UpdateSelectText();
        ToggleFold(true);
    }

    [ContextMenu("UpdateSizeInfo")]
    public void UpdateSizeInfo()
    {
        UpdateSizeInfo(direction);
    }

    /// <summary>
    /// Example for Down with a 160x30 label, a 160x40 prefab and 3 buttons: offset becomes (0,-30),
    /// interval becomes (0,-40), the root height is |-30 + -40*3| = 150, and the buttons sit at y =
    /// -30, -70 and -110 below the root's top-centre.
    /// </summary>
    public void UpdateSizeInfo(DropDownDirction targetDirection)
    {
        direction = targetDirection;
        offset = selectValue.size;
        interval = itemPrefab.size;

        if (direction == DropDownDirction.Up)
        {
            offset = Vector3.up * offset.y;
            interval = Vector3.up * interval.y;
            foldScale = new Vector3(1, 0, 1);
        }
        else if (direction == DropDownDirction.Down)
        {
            offset = Vector3.down * offset.y;
            interval = Vector3.down * interval.y;
            foldScale = new Vector3(1, 0, 1);
        }
        else if (direction == DropDownDirction.Left)
        {
            offset = Vector3.left * offset.x;
            interval = Vector3.left * interval.x;
            foldScale = new Vector3(0, 1, 1);
        }
        else if (direction == DropDownDirction.Right)
        {
            offset = Vector3.right * offset.x;
            interval = Vector3.right * interval.x;
            foldScale = new Vector3(0, 1, 1);
        }

        // The root edge the menu grows away from; the root, the template and every button share it
        // as anchor and pivot.
        Vector2 targetAnchor = Vector2.one;
        if (direction == DropDownDirction.Up || direction == DropDownDirction.Down)
        {
            itemButtonRoot.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Abs(offset.y + interval.y * itemButtons.Count));
            if (direction == DropDownDirction.Up)
            {
                targetAnchor = new Vector2(0.5f, 0);
                SetAnchorAndPivot(itemButtonRoot, new Vector2(0.5f, 0));
            }
            else
            {
                targetAnchor = new Vector2(0.5f, 1);
                SetAnchorAndPivot(itemButtonRoot, new Vector2(0.5f, 1));
            }
        }
        else
        {
            itemButtonRoot.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Mathf.Abs(offset.x + interval.x * itemButtons.Count));
            if (direction == DropDownDirction.Left)
            {
                targetAnchor = new Vector2(1, 0.5f);
                SetAnchorAndPivot(itemButtonRoot, new Vector2(1, 0.5f));
            }
            else
            {
                targetAnchor = new Vector2(0, 0.5f);
                SetAnchorAndPivot(itemButtonRoot, new Vector2(0, 0.5f));
            }
        }
        itemButtonRoot.anchoredPosition3D = Vector3.zero;
        RectTransform itemRT = itemPrefab.GetComponent<RectTransform>();
        itemRT.anchoredPosition3D = Vector3.zero;
        SetAnchorAndPivot(itemRT, targetAnchor);
        //set prefab item pos
        for (int i = 0; i < itemButtons.Count; i++)
        {
            itemRT = itemButtons[i].elementRect;
            SetAnchorAndPivot(itemRT, targetAnchor);
            itemRT.anchoredPosition3D = offset + interval * i;
            // Clones come from the inactive template, so each one is activated here once it has
            // been placed.
            itemButtons[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Puts both anchors and the pivot at one point. The Vector3 converts implicitly to Vector2,
    /// and z is dropped.
    /// </summary>
    void SetAnchorAndPivot(RectTransform targetRectTransform, Vector3 targetVector)
    {
        targetRectTransform.anchorMin = targetVector;
        targetRectTransform.anchorMax = targetVector;
        targetRectTransform.pivot = targetVector;
    }

    void Update()
    {

    }


    public void ToggleFold()
    {
        ToggleFold(!foldFlag);
    }

    /// <summary>
    /// flag true folds. SetSortOrder runs first so an opening menu is raised before it animates.
    /// Arrow time is angular distance / 90 * 0.5; example: from 0 to 90 degrees takes 0.5 s.
    /// </summary>
    public void ToggleFold(bool flag)
    {
        SetSortOrder(!flag);
        foldFlag = flag;
        itemButtonRoot.DOKill();
        Vector3 tagetScale = flag ? foldScale : unfoldScale;

        itemButtonRoot.DOScale(tagetScale, (itemButtonRoot.localScale - tagetScale).magnitude * foldTweenTime);

        // The CanvasGroup is optional; when present it fades to 0 on fold and to 1 on unfold, over
        // the same distance-scaled time.
        CanvasGroup cG = itemButtonRoot.GetComponent<CanvasGroup>();
        if (cG != null)
        {
            cG.DOKill();
            float targetAlpha = flag ? 0 : 1;
            cG.DOFade(targetAlpha, Mathf.Abs(cG.alpha - targetAlpha) * foldTweenTime);
        }

        foldArrowFlag.DOKill();
        Vector3 tagetRotation = flag ? foldArrowRotation : unfoldArrowRotation;
        foldArrowFlag.DORotate(tagetRotation, (foldArrowFlag.localEulerAngles - tagetRotation).magnitude / (foldArrowRotation - unfoldArrowRotation).magnitude * foldTweenTime);
    }

    /// <summary>
    /// Checks only the clicked element. The button's index is used to read itemList, so this relies
    /// on Init keeping both lists the same length and order. An element not in the pool clears
    /// Value.
    /// </summary>
    public void OnElementToggle(DropDownItemElement clickItem)
    {
        int targetIndex = itemButtons.IndexOf(clickItem);
        for (int i = 0; i < itemButtons.Count; i++)
        {
            itemButtons[i].SetToggleWithoutEvent(i == targetIndex);
        }
        if (targetIndex != -1)
        {
            Value = itemList[targetIndex];
        }
        else
        {
            Value = string.Empty;
        }
    }
}
