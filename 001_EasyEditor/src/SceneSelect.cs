/*
 * Builds the scene list once from the keys of the SceneData schema and loads each entry. It then
 * posts FreashSceneChoose so the current scene gets its outline. The back and next buttons leave
 * for the Cover and Garage scenes.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class SceneSelect : MonoBehaviour {
	public LevelListMaker sceneCreator;
	public List<string> sceneKeys=new List<string>();
	public List<SceneButton> sceneButtons=new List<SceneButton> ();
	public SceneButton nowButton;
	// Use this for initialization
	void Start () {
		FreshSceneData ();
		NotificationCenter.DefaultCenter.AddObserver (this, "FreashInfo");
		NotificationCenter.DefaultCenter.AddObserver (this, "FreshSceneData");
		NotificationCenter.DefaultCenter.PostNotification (this, "FreashSceneChoose");
	}

	void FreshSceneData()
	{
		// Keys and buttons are created only on the first call, and later calls reload the same
		// buttons. Button i always keeps key i and has i as its mapNumber.
		if (sceneKeys.Count == 0) {
			sceneKeys = Main.Sington().GetKeysBySchema ("SceneData");
			List<GameObject> sceneBS=sceneCreator.MakeList (sceneKeys.Count);
			for (int i = 0; i < sceneBS.Count; i++) {
				sceneButtons.Add (sceneBS [i].GetComponent<SceneButton> ());
			}
		}
		for (int i = 0; i < sceneButtons.Count; i++) {
			sceneButtons[i].LoadData( sceneKeys[i]);
			sceneButtons [i].mapNumber = i;
		}
	}

	void FreashInfo(NotificationCenter.Notification note)
	{
	}

	public void Sake()
	{
		nowButton.GetComponent<UnlockAnimate> ().shake ();
	}

	public void OnBack()
	{
		ChangeScene.StartChange ("Cover");
	}

	public void OnNext()
	{
		Loading.LoadScene ("Garage", "Loading");
	}
}
