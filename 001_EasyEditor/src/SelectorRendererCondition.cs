/*
 * Narrows targetSelector.results in place, treating each entry as a Renderer. CullResult drops
 * null entries, then filters by material count, materials, the texture in texturePropertyName and
 * shaders, in that order. For each kind, an except list removes renderers that use any listed
 * item, and a non-empty expect list keeps only renderers that use at least one. An empty expect
 * list skips its step rather than removing everything. Reset points the selector at the "Renderer"
 * type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class SelectorRendererCondition :SelectorCondition{

    /// <summary>
    /// If both flags are set, the material-count step is skipped entirely instead of removing every
    /// renderer.
    /// </summary>
    public bool requireSingleMatetrial = false;
    public bool requireMultiMatetrial = false;

    public List<Material> exceptMaterials = new List<Material>();
    public List<Material> expectMaterials = new List<Material>();

    public List<Texture> exceptTextures = new List<Texture>();
    public List<Texture> expectTextures = new List<Texture>();

    /// <summary>
    /// Each material's texture is read from this property only and compared by reference.
    /// </summary>
    public string texturePropertyName = "_MainTex";

    public List<Shader> exceptShaders = new List<Shader>();
    public List<Shader> expectShaders = new List<Shader>();



    public override void Reset()
    {
        base.Reset();
        targetSelector.targetTypeName = "Renderer";
    }

    [ContextMenu("Cull Result")]
    public override void CullResult()
    {
        if (targetSelector == null){ return;}
        // Nulls are removed first because every filter below reads materials from each entry.
        ExtensityMethod.ClearNullItem<Component>(ref targetSelector.results);

        CullMaterialArrayLength();

        // Except items are applied one at a time, so a renderer using any listed material is
        // dropped.
        for (int i = 0; i < exceptMaterials.Count; i++)
        {
            CullObjectByExceptMaterial(exceptMaterials[i]);
        }
        // Example: expected {A, B}. A renderer with materials [C, B] stays, and one with only [C]
        // is removed.
        if(expectMaterials.Count > 0)
        {
            CullObjectByExpectMaterial(expectMaterials);
        }

        for (int i = 0; i < exceptTextures.Count; i++)
        {
            CullObjectByExceptTexture(texturePropertyName,exceptTextures[i]);
        }
        if (expectTextures.Count > 0)
        {
            CullObjectByExpectTexture(texturePropertyName,expectTextures);
        }

        for (int i = 0; i < exceptShaders.Count; i++)
        {
            CullObjectByExceptShader(exceptShaders[i]);
        }
        if (expectShaders.Count > 0)
        {
            CullObjectByExpectShader(expectShaders);
        }
    }

    void CullObjectByExceptMaterial(Material exceptMaterial)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            Renderer targetRenderer = targetSelector.results[i] as Renderer;
            if (ContainTargetMaterial(targetRenderer, exceptMaterial))
            {
                // Decrementing i after RemoveAt rechecks the index the next element moved into.
                // Without it, that element would be skipped.
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    void CullObjectByExpectMaterial(List<Material> expectMaterialList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // The code assumes each result is a Renderer, since it reads sharedMaterials straight
            // from the cast result.
            Renderer targetRenderer = targetSelector.results[i] as Renderer;
            bool needRemvoe = true;
            for (int j = 0; j < expectMaterialList.Count; j++)
            {
                if (ContainTargetMaterial(targetRenderer, expectMaterialList[j]))
                {
                    needRemvoe = false;
                    break;
                }
            }
            if (needRemvoe)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    public bool ContainTargetMaterial(Renderer targetRenderer, Material targetMaterial)
    {
        bool contain = false;
        // Materials are compared by reference, so an empty material slot matches a null
        // targetMaterial.
        for (int i = 0; i < targetRenderer.sharedMaterials.Length; i++)
        {
            if (targetRenderer.sharedMaterials[i] == targetMaterial)
            {
                contain = true;
                break;
            }
        }
        return contain;
    }

    void CullObjectByExceptTexture(string targetPropertyName, Texture exceptTexture)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            Renderer targetRenderer = targetSelector.results[i] as Renderer;
            if (ContainTargetTexture(targetRenderer, targetPropertyName, exceptTexture))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    void CullObjectByExpectTexture(string targetPropertyName, List<Texture> expectTextureList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            Renderer targetRenderer = targetSelector.results[i] as Renderer;
            bool needRemvoe = true;
            for (int j = 0; j < expectTextureList.Count; j++)
            {
                if (ContainTargetTexture(targetRenderer, targetPropertyName, expectTextureList[j]))
                {
                    needRemvoe = false;
                    break;
                }
            }
            if (needRemvoe)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    public bool ContainTargetTexture(Renderer targetRenderer, string propertyName, Texture targetTexture)
    {
        bool contain = false;
        for (int i = 0; i < targetRenderer.sharedMaterials.Length; i++)
        {
            // Empty slots are skipped here, so a null slot never matches, unlike in
            // ContainTargetMaterial.
            if (targetRenderer.sharedMaterials[i] == null)
            {
                continue;
            }
            if (targetRenderer.sharedMaterials[i].GetTexture(propertyName) == targetTexture)
            {
                contain = true;
                break;
            }
        }
        return contain;
    }

    void CullObjectByExceptShader(Shader exceptShader)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            Renderer targetRenderer = targetSelector.results[i] as Renderer;
            if (ContainTargetShader(targetRenderer, exceptShader))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    void CullObjectByExpectShader(List<Shader> expectShaderList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            Renderer targetRenderer = targetSelector.results[i] as Renderer;
            bool needRemvoe = true;
            for (int j = 0; j < expectShaderList.Count; j++)
            {
                if (ContainTargetShader(targetRenderer, expectShaderList[j]))
                {
                    needRemvoe = false;
                    break;
                }
            }
            if (needRemvoe)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    public bool ContainTargetShader(Renderer targetRenderer, Shader targetShader)
    {
        bool contain = false;
        for (int i = 0; i < targetRenderer.sharedMaterials.Length; i++)
        {
            // Null slots are skipped before the shader is read. Any one material using the shader
            // is enough.
            if (targetRenderer.sharedMaterials[i] != null
                && targetRenderer.sharedMaterials[i].shader == targetShader)
            {
                contain = true;
                break;
            }
        }
        return contain;
    }

    void CullMaterialArrayLength()
    {
        if(requireSingleMatetrial == true && requireMultiMatetrial == true)
        {
            return;
        }
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            Renderer targetRenderer = targetSelector.results[i] as Renderer;
            // The flags are checked in two separate ifs, and with only one flag set only one can
            // remove. A renderer with zero materials passes requireSingleMatetrial but is dropped
            // by requireMultiMatetrial, because 0 <= 1.
            if (requireSingleMatetrial == true && targetRenderer.sharedMaterials.Length > 1)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
            if (requireMultiMatetrial == true && targetRenderer.sharedMaterials.Length <= 1)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
}
