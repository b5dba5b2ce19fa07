/*
 * Demonstrates the three MessageBox layouts from UI buttons; each choice's callback opens a
 * follow-up tip naming that choice, and the tip has no callback, so the chain ends there.
 */
using UnityEngine;

public class MessageBoxDemo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowOkTip () {
		MessageBox.ShowTip ("this is a tip!", "Get it" , delegate {
			ShowMessage("You click Ok");
		});
	}
	public void ShowYesNo() {
		MessageBox.ShowYesNoDialog ("Do you want to have a test!", "Yes" , delegate {
			ShowMessage("You click Yes");
		},"No" , delegate {
			ShowMessage("You click No");
		});
	}
	public void ShowOption() {		
		MessageBox.ShowOptions ("Which one would you choose?",
		                        "Die" , delegate {
			ShowMessage("You choose Die");
		},
		                        "Live" , delegate {
			ShowMessage("You choose Live");
		},delegate {
			ShowMessage("You just give up!");
		});
	}
	public void ShowMessage(string text) {
		MessageBox.ShowTip (text, "Get it", null);
	}
}
