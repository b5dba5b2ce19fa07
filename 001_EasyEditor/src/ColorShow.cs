/*
 * Mirrors a UI Text's colour, in the editor too, into a ColorValue that keeps the colour and its
 * components as text. That text can be appended to the Text, or copies can be stored in colorList.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

[Serializable]
public class ColorValue
{
    public Color32 color = Color.white;
    public string value = string.Empty;

    public ColorValue()
    {
        SetColor(Color.white);
    }

    public ColorValue(Color32 targetColor)
    {
        SetColor(targetColor);
    }

    public void SetColor(Color32 targetColor)
    {
        color = targetColor;
        // Unity prints a Color32 as RGBA(r, g, b, a); dropping the first five characters and then
        // the closing bracket leaves e.g. "255, 0, 0, 255".
        value = color.ToString().Substring(5);
        value = value.Substring(0, value.Length - 1);
    }
}

[ExecuteInEditMode]
public class ColorShow : MonoBehaviour
{

    public Text targetText;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (targetText != null)
        {
            // Without a target Text, the colour set in the Inspector is used instead.
            targetColor = targetText.color;
        }
        currentMax.SetColor(targetColor);
    }

    public Color32 targetColor;
    public ColorValue currentMax = new ColorValue();

    void Reset()
    {
        targetText = GetComponent<Text>();
    }

    public List<ColorValue> colorList = new List<ColorValue>();
    public void AddColorValueStringToText()
    {
        if (targetText.text != null)
        {
            if (!string.IsNullOrEmpty(targetText.text))
            {
                // A newline goes in first only when the text already has content, so the values
                // end up one per line.
                targetText.text += "\n";
            }
            targetText.text += currentMax.value;
        }
        AddColorToList();
    }

    public void AddColorToList()
    {
        // A new ColorValue is stored because currentMax is reused and overwritten every frame.
        colorList.Add(new ColorValue(currentMax.color));
    }

    public void ClearText()
    {
        if (targetText.text != null)
        {
            targetText.text = string.Empty;
        }
    }
}
