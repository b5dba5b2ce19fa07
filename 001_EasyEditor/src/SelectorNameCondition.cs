/*
 * Filters the selector's results by name, ignoring case: first by words in the parent's name, then
 * by removing objects whose own name has an excluded word, then by keeping only objects whose name
 * has a required word. Each step runs only when its list has entries (excluded words: when an
 * entry is not empty) and works on what the earlier steps left. An empty required list leaves
 * results alone, and the selector's target type is left as set.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;
public class SelectorNameCondition : SelectorCondition
{
    public List<string> parentKeyWords = new List<string>();
    public List<string> selfExceptWords = new List<string>();
    public List<string> selfExpectWords = new List<string>();

    public override void Reset()
    {
        base.Reset();
       
    }
    [ContextMenu("Cull Result")]
    public override void CullResult()
    {
        if (this.targetSelector == null) return;

        ExtensityMethod.ClearNullItem<Component>(ref this.targetSelector.results);
        if(parentKeyWords.Count>0)
        {
            CullObjectByParentName( parentKeyWords);
        }
    
        for (int j = 0; j < this.selfExceptWords.Count; j++)
        {
            CullObjectByExceptSelfName(selfExceptWords[j]);
        }
        if (selfExpectWords.Count > 0)
        {
            CullObjectByExpectSelfName(selfExpectWords);
        }
    }

    /// <summary>
    /// Matching upper-cases both sides, so "wall" excludes "WALL_01" and "Wall_02" alike.
    /// </summary>
    private void CullObjectByExceptSelfName(string exceptWord)
    {
        // Empty words are skipped, because an empty string is contained in every name and would
        // remove everything.
        if (string.IsNullOrEmpty(exceptWord) == false)
        {
            for (int i = 0; i < this.targetSelector.results.Count; i++)
            {
                if (this.targetSelector.results[i].name.ToUpper().Contains(exceptWord.ToUpper()))
                {
                    this.targetSelector.results.RemoveAt(i);
                    i--;
                }
            }
        }

    }
    /// <summary>
    /// Keeps an object only if its parent's name contains one of the words; objects with no parent
    /// are never removed by this step.
    /// </summary>
    private void CullObjectByParentName(List<string> parentWords)
    {
        for (int i = 0; i < this.targetSelector.results.Count; i++)
        {
            if (this.targetSelector.results[i].transform.parent != null)
            {
                bool needRemove = true;
     
                for (int j = 0; j < parentWords.Count; j++)
                {
                    if (this.targetSelector.results[i].transform.parent.name.ToUpper().Contains(parentWords[j].ToUpper()))
                    {
                        needRemove = false;
                        break;
                    }
                }
                if (needRemove)
                {
                    this.targetSelector.results.RemoveAt(i);
                    i--;
                }
            }

        }
    }
    /// <summary>
    /// An object survives if its name contains any one of the words; an empty word matches every
    /// name, so an empty entry keeps everything.
    /// </summary>
    private void CullObjectByExpectSelfName(List<string> expectWords)
    {
        for (int i = 0; i < this.targetSelector.results.Count; i++)
        {
            bool needRemove = true;
            for (int j = 0; j < expectWords.Count; j++)
            {
                if (this.targetSelector.results[i].name.ToUpper().Contains(expectWords[j].ToUpper()))
                {
                    needRemove = false;
                    break;
                }
            }
            if (needRemove)
            {
                this.targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
}
