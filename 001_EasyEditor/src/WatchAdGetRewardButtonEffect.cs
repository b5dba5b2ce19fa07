using UnityEngine;

/// <summary>
/// Draws the eye to a watch-ad button: while IsAnimate, the button swells by scaleAmount and back
/// every period seconds, on unscaled time so it also pulses in a paused game. Turning it off
/// puts the button back to its own scale.
/// </summary>
public class WatchAdGetRewardButtonEffect : MonoBehaviour {

	public float scaleAmount = 0.1f;
	public float period = 1f;

	bool isAnimate = true;
	Vector3 startScale;

	public bool IsAnimate{
		get{ return isAnimate; }
		set{
			isAnimate = value;
			if(!isAnimate){
				transform.localScale = startScale;
			}
		}
	}

	void Awake(){
		startScale = transform.localScale;
	}

	void OnDisable(){
		transform.localScale = startScale;
	}

	void Update(){
		if(isAnimate){
			float t = Mathf.PingPong(Time.unscaledTime * 2f / period, 1f);
			transform.localScale = startScale * (1f + scaleAmount * t);
		}
	}
}
