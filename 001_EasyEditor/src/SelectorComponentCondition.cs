/*
 * Keeps only results whose transform does, or does not, carry a component named
 * targetComponentName, depending on expectComponent.
 */
using UnityEngine;
using ExtensityMethodLibrary;
public class SelectorComponentCondition : SelectorCondition {

    public bool expectComponent = false;
    public string targetComponentName = "Collider";

    public override void  Reset()
    {
        base.Reset();
        // Searching Transform matches every object under the roots, so the component check alone
        // decides what is left.
        this.targetSelector.targetTypeName = "Transform"; 
    }
    [ContextMenu("Cull Result")]
    public override void  CullResult()
    {
        if (this.targetSelector == null) return;
        ExtensityMethod.ClearNullItem<Component>(ref this.targetSelector.results);
        for (int i = 0; i < this.targetSelector.results.Count;i++ )
        {
            Transform targetTransform = this.targetSelector.results[i].transform;
            if (CheckComponentWithRequire(targetTransform, targetComponentName, expectComponent)==false)
            {
                this.targetSelector.results.RemoveAt(i);
                // Stepping i back after RemoveAt makes the next pass check the item that moved
                // into this slot.
                i--;
            }
        }
    }

    /// <summary>
    /// True when the component's presence agrees with requireFlag; for example, with requireFlag
    /// false, an object that has a Collider fails.
    /// </summary>
    public bool CheckComponentWithRequire(Transform target,string componentName,bool requireFlag)
    {
        return (requireFlag && target.GetComponent(componentName) != null )
            || (requireFlag == false && target.GetComponent(componentName) == null);
    }

}
