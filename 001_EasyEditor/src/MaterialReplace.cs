/*
 * Swaps materials on every Renderer in the selector's culled results, pairing oldMaterials[j] with
 * newMaterials[j] by index.
 */
using UnityEngine;
using System.Collections.Generic;
[RequireComponent(typeof(SelectorRendererCondition))]
public class MaterialReplace : MonoBehaviour
{
    public SelectorRendererCondition selector;
    public List<Material> oldMaterials = new List<Material>();
    public List<Material> newMaterials = new List<Material>();
    void Reset()
    {
        // The required SelectorRendererCondition on the same object provides the results, through
        // its targetSelector.
        selector = this.gameObject.GetComponent<SelectorRendererCondition>();
    }

    void Start()
    {

    }

    void Update()
    {
    }
    [ContextMenu("Replace")]
    public void Replace()
    {
        List<Component> list = selector.targetSelector.results;
        for(int i=0;i<list.Count;i++)
        {
            // The as cast assumes every result is a Renderer; anything else becomes null and fails
            // on the next line.
            Renderer c_renderer = list[i] as Renderer;
            Material[] sharedMaterials = c_renderer.sharedMaterials;
            for (int j = 0; j < oldMaterials.Count; j++)
            {
                ReplaceMaterial(ref sharedMaterials, oldMaterials[j], newMaterials[j]);
            }
            // The sharedMaterials getter hands back an array, so the edited array must be assigned
            // back before the renderer uses it.
            c_renderer.sharedMaterials = sharedMaterials;
        }
    }

    /// <summary>
    /// Replaces every slot that holds oldMaterial, so a material used in several slots is swapped
    /// in all of them.
    /// </summary>
    public void ReplaceMaterial(ref Material[] array,Material oldMaterial,Material newMaterial)
    {
        for(int i=0;i<array.Length;i++)
        {
            if (array[i] == oldMaterial)
            {
                array[i] = newMaterial;
            }
        }
    }
}
