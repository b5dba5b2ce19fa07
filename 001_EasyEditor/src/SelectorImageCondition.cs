/*
 * Filters the selector's Image results by sprite: listed sprites to exclude are removed first,
 * then, if any sprites are required, only images showing one of them are kept.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using ExtensityMethodLibrary;
public class SelectorImageCondition : SelectorCondition
{
    public List<Sprite> exceptSprites = new List<Sprite>();
    public List<Sprite> expectSprites = new List<Sprite>();

    public override void Reset()
    {
        base.Reset();
        // The casts below need every result to be an Image, so the selector is set to search that
        // type.
        this.targetSelector.targetTypeName = "Image";
    }

    [ContextMenu("Cull Result")]
    public override void CullResult()
    {
        if (this.targetSelector == null) return;
        ExtensityMethod.ClearNullItem<Component>(ref this.targetSelector.results);
        // Each excluded sprite takes its own pass over the results.
        for (int i = 0; i < exceptSprites.Count; i++)
        {
            CullObjectByExceptSprite(exceptSprites[i]);
        }
        // An empty required list means no restriction; without this check every image would be
        // removed.
        if (expectSprites.Count > 0)
        {
            CullObjectByExpectSprite(expectSprites);
        }
    }

    private void CullObjectByExceptSprite(Sprite exceptSprite)
    {
        for (int i = 0; i < this.targetSelector.results.Count; i++)
        {
            // A result that is not an Image becomes null here and throws when its sprite is read.
            Image targetImage = this.targetSelector.results[i] as Image;
            if (targetImage.sprite == exceptSprite)
            {
                this.targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    private void CullObjectByExpectSprite(List<Sprite> expectSpriteList)
    {
        for (int i = 0; i < this.targetSelector.results.Count; i++)
        {
            Image targetImage = this.targetSelector.results[i] as Image;
            bool needRemove = true;
            for (int j = 0; j < expectSpriteList.Count; j++)
            {
                if (targetImage.sprite == expectSpriteList[j])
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
