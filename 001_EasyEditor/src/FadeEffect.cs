using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Screen fader kept across scene loads: a black image over everything. DoChangeScene fades out,
/// loads the scene and fades back in; DoFade fades out, calls the named method on the target and
/// fades back in. While a fade runs, new requests are ignored, so a caller may ask every frame
/// and the scene still changes once. Fades run on unscaled time, so a paused game fades too.
/// </summary>
public class FadeEffect : MonoBehaviour {

	Image cover;
	bool isFading;

	static FadeEffect instance;

	static FadeEffect Instance () {
		if (instance == null) {
			GameObject fadeObj = new GameObject ("FadeEffect", typeof(Canvas));
			fadeObj.GetComponent<Canvas> ().sortingOrder = short.MaxValue;
			DontDestroyOnLoad (fadeObj);
			GameObject coverObj = new GameObject ("Cover", typeof(Image));
			coverObj.transform.SetParent (fadeObj.transform, false);
			instance = fadeObj.AddComponent<FadeEffect> ();
			instance.cover = coverObj.GetComponent<Image> ();
			instance.cover.color = new Color (0, 0, 0, 0);
			instance.cover.raycastTarget = false;
		}
		return instance;
	}

	/// <summary>
	/// fadeOutTime darkens the screen before the load, fadeInTime clears it after.
	/// </summary>
	public static void DoChangeScene (string sceneName, float fadeOutTime, float fadeInTime) {
		Instance ().Fade (fadeOutTime, fadeInTime, () => Application.LoadLevel (sceneName));
	}

	/// <summary>
	/// The method is called when the screen is black, e.g. to swap what the camera shows.
	/// </summary>
	public static void DoFade (float time, GameObject target, string method) {
		Instance ().Fade (time, time, () => {
			if (target != null) {
				target.SendMessage (method);
			}
		});
	}

	void Fade (float fadeOutTime, float fadeInTime, TweenCallback onBlack) {
		if (isFading) {
			return;
		}
		isFading = true;
		// The cover takes the clicks while it fades, so nothing is pressed twice.
		cover.raycastTarget = true;
		DOTween.Sequence ()
			.Append (cover.DOFade (1, fadeOutTime))
			.AppendCallback (onBlack)
			.Append (cover.DOFade (0, fadeInTime))
			.SetUpdate (true)
			.OnComplete (() => {
				cover.raycastTarget = false;
				isFading = false;
			});
	}
}
