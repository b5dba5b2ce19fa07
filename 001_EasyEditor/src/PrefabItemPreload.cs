/*
 * Preloads prefabs once after startup. After delayTime, counted in unscaled time, a coroutine
 * instantiates each listed prefab as an inactive child of this persistent object, one per
 * itemLoadInterval.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PrefabItemPreload : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance across scene loads; with onlyPreloadInEachStartUp,
    /// only the first Start in a session loads.
    /// </summary>
    public static bool hasPreload = false;

    private int currentIndex = 0;
    public bool destroyObjectWhenFinish = false;
    public bool onlyPreloadInEachStartUp = true;
    public float delayTime = 1;
    public float itemLoadInterval = 1;
    public List<GameObject> prefabItemList = new List<GameObject>();
    private List<GameObject> itemInstance = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        LoadPrefabItems();
    }
    void LoadPrefabItems()
    {
        if (hasPreload && onlyPreloadInEachStartUp)
        {
            return;
        }
        hasPreload = true;
        DontDestroyOnLoad(this.gameObject);
        DG.Tweening.DOVirtual.DelayedCall(delayTime, () =>
        {
            StartCoroutine(LoadPrefabItemEnumerator());
        }, true);
    }
    IEnumerator LoadPrefabItemEnumerator()
    {
        currentIndex = 0;
        itemInstance.Clear();
        while (currentIndex < prefabItemList.Count)
        {
            // Null entries are skipped without waiting.
            if (prefabItemList[currentIndex] != null)
            {
                var item = GameObject.Instantiate(prefabItemList[currentIndex]);
                // Parenting keeps each instance alive with this DontDestroyOnLoad object, and
                // destroying this object at the end removes the instances too.
                item.transform.SetParent(transform);
                item.SetActive(false);
                itemInstance.Add(item);

                yield return new WaitForSeconds(itemLoadInterval);
            }
            currentIndex++;
        }
        if (destroyObjectWhenFinish)
        {
            Destroy(this.gameObject);
        }
        yield return null;
    }
}
