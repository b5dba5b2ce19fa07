/*
 * Base class for filters that share the GameObjectSelector on their object and remove entries from
 * its results list; CullResult here leaves the list unchanged.
 */
using UnityEngine;
using ExtensityMethodLibrary;

[RequireComponent ( typeof(GameObjectSelector) ) ]
public class SelectorCondition : MonoBehaviour {

    public GameObjectSelector targetSelector;

    public virtual void  Reset()
    {
        targetSelector = this.gameObject.GetComponent<GameObjectSelector>();
    }
    [ContextMenu("Cull Result With Research")]
    public virtual void CullResultWithResearch()
    {
        // Searching first rebuilds the results, so culls from earlier runs do not carry over.
        targetSelector.SearchType();
        CullResult();
    }
    public virtual void  CullResult()
    {

    }
}
