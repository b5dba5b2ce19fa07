/*
 * Page-indicator dots for selector. Start clears points, and 0.1 seconds later Creat builds one
 * Image per selector.maxPage under this transform. Every frame, Update sets all dots to
 * noChoosePoint and then the selector.nowPage dot to choosePoint, and re-lays their positions when
 * freashPositionInRuntime is set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class PagePoint1 : MonoBehaviour
{
    public List<Image> points = new List<Image>();
    public Sprite choosePoint;
    public Sprite noChoosePoint;
    public float xDistance = 10;
    public float yDistance;
    public Vector2 positionOffset;
    public PageSelect selector;
    public bool freashPositionInRuntime;

    void Start()
    {
        points.Clear();
        // Creation is delayed by 0.1 seconds. Until then points is empty, and FreashPoint's Count
        // check makes Update do nothing.
        Invoke("Creat", 0.1f);
    }

    public void Creat()
    {
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] != null)
            {
                Destroy(points[i].gameObject);
            }

        }
        points.Clear();

        for (int i = 0; i < selector.maxPage; i++)
        {
            var obj = new GameObject();
            // The size starts at zero. FreashPoint's SetNativeSize later sizes each dot to its
            // sprite.
            obj.AddComponent<Image>().rectTransform.sizeDelta = Vector2.zero;
            obj.name = "point" + i;
            obj.transform.SetParent(transform);
            obj.transform.localScale = Vector3.one;
            points.Add(obj.GetComponent<Image>());
        }
        FreashPosition();
    }
    void FreashPosition()
    {
        for (int i = 0; i < points.Count; i++)
        {
            // Dot i sits at positionOffset + (i*xDistance, i*yDistance). For example, with
            // xDistance 10 and no y step, the dots sit at x = 0, 10, 20 plus the offset.
            points[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(i * xDistance, i * yDistance) + positionOffset;
        }
    }
    void FreashPoint()
    {
        if (points.Count != 0)
        {
            for (int i = 0; i < points.Count; i++)
            {
                points[i].sprite = noChoosePoint;
                points[i].SetNativeSize();
            }
            // selector.nowPage must be in the range 0 to points.Count-1, or this index fails.
            points[selector.nowPage].sprite = choosePoint;
            points[selector.nowPage].SetNativeSize();
        }

    }

    void Update()
    {
        if (freashPositionInRuntime)
            FreashPosition();
        FreashPoint();
    }
}
