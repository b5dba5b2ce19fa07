/*
 * Keeps a growing log in a UI Text. Each appended message is split into lines, wrapped to the
 * character width that fits the rect, tinted with a rich-text color tag and added to the text, and
 * the rect grows tall enough for all lines. Update recomputes the width and height limits every
 * frame from the rect and font size.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScrollableText : MonoBehaviour
{
	public List<string> messages = new List<string>();
	/// <summary>
	/// Holds only the lines produced by the latest Append; messages accumulates all of them.
	/// </summary>
	public List<string> nowMessage = new List<string>();
	public Text textCompoment;
	public int widthCharLimit;

	public Vector2 rectSize;
	public int pageCount = 10;
	public int heightLineCountLimit = 2;
	public Vector2 fontSizeScale = Vector2.one;
	public string colorFormat = "<color={0}>{1}</color>";

	void Start () 
	{

	}	
	void Update () {
		CaculateLimitValues ();
	}

    [ContextMenu("CaculateLimitValues")]
	void CaculateLimitValues () {
		rectSize = textCompoment.rectTransform.rect.size;
		this.widthCharLimit = (int)(rectSize.x / (textCompoment.fontSize * fontSizeScale.x));
		this.heightLineCountLimit = (int) (rectSize.y / (textCompoment.fontSize* fontSizeScale.y));
	}
	public float GetTargetHeight(int count) {
		return count*(textCompoment.fontSize*fontSizeScale.y);
	}
	public void ClearMessage() {
		messages.Clear ();
		nowMessage.Clear ();
		textCompoment.text = string.Empty;
		textCompoment.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,GetTargetHeight(this.pageCount));
	}
	public void Append(string message) {
		Append(message,Color.white);
	}

	public void Append(string messageStr ,Color targetColor) {
		splitMessage (messageStr,targetColor);
		messages.AddRange (nowMessage);
		// The height never drops below pageCount lines.
		textCompoment.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,GetTargetHeight(Mathf.Max(pageCount , messages.Count)));
		this.textCompoment.text += GetAddShowMessage ();
	}

	public string GetAddShowMessage() {
		// Starts with a newline so each append begins on its own line, which also leaves a blank
		// first line after the text is cleared.
		string value = "\n";
		for (int i =0 ;i < this.nowMessage.Count ; i++) {
			value+= nowMessage[i];
			if (i != nowMessage.Count - 1) {
				value+= "\n";
			}
		}
		return value;
	}
	public string GetColorHexString(Color32 targetColor)
	{
		return "#" + TenToHex (targetColor.r) + TenToHex (targetColor.g) + TenToHex (targetColor.b) + TenToHex (targetColor.a);
	}
	/// <summary>
	/// Formats a byte as two uppercase hex digits, low digit first and high digit prepended; 200
	/// gives 8, then C, so "C8".
	/// </summary>
	public string TenToHex(byte target) {
		int value = target;
		string str = "0123456789ABCDEF";
		string result= string.Empty + str[value % 16];
		value/=16;
		result = str[value % 16] + result;
		return result;
	}

	List<string> splitMessage(string sourceStr,Color32 targetColor)
	{
		nowMessage.Clear();
		if(!string.IsNullOrEmpty(sourceStr)){
			// Each line is trimmed at the end and cut into widthCharLimit-sized pieces,
			// continuation pieces indented by four spaces; with a limit of 5, "abcdefghijk"
			// becomes "abcde", "    fghij", "    k". A limit of zero or less turns off wrapping,
			// and lines empty after trimming are dropped.
			string[] str = sourceStr.Split('\n');
			for(int i=0;i<str.Length;i++)
			{
				string current = str[i].TrimEnd();
				bool addTab =false;
				while(widthCharLimit > 0 && current.Length>widthCharLimit) {
					nowMessage.Add(GetStringLine(current.Substring(0,widthCharLimit) , addTab));
					current = current.Substring(widthCharLimit);
					addTab =true;
				}
				if(current.Length>0){
					nowMessage.Add(GetStringLine(current , addTab));
				}
			}
			
			if(nowMessage.Count > 0) {
				// Fix Color String
				string colorStr = GetColorHexString(targetColor);
				for (int i = 0; i < nowMessage.Count; i++) {
					// Wraps each line in colorFormat with a #RRGGBBAA string.
					nowMessage[i] = string.Format(colorFormat,colorStr,nowMessage[i]);
				}
			}
		}
		return nowMessage;
	}
	static string GetStringLine(string current , bool addTab ){
		return addTab?"    "+ current : current;
	}
}
