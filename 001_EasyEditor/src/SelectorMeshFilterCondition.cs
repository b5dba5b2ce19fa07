/*
 * Narrows the selector's MeshFilter results in a fixed order: by submesh count, then by mesh
 * identity (excluded meshes, then required meshes), then by words in the mesh name (excluded
 * words, then required words). Each step works on what the previous step left. An empty required
 * list skips that step instead of removing everything.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class SelectorMeshFilterCondition : SelectorCondition
{
    /// <summary>
    /// Setting both flags, or neither, turns off the submesh step.
    /// </summary>
    public bool requireSingleSubMesh = false;
    public bool requireMultiSubMesh = false;
    public List<Mesh> exceptMeshs = new List<Mesh>();
    public List<Mesh> expectMeshs = new List<Mesh>();
    public List<string> selfExceptWords = new List<string>();
    public List<string> selfExpectWords = new List<string>();

    public override void Reset()
    {
        base.Reset();
        // Every result must be a MeshFilter, because the culls below cast without checks; the
        // submesh cull also needs a mesh assigned, while the name culls pass over a missing one.
        this.targetSelector.targetTypeName = "MeshFilter";
    }
    [ContextMenu("Cull Result")]
    public override void CullResult()
    {
        if (this.targetSelector == null) return;
        ExtensityMethod.ClearNullItem<Component>(ref this.targetSelector.results);
        // The submesh step runs first and reads sharedMesh without a null check, so a filter with
        // no mesh throws here before the name steps can skip it.
        CullSubMeshArrayLength();
      
        // One pass per excluded mesh; a filter whose mesh equals any of them is dropped.
        for (int j = 0; j < this.exceptMeshs.Count; j++)
        {
            CullObjectByExceptMesh(exceptMeshs[j]);
        }
        if (expectMeshs.Count > 0)
        {
            CullObjectByExpectMesh(expectMeshs);
        }

        // Name matching here is case-sensitive, unlike SelectorNameCondition, and it tests the
        // mesh asset's name, not the object's name.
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
    /// Compares the assigned mesh by reference; a null entry in exceptMeshs removes filters that
    /// have no mesh.
    /// </summary>
    private void CullObjectByExceptMesh(Mesh exceptMesh)
    {
        for (int i = 0; i < this.targetSelector.results.Count; i++)
        {
            MeshFilter targetMeshFilter = this.targetSelector.results[i] as MeshFilter;
            if (targetMeshFilter.sharedMesh == exceptMesh)
            {
                this.targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    /// <summary>
    /// Keeps only filters whose mesh equals one of the listed meshes. needRemove stays true when
    /// none matched.
    /// </summary>
    private void CullObjectByExpectMesh(List<Mesh> expectMeshList)
    {
        for (int i = 0; i < this.targetSelector.results.Count; i++)
        {
            MeshFilter targetMeshFilter = this.targetSelector.results[i] as MeshFilter;
            bool needRemove = true;
            for (int j = 0; j < expectMeshList.Count; j++)
            {
                if (targetMeshFilter.sharedMesh == expectMeshList[j])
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
    /// <summary>
    /// Empty or null words are skipped, because Contains("") would match every name and clear the
    /// list.
    /// </summary>
    private void CullObjectByExceptSelfName(string exceptWord)
    {
        if(string.IsNullOrEmpty( exceptWord) ==false)
        {
            for (int i = 0; i < this.targetSelector.results.Count; i++)
            {
                MeshFilter targetMeshFilter = this.targetSelector.results[i] as MeshFilter;
                if (targetMeshFilter.sharedMesh != null && targetMeshFilter.sharedMesh.name.Contains(exceptWord) )
                {
                    this.targetSelector.results.RemoveAt(i);
                    i--;
                }
            }
        }
       
    }
    /// <summary>
    /// Filters with no mesh never match any word, so they are always removed here.
    /// </summary>
    private void CullObjectByExpectSelfName(List<string> expectWords)
    {
        for (int i = 0; i < this.targetSelector.results.Count; i++)
        {
            MeshFilter targetMeshFilter = this.targetSelector.results[i] as MeshFilter;
            bool needRemove = true;
            for (int j = 0; j < expectWords.Count; j++)
            {
                if (targetMeshFilter.sharedMesh != null && targetMeshFilter.sharedMesh.name.Contains(expectWords[j]))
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
    private void CullSubMeshArrayLength()
    {
        // With both flags set no mesh could pass, so the step is skipped rather than emptying the
        // list.
        if (requireSingleSubMesh && requireMultiSubMesh) return;
        for (int i = 0; i < this.targetSelector.results.Count; i++)
        {
            MeshFilter targetMeshFilter = this.targetSelector.results[i] as MeshFilter;
            // Only one flag can be true past the early return, so at most one removal happens per
            // item and the single i-- keeps the index right.
            if (requireSingleSubMesh && targetMeshFilter.sharedMesh.subMeshCount > 1)
            {
                this.targetSelector.results.RemoveAt(i);
                i--;
            }
            if (requireMultiSubMesh && targetMeshFilter.sharedMesh.subMeshCount <= 1)
            {
                this.targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
}
