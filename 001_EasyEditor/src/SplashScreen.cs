/*
 * Plays a series of logo fades on copies of splashImage while scene 1 loads in the background, and
 * lets that scene activate only after the last logo has faded out. Start builds the tweens and,
 * one second later, starts the async load, while the end of ShowLogo's sequence calls ChangeScene.
 * showLogoAnimOver and async are shared by these two paths, so whichever finishes second turns
 * activation on.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour {

	public Image splashImage;

	public SplashImage[] splashAnims;

	[System.Serializable]
	public class SplashImage
	{
		public Sprite splashSprite;
		public bool useScale = false;
		[Range(0.5f,3f)]
		public float showDuration = 0.5f;
		[Range(0.5f,3f)]
		public float keepDuration = 0.5f;
		[Range(0.5f,3f)]
		public float hideDuration = 0.5f;
	}

	/// <summary>
	/// Null until LoadScene runs, about a second after Start.
	/// </summary>
	AsyncOperation async ;
	Image lastLogo;
	bool haveHideLastLogo = false;
	bool showLogoAnimOver = false;
	//加载资源是否加载完毕
	bool loadAssetOver = false;

	// Use this for initialization
	void Start () {
		ShowLogo(()=> 
		          {
						ChangeScene();
		          });
		Invoke("Load_Scene",1);
	}

	/// <summary>
	/// 设置logo出现
	/// </summary>
	public void ShowLogo(System.Action _callBack = null)
	{
		// Each logo's fade-in, hold and fade-out run one after another in seqOver. Scale tweens
		// chain separately, only for entries with useScale.
		var seqOver = DOTween.Sequence();

		var seqscale = DOTween.Sequence();

		for(int i =0; i< splashAnims.Length; i++)
		{
			var seq = DOTween.Sequence();
			
		
			// Each entry gets its own active copy of splashImage under the same parent, starting
			// fully transparent.
			Image newlogo = CopyObj(splashImage.gameObject, splashImage.transform.parent).GetComponent<Image>();
			newlogo.sprite = splashAnims[i].splashSprite;
			newlogo.color = Color.clear;

			var showAnim = newlogo.DOColor(Color.white , splashAnims[i].showDuration);
			var hideAnim = newlogo.DOColor(Color.clear,splashAnims[i].hideDuration);

			seq.Append(showAnim);
			seq.AppendInterval(splashAnims[i].keepDuration);
			seq.Append(hideAnim);

			if(splashAnims[i].useScale)
			{
				// Scales to 1.1 times over the logo's whole show, hold and hide time, for example
				// 0.5 + 0.5 + 0.5 = 1.5 s with the defaults.
				var scaleAnim = newlogo.transform.DOScale(newlogo.transform.localScale * 1.1f, splashAnims[i].showDuration + splashAnims[i].keepDuration + splashAnims[i].hideDuration);
				seqscale.Append(scaleAnim);
			}
			
			seqOver.Append(seq);
		}
		
		seqOver.PlayForward();
		seqscale.PlayForward();

		// The callback runs once every logo in seqOver has faded out.
		seqOver.OnComplete(
			()=>
			{
				if(_callBack != null)
					_callBack();
			});
	}

	/// <summary>
	/// 隐藏Logo
	/// </summary>
	public void HideLastLogo(System.Action _callBack = null)
	{
		if(!haveHideLastLogo)
		{
			haveHideLastLogo = true;
			lastLogo.DOColor(Color.clear,splashAnims[splashAnims.Length - 1].hideDuration)
					.OnComplete(
					()=>{
						if(_callBack != null)
							_callBack();
					});
		}
	}

	public void Load_Scene()
	{
		StartCoroutine(LoadScene ());
	}
	IEnumerator LoadScene()
	{
		// Loads the scene at build index 1.
		async = Application.LoadLevelAsync (1);
		async.allowSceneActivation = showLogoAnimOver;
		// Unity holds progress at 0.9 while activation is blocked, so the loop ends once loading
		// is done even before ChangeScene.
		while(async.progress < 0.9f)
		{
			yield return new WaitForEndOfFrame();
		}
	
		loadAssetOver = true;
	
		yield return new WaitForEndOfFrame();
	}
	public void ChangeScene()
	{
		// Logos that end before LoadScene has started leave the flag for it to read.
		showLogoAnimOver = true;
		// async is null if the logos finish before Load_Scene's one-second delay; LoadScene then
		// reads showLogoAnimOver instead.
		if (async != null)
			async.allowSceneActivation = true;
	}

	public GameObject CopyObj(GameObject _Prefab, Transform _parent)
	{
		GameObject _copyPrefab = Instantiate(_Prefab);
		_copyPrefab.transform.SetParent(_parent);
		_copyPrefab.SetActive(true);
		// Scale and local position are copied after SetParent, so the copy matches the template
		// relative to the parent.
		_copyPrefab.transform.localScale = _Prefab.transform.localScale;
		_copyPrefab.transform.localPosition = _Prefab.transform.localPosition;
		return _copyPrefab;
	}
}
