/*
 * Narrows targetSelector.results in place by tag and layer. CullResult drops null entries and
 * removes those whose tag contains any except tag. It keeps only those whose tag contains at least
 * one expect tag, then applies the except and expect layer masks. An empty tag list or a zero mask
 * skips its step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class SelectorTagAndLayerCondition : SelectorCondition {

    public List<string> exceptTags = new List<string>();
    public List<string> expectTags = new List<string>();
    public LayerMask exceptLayers;
    public LayerMask expectLayers;

    public override void Reset()
    {
        base.Reset();
    }

    [ContextMenu("Cull Result")]
    public override void CullResult()
    {
        if (targetSelector == null) { return; }
        ExtensityMethod.ClearNullItem<Component>(ref targetSelector.results);
        for (int i = 0; i < exceptTags.Count; i++)
        {
            CullObjectByExceptTag(exceptTags[i]);
        }
        if (expectTags.Count > 0)
        {
            CullObjectByExpectTag(expectTags);
        }
        // A mask value of 0 turns the step off. It does not mean matching no layer.
        if(exceptLayers.value != 0)
        {
            CullObjectByExceptLayer(exceptLayers);
        }
        if (expectLayers.value != 0)
        {
            CullObjectByExpectLayer(expectLayers);
        }
    }

    void CullObjectByExceptTag(string exceptTag)
    {
        // Empty except tags are skipped, since every tag contains the empty string and all entries
        // would be removed.
        if (!string.IsNullOrEmpty(exceptTag))
        {
            for (int i = 0; i < targetSelector.results.Count; i++)
            {
                // Tags match by substring, not equality. Except tag "Enemy" also removes
                // "EnemyBoss".
                if (targetSelector.results[i].tag.Contains(exceptTag))
                {
                    targetSelector.results.RemoveAt(i);
                    i--;
                }
            }
        }
    }

    void CullObjectByExpectTag(List<string> expectTags)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            bool needRemove = true;
            for (int j = 0; j < expectTags.Count; j++)
            {
                // Also a substring match, so an empty string in expectTags keeps every entry.
                if (targetSelector.results[i].tag.Contains(expectTags[j]))
                {
                    needRemove = false;
                    break;
                }
            }
            if(needRemove)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    void CullObjectByExceptLayer(LayerMask exceptLayer)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if (targetSelector.results[i].gameObject.IsInLayerMask(exceptLayer))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    void CullObjectByExpectLayer(LayerMask expectLayer)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // Only entries whose GameObject is on a layer in expectLayers survive.
            if (!targetSelector.results[i].gameObject.IsInLayerMask(expectLayer))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
}
