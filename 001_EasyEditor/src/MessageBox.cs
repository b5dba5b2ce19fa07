/*
 * Shows one reusable modal dialog in three layouts: a single OK button, a Yes/No pair, or two
 * options plus a cancel button. The static helpers route to Show, which picks the visible buttons
 * and stores one callback per button. OnButtonClick hides the dialog, then runs the callback of
 * whichever button was pressed. The instance is found in the scene or spawned from a Resources
 * prefab named after the type.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MessageBox : MonoBehaviour {

	[SerializeField]private Button okButton;
	[SerializeField]private Text okButtonText;
	private Action okAction = null;

	[SerializeField]private Button yesButton;
	[SerializeField]private Text yesButtonText;
	private Action yesAction = null;

	[SerializeField]private Button noButton;
	[SerializeField]private Text noButtonText;
	private Action noAction = null;

	[SerializeField]private Button cancelButton;
	private Action cancelAction = null;

	[SerializeField]private Text messageText;

	static MessageBox _instance = null;

	public static MessageBox Instance() {
		if (_instance == null) 
		{
			_instance = FindObjectOfType<MessageBox> ();
		}
		if (_instance == null) 
		{
			_instance = GameObject.Instantiate<MessageBox>(Resources.Load<MessageBox> (typeof(MessageBox).ToString()));
		}
		return _instance;
	}
	public static void ShowTip(string message ,string ok = "OK" , Action okCallBackAction = null) {
		Instance ().Show (message, ok, okCallBackAction, string.Empty , null,null);
	}
	public static void ShowYesNoDialog(string message ,string yes , Action yesCallBackAction,string no , Action noCallBackAction) {
		Instance().Show (message, yes, yesCallBackAction, no, noCallBackAction, null);
	}
	public static void ShowOptions(string message ,string option1 , Action option1CallBackAction,
	                               string option2 , Action option2CallBackAction, Action cancelCallBackAction) {
		Instance().Show(message, option1, option1CallBackAction, option2, option2CallBackAction, cancelCallBackAction);
	}

	/// <summary>
	/// An empty or null no label selects the single-button layout, where yes and its callback go to
	/// the OK button; the cancel button appears only when a close callback is given. Each layout
	/// nulls the callbacks of hidden buttons so stale ones cannot run.
	/// </summary>
	void Show(string message ,string yes , Action yesCallBackAction,string no , Action noCallBackAction,Action closeCallBackAction) {
		messageText.text = message;
		if (closeCallBackAction == null) {
			this.cancelButton.gameObject.SetActive (false);
			cancelAction = null;
		} else {			
			this.cancelButton.gameObject.SetActive (true);
			cancelAction = closeCallBackAction;
		}
		if (string.IsNullOrEmpty (no)) {
			this.noButton.gameObject.SetActive (false);
			this.noAction = null;
			this.yesButton.gameObject.SetActive (false);
			this.yesAction = null;
			this.okButton.gameObject.SetActive (true);
			this.okButtonText.text = yes;
			this.okAction = yesCallBackAction;
		} else {
			this.noButton.gameObject.SetActive (true);
			this.noButtonText.text = no;
			this.noAction = noCallBackAction;
			this.yesButton.gameObject.SetActive (true);
			this.yesButtonText.text = yes;
			this.yesAction = yesCallBackAction;
			this.okButton.gameObject.SetActive (false);
			this.okAction = null;
		}
		this.gameObject.SetActive (true);
	}
	/// <summary>
	/// evt is the pressed button and must be one of the four serialized buttons for a callback to
	/// run. Hiding first lets a callback that opens another dialog, as the demo's callbacks do,
	/// leave that new dialog visible.
	/// </summary>
	public void OnButtonClick(Button evt) {
		CloseMessageBox ();
		InvokeAction (evt, this.okButton , this.okAction);
		InvokeAction (evt, this.yesButton , this.yesAction);
		InvokeAction (evt, this.noButton , this.noAction);
		InvokeAction (evt, this.cancelButton , this.cancelAction);
	}

	/// <summary>
	/// Runs the callback only when evt matches targetButton; with a null callback the press just
	/// closes the dialog.
	/// </summary>
	bool InvokeAction(Button evt, Button targetButton,Action targetAction) {
		if (evt == targetButton) {
			if(targetAction!=null)
				targetAction();
			return true;
		}
		return true;
	}
	public void CloseMessageBox(){
		this.gameObject.SetActive (false);
	}
}
