/*
 * Runs the in-level HUD and panels for CarParkGameRule. Each frame it shows the rule's time as
 * mm:ss; the rule calls it to show messages, goods counts, the win, fail and result panels, and
 * reward popups. A panel is shown by activating its object and playing a UITween by name. The
 * pause panel is deactivated one second after its hide tween through a stored tween, which
 * OpenPause cancels. At start the black mask is destroyed after balcktime, control layouts are
 * refreshed after 2 s, and in free mode a tip holds the game frozen for up to 3 s.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CarParkUICtrl : MonoBehaviour {

	public CarParkGameRule gameRule;
	public Text gameTimeText;
	public Text goodText;
	public Text infoText;
	public Text infoText_GameOver;
	public GameObject pause;
	public GameObject win;
	public GameObject fail;

	public GameObject result;

	public Text starBonue;
	public Text timeBonus;
	public Text totalBonus;

	public Text starInfo;
	public Text timeInfo;

	public Text freeBonue;
	public Text freeTotalInfo;



	public Text bestTime;

	/// <summary>
	/// Seconds before blackmask is destroyed.
	/// </summary>
	public float balcktime=2f;
	public Text cashAnimText;
	public GetRewardAnim cashAnim;

	public GameObject blackmask;
	/// <summary>
	/// Makes OpenFail take effect once per scene.
	/// </summary>
	public bool isShowFail;

	public GameObject[] ctrls;

	// Use this for initialization
	void Start () 
	{
		Destroy (blackmask,balcktime);
		// FreashCtrl applies the saved CtrlType to every CarControlUI.
		Invoke ("FreashCtrl", 2);

		DG.Tweening.DOVirtual.DelayedCall (1f, () =>
		{
			if(ModeInfo.GetSington().IsInFreeMode()){
				// The game stays frozen while the tip shows; the 3 s callback or OnFreeTip resumes
				// it.
				TimeManager.scale = 0;
				UITween.ShowTween("FreeModeTip");
				DG.Tweening.DOVirtual.DelayedCall (3f, () => 
				{
					UITween.SetTweenHide("FreeModeTip");
					TimeManager.scale = 1;
				});
			}

		});

	}

	Tween closePauseCall;
	public void OpenPause()
	{
		// A close still waiting from the last second would turn the reopened panel off.
		if (closePauseCall != null)
			closePauseCall.Kill();
		pause.SetActive (true);
		UITween.ShowTween("Pause");
	}

	public void OnFreeTip()
	{
		UITween.SetTweenHide("FreeModeTip");
		TimeManager.scale = 1;
	}

	public void ClosePause()
	{
		FreashCtrl ();
		UITween.HideTween ("Pause");
		closePauseCall = DG.Tweening.DOVirtual.DelayedCall (1f, () => {
			pause.SetActive (false);
		});
	}

	public void OpenFail()
	{
		if (!isShowFail) {
			fail.SetActive(true);
			UITween.ShowTween ("Fail");
			isShowFail =true;
		}
	}

	public void FreashCtrl()
	{
		CarControlUI[] obj = GameObject.FindObjectsOfType<CarControlUI> ();
		for (int i = 0; i < obj.Length; i++) {
						obj [i].ChangeCtrl (PlayerPrefs.GetInt ("CtrlType", 0));
				}
	}

	public void OpenWin()
	{
		win.SetActive (true);
		UITween.ShowTween("win");
	}

	/// <summary>
	/// A pause panel still showing is hidden before the result panel appears.
	/// </summary>
	public void OpenResult()
	{
		if (pause.activeInHierarchy) {
						UITween.SetTweenHide ("Pause");
				}
		result.SetActive (true);
		UITween.ShowTween ("Result");
	}


	/// <summary>
	/// Casts truncate, so 125.7 gives minute 2 and second 5, shown as "02:05".
	/// </summary>
	public string GetTimeString(float mtime)
	{
		int minute = (int)(mtime / 60);
		int second = (int)(mtime - minute * 60);
		return minute.ToString ("00") + ":" + second.ToString ("00");
	}

	public void SetWinInfo( int starB,int timeB,string starsinfoB,string timeinfoB)
	{
		starBonue.text = "" + starB;
		timeBonus.text = "" +timeB;
		totalBonus.text = ""+(starB+timeB);

		starInfo.text=starsinfoB;
		timeInfo.text=timeinfoB;
		
	}

	public void SetResultInfo(int guideNum,int guideInt,int guideTotl)
	{
		freeBonue.text = "x"+guideNum+"    x"+guideInt;
		freeTotalInfo.text = "" +guideTotl;
		
	}

	// Update is called once per frame
	void Update () {
		FreashTime ();
	}




	public void ShowInfo(string info)
	{
		infoText.text = info;
		infoText_GameOver.text = info;
		UITween.ShowTween("ShowInfo");
	}

	public void FreashGoodData(string info)
	{
		goodText.text = info;
	}

	void FreashTime()
	{
		// A time left slightly negative by the last frame truncates to minute 0 and second 0, so
		// the display shows "00:00".
		int minute = (int)(gameRule.time / 60);
		int second = (int)(gameRule.time - minute * 60);
		gameTimeText.text = minute.ToString("00") + ":" + second.ToString("00");
	}


	/// <summary>
	/// The money is added only when the cash animation ends, so the total rises in step with it.
	/// </summary>
	public void ShowReward(int reward)
	{
		Debug.Log ("Show Reward : "+reward +" --> Time "+Time.time, cashAnim.gameObject);

		cashAnimText.text = "+" + reward.ToString();

		cashAnim.PlayAnim ();

		DG.Tweening.DOVirtual.DelayedCall (cashAnim.animTime, () => {
			Main.Sington().GetUserData().money += reward;
		});

	}


}
