/*
 * Narrows targetSelector.results in place for UI Text components by font and font style.
 * CullResult drops nulls and removes Texts using any excepted font. It keeps only Texts using one
 * of the expected fonts, then does the same for font styles. Every filter here skips entries that
 * are not Text, so they stay in the list. Reset points the selector at the "Text" type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class SelectorTextCondition : SelectorCondition{

    public List<Font> exceptFonts = new List<Font>();
    public List<Font> expectFonts = new List<Font>();

    /// <summary>
    /// Styles are compared by equality. BoldAndItalic is its own value, so excepting Bold does not
    /// remove bold-italic text.
    /// </summary>
    public List<FontStyle> exceptFontsStyle = new List<FontStyle>();
    public List<FontStyle> expectFontsStyle = new List<FontStyle>();


    public override void Reset()
    {
        base.Reset();
        targetSelector.targetTypeName = "Text";
    }

    [ContextMenu("Cull Result")]
    public override void CullResult()
    {
        if (targetSelector == null) { return; }
        ExtensityMethod.ClearNullItem<Component>(ref targetSelector.results);

        // Fonts are filtered before styles. Each step works on the list the previous one left.
        for (int i = 0; i < exceptFonts.Count; i++)
        {
            CullObjectByExceptFont(exceptFonts[i]);
        }
        if (expectFonts.Count > 0)
        {
            CullObjectByExpectFont(expectFonts);
        }

        for (int i = 0; i < exceptFontsStyle.Count; i++)
        {
            CullObjectByExceptFontStyle(exceptFontsStyle[i]);
        }
        if (expectFontsStyle.Count > 0)
        {
            CullObjectByExpectFontStyle(expectFontsStyle);
        }
    }

    void CullObjectByExceptFont(Font exceptFont)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            Text targetText = targetSelector.results[i] as Text;
            if (targetText == null)
            {
                continue;
            }
            // Entries that are not Text stay, as in the expected style filter. Comparing font
            // references keeps Text components whose font differs from exceptFont, and a null
            // exceptFont removes Texts that have no font.
            if (targetText.font == exceptFont)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    void CullObjectByExpectFont(List<Font> expectFontList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            Text targetText = targetSelector.results[i] as Text;
            if (targetText == null)
            {
                // Non-Text entries are left in place, so an expect list only limits Text
                // components.
                continue;
            }
            bool needRemvoe = true;
            for (int j = 0; j < expectFontList.Count; j++)
            {
                // Fonts are compared by reference, so a null entry in expectFontList keeps Texts
                // that have no font.
                if (targetText.font == expectFontList[j])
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

    /// <summary>
    /// Example: with exceptFontsStyle {Italic}, an Italic Text is removed, while Normal Text and
    /// non-Text entries stay.
    /// </summary>
    void CullObjectByExceptFontStyle(FontStyle exceptFontStyle)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            Text targetText = targetSelector.results[i] as Text;
            if (targetText == null)
            {
                continue;
            }
            if (targetText.fontStyle == exceptFontStyle)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    void CullObjectByExpectFontStyle(List<FontStyle> expectFontStyleList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // This explicit check gives the same result as the null check after the cast in the
            // other filters: non-Text entries stay.
            if(targetSelector.results[i] == null 
                || !(targetSelector.results[i] is Text))
            {
                continue;
            }
            Text targetText = targetSelector.results[i] as Text;
            bool needRemvoe = true;
            for (int j = 0; j < expectFontStyleList.Count; j++)
            {
                if (targetText.fontStyle == expectFontStyleList[j])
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
}
