/*
 * Fills a map preview with a name and a picture, dimming it to mid grey and showing the lock icon
 * when the map is locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapViewInfo : MonoBehaviour {
	public Text name;
	public Image view;
	public Image lockImage;
	// Use this for initialization
	void Start () {
	
	}

	public void Show(Sprite image,string map,bool lockmap)
	{
		Debug.Log ("ggg");
		name.text = map;
		view.sprite = image;
		if (lockmap) {
			lockImage.enabled = true;
			view.color = new Color (0.5f,0.5f,0.5f);
		} else {
			lockImage.enabled = false;
			view.color = Color.white;
		}
	}
}
