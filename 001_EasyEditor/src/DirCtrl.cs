/*
 * Switches a D-pad axis between normal (+1) and reversed (-1) and highlights the matching button:
 * dButton for +1 and rButton for -1. Start selects +1.
 */
using UnityEngine;
using CnControls;
public class DirCtrl : MonoBehaviour
{
	public DpadAxis button;
	public TwoStateButton dButton;
    public TwoStateButton rButton;
	// Use this for initialization
	void Start()
	{
		OnUp();
	}
	public void OnUp()
	{
		button.AxisMultiplier = 1;
        rButton.ChangeToNormal();
        dButton.ChangeToSelect();
    }

	public void OnDown()
	{
        dButton.ChangeToNormal();
        rButton.ChangeToSelect();
        button.AxisMultiplier = -1;

    }
}
