using System;
using UnityEngine;
using WelbeVel.Rateme;

public class GarageTip : MonoBehaviour {

    public ThreeStateButton targetButton;

    // Use this for initialization
    void Start()
    {
        // A click marks the button chosen, forwards to the top bar, then removes this hint object
        // and its listener for good.
        targetButton._button.onClick.AddListener(OnClick);
    }
    public void OnClick()
    {
        Debug.Log("click first purchase");
        targetButton.SetChoosed(true);
        // Finds the first TopBarW in the scene at click time; none being active would throw here.
        UnityEngine.Object.FindObjectOfType<TopBarW>().OnFirstPuechaseClick();
        targetButton._button.onClick.RemoveListener(OnClick);
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update () {
		
	}

}
