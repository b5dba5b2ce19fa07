/*
 * Runs one driving level. Start loads the level prefab (or the free-mode prefab) and the chosen
 * vehicle from Resources, points the follow camera at the vehicle, counts mission points and
 * starts the star-time watcher. Update counts time down in normal levels and up in free mode, and
 * reaching zero ends the run. Other objects move the level along by notification names: each
 * finished stop lowers missionCount until the final point appears, while crashes, lost goods and
 * mission completion end the run. isFail marks any ending; it stops the clock and is checked by
 * most end paths before they schedule their delayed win or fail panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarParkGameRule : MonoBehaviour {

	/// <summary>
	/// Seconds on the clock. In levels this is the time left, loaded from level data in Start; in
	/// free mode it is time elapsed, starting at 1. The UI reads it every frame and the star
	/// thresholds compare against it.
	/// </summary>
	public float time =100;
	public float hp=3;
	public int level = 1;
	public SmoothFollow followCamera;

	public GameObject player;
	public RCCCarControllerV2 userCar;


	/// <summary>
	/// Names passed to followCamera.ChangeCameraByName; nowCameraIndex selects one and
	/// CameraNextChange cycles through them.
	/// </summary>
	public string[] cameraList;

	public CarParkUICtrl uiCtrl;
	public int nowCameraIndex;
	
	public bool loadExcelData;
	/// <summary>
	/// Set by every ending, a win included. Once true, Update neither counts time nor checks for a
	/// time-out.
	/// </summary>
	public bool isFail;

	/// <summary>
	/// Counted in Start and lowered by BusPeopleGoInOver; finalPoint is activated when it reaches
	/// zero.
	/// </summary>
	public int missionCount;
	public GameObject finalPoint;

	/// <summary>
	/// Latest goods total from GoodChange. ShowGoodLoseOver reads it again a second later.
	/// </summary>
	private int nowGoods;


	/// <summary>
	/// Star thresholds in seconds of remaining time, read from level data by DetactTime.
	/// </summary>
	private float s1Time;
	private float s2Time;
	private float s3Time ;


	public BusObjects overrideLanvozaCamera;

	/// <summary>
	/// Set in Awake so other scripts can reach the running rule without holding a reference.
	/// </summary>
	public static CarParkGameRule single;
	void Awake()
	{
		single = this;
		ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);
	}


	/// <summary>
	/// Level 1 outside free mode gets the house interstitial; every other case gets the other
	/// interstitial type.
	/// </summary>
	public void ShowADs()
	{
		if (Main.Sington().GetUserData().nowlevel == 1 && !ModeInfo.GetSington().IsInFreeMode()) {
			ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHouseAd);
		} else {
			ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);
		}
	}

	void OnDestroy()
	{
		DarkTonic.MasterAudio.MasterAudio.StopAllOfSound("Slime_Flow_Loop");
		ZallalinSDK.Instance().HideBannerAd ();
	}
	
	// Use this for initialization
	void Start () {

		// Cached once here. ShowWinUI looks up level data by this cached value in some places and
		// by a fresh nowlevel read in others.
		level = Main.Sington().GetUserData().nowlevel;


		// Each registered name matches a handler below that takes a Notification.
		NotificationCenter.DefaultCenter.AddObserver(this, "ParkComplete");
		NotificationCenter.DefaultCenter.AddObserver(this, "BusPeopleGoInOver");
		NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
		NotificationCenter.DefaultCenter.AddObserver(this, "OutSide");
		NotificationCenter.DefaultCenter.AddObserver(this, "GoodChange");

		Invoke("PlayMusic", 0.1f);

		// Overwrites the inspector value of EditorLevel, so free mode alone decides which branch
		// runs.
		if (!ModeInfo.GetSington().IsInFreeMode()) {
			EditorLevel = false;
		} else {
			EditorLevel = true;
		}

		if (!EditorLevel) {
			Instantiate( Resources.Load("Level/Level"+Main.Sington().GetUserData().nowlevel));
			// Free mode starts at 1 and only counts upward, so the time-out check in Update cannot
			// fire there.
			time = Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel).Time;
		} else {
			Instantiate( Resources.Load("Level/FreeMode"));
			time = 1;
		}

		// The vehicle prefab is instantiated with its own stored transform; this marker is only
		// removed once the vehicle is in place.
		GameObject StartPoint = GameObject.Find("CarStartPoint");

		GameObject car = (GameObject)Instantiate(Resources.Load("Bus/"+Main.Sington().GetUserData().nowcar));
		 userCar = car.GetComponent<RCCCarControllerV2>();

		overrideLanvozaCamera = car.GetComponent<BusObjects> ();

		
		followCamera.target = car.transform;
		Destroy(StartPoint);

		// Counted after the level prefab is instantiated, so the mission points it contains are
		// included.
		missionCount =GameObject.FindGameObjectsWithTag("MissionPoint").Length;

		// Each OverrideLanvozaCamera on the vehicle is handed the follow camera so it can adjust
		// the camera's target data.
		OverrideLanvozaCamera[] cameraCtrl=	car.GetComponents<OverrideLanvozaCamera> ();
		for (int i = 0; i < cameraCtrl.Length; ++i) {
			cameraCtrl[i].OverrideTargetData(followCamera);
		}

		if (Main.Sington().GetUserData().nowlevel == 1) {
		}



		StartCoroutine(DetactTime());




	}

	/// <summary>
	/// Walks the thresholds from best to worst. For each it shows that time as the target, waits
	/// frame by frame until time is no longer above it, then plays the matching BestStar tween.
	/// Example: with g3st 90, g2st 60 and g1st 30, the target reads 01:30 until 90 s remain, then
	/// 01:00, then 00:30. The thresholds need to run g3st ≥ g2st ≥ g1st; otherwise the later loops
	/// end at once.
	/// </summary>
	IEnumerator DetactTime()
	{
		s1Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g1st;
		s2Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g2st;
		s3Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g3st;

		uiCtrl.bestTime.text = uiCtrl.GetTimeString (s3Time);
		while(time>s3Time)
		{
			yield return  null;
		}
		UITween.ShowTween("BestStar1");

		uiCtrl.bestTime.text = uiCtrl.GetTimeString (s2Time);
		while(time>s2Time)
		{
			yield return  null;
		}
		UITween.ShowTween("BestStar2");

		uiCtrl.bestTime.text = uiCtrl.GetTimeString (s1Time);
		while(time>s1Time)
		{
			yield return  null;
		}
		UITween.ShowTween("BestStar3");

		uiCtrl.bestTime.text = uiCtrl.GetTimeString (s1Time);

	}



	void ShowTip1()
	{
		Instantiate (Resources.Load("Tip1"));
	}

	void ShowTip2()
	{
		Instantiate (Resources.Load("Tip2"));
	}

	/// <summary>
	/// Starts on the first camera in cameraList. ChangeMusic's first call labels the track "MUSIC
	/// 1" and starts the in-game playlist.
	/// </summary>
	void PlayMusic()
	{
		nowCameraIndex = 0;
		followCamera.ChangeCameraByName(cameraList[nowCameraIndex], true);
		ChangeMusic();
	}

	[Header("----EditorLevel----")]
	public bool EditorLevel;
	// Update is called once per frame
	void Update () {

		if (!EditorLevel) {
			// Time stops counting once it is not above zero or the game is over, but the last
			// step can leave it slightly negative (by up to one frame's delta).
			if (time > 0 && !isFail) {
				time -= Time.deltaTime;
			}
		} else {
			// Counts up in free mode, so the time-out branch below never triggers there.
			time+=Time.deltaTime;
		}

		if (time <= 0 && !isFail) {

			// Set before anything else so this branch runs a single time; the fail panel follows
			// one second later.
			isFail=true;

			uiCtrl.ShowInfo("Time Out!");
			DG.Tweening.DOVirtual.DelayedCall (1f, () => {
				ShowFail ();
			});

			DarkTonic.MasterAudio.MasterAudio.PlaySound("TimeOut");

		}


	}

	/// <summary>
	/// Freezes the game through TimeManager.scale and opens the fail panel; OpenFail ignores any
	/// call after its first.
	/// </summary>
	void ShowFail()
	{
		ShowADs();
		TimeManager.scale = 0;
		uiCtrl.OpenFail();
	}

	/// <summary>
	/// Takes control away while parked. BusPeopleGoInOver gives it back and restores the player's
	/// camera.
	/// </summary>
	void ParkComplete(NotificationCenter.Notification note)
	{
		followCamera.ChangeCameraByName("Camera2",true);
		userCar.canControl=false;

	}

	/// <summary>
	/// Switches to the crash camera at half speed. The crash ending is scheduled only if no ending
	/// has happened yet, and isFail is set afterwards so a later OutSide schedules nothing. Setting
	/// the centre of mass 5 units up makes the body top-heavy.
	/// </summary>
	void OutSide(NotificationCenter.Notification note)
	{
		followCamera.ChangeCameraByName("Dead",true);
		userCar.canControl=false;

		if (!isFail) {
			Invoke("ShowOutSideOver",1.5f);
		}

		TimeManager.scale=0.5f;
						userCar.GetComponent<Rigidbody>().centerOfMass=new Vector3(0,5,0);

		isFail = true;

	}


	/// <summary>
	/// The sender must be a GoodTriger. The label shows remaining over total; for example, 3 left
	/// of 5 gives "3/5". At zero the loss is checked one second later.
	/// </summary>
	void GoodChange(NotificationCenter.Notification note)
	{
		nowGoods =((GoodTriger)note.sender).totleGoods;
		uiCtrl.FreashGoodData( ((GoodTriger)note.sender).totleGoods+"/"+((GoodTriger)note.sender).goods.Length);
		if(nowGoods==0&& !isFail)
		{
			Invoke ("ShowGoodLoseOver",1f);
		}
	}

	void ShowGoodLoseOver()
	{
		// Re-checks the count, so goods regained within the second cancel the loss.
		if (nowGoods == 0) {
			isFail=true;
			uiCtrl.ShowInfo("All the goods lost!");

			DG.Tweening.DOVirtual.DelayedCall (2f, () => {
				ShowFail ();
			});

			DarkTonic.MasterAudio.MasterAudio.PlaySound("TimeOut");
			
		}
	}

	/// <summary>
	/// Reached 1.5 s after OutSide and from DeadAndSetCameraFix; the fail panel follows after a
	/// further 2 s.
	/// </summary>
	void ShowOutSideOver()
	{
		TimeManager.scale=0.5f;
		uiCtrl.ShowInfo("Your vehicle crashed!");


		DG.Tweening.DOVirtual.DelayedCall (2f, () => {
			ShowFail ();
		});
		
		DarkTonic.MasterAudio.MasterAudio.PlaySound("TimeOut");
	}

	/// <summary>
	/// Each finished stop hands back control and the camera chosen in cameraList. For example, with
	/// 3 mission points the final point appears after the third stop.
	/// </summary>
	void BusPeopleGoInOver(NotificationCenter.Notification note)
	{
		userCar.canControl=true;
		followCamera.ChangeCameraByName(cameraList[nowCameraIndex],true);
		missionCount --;
		if(missionCount==0)
		{
			finalPoint.SetActive(true);
		}

		if (Main.Sington().GetUserData().nowlevel == 1) {
			Invoke("ShowTip2",1f);
		}

	}

	void MissionComplete(NotificationCenter.Notification note)
	{
		// A won game is over as a failed one is: the clock stops and no failure follows the win.
		if (isFail)
			return;
		// With isFail set, Update stops the clock, so the time left at this moment is what
		// ShowWinUI scores.
		isFail = true;
		TimeManager.scale = 0.5f;
		userCar.gameObject.transform.FindChild ("All Audio Sources").gameObject.SetActive (false);
		DarkTonic.MasterAudio.MasterAudio.StopAllPlaylists ();
		DarkTonic.MasterAudio.MasterAudio.PlaySound ("LevelComplete");


		DG.Tweening.DOVirtual.DelayedCall (2f,
			() => {
				ShowWinUI ();
			});

	
	}

	/// <summary>
	/// Stars are counted as the thresholds that time exceeds. For example, with time 70 and g1st
	/// 30, g2st 60, g3st 90, the result is 2 stars and showTime 1.6. Star money is paid only for
	/// stars above the level's stored best. The time bonus, (int)(time * exmoney), is paid on every
	/// win: time 70.4 with exmoney 2 pays 140.
	/// </summary>
	void ShowWinUI()
	{
		ShowADs();
		TimeManager.scale=0;
		uiCtrl.OpenWin();
		UITween.SetTweenHide("winOver");
		UITween.SetTweenHide("Star1");
		UITween.SetTweenHide("Star2");
		UITween.SetTweenHide("Star3");

		int tmpStars = 0;
		float showTime = 1;

		if (time > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g1st) {
			showTime+=0.3f;
			UITween.ShowTween("Star1");

			tmpStars ++;
		}

		if (time > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g2st) {
			UITween.ShowTween("Star2");

			showTime+=0.3f;
			tmpStars ++;



		}
		if (time > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g3st) {
			UITween.ShowTween("Star3");

			showTime+=0.3f;

			tmpStars ++;

		}



		int mtotalResult=0;
		int newresultTemp=0;

		// Example: 2 stars earned with nowStars 1 pays 1 × money, and the stored best becomes 2.
		// Earning no more than the stored best pays 0.
		if (tmpStars > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars) {
			newresultTemp= tmpStars-  Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars;
			mtotalResult  = (tmpStars-  Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars)* Main.Sington().GetNowLevelData(level).money;


			Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars=tmpStars;
		}

		// Winning marks the next level's data as unlocked.
		Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel+1).isunlcok=true;

		uiCtrl.SetWinInfo( mtotalResult
		                  ,(int)(time*Main.Sington ().GetNowLevelData (level).exmoney)
		                  ,"x"+newresultTemp+"    x"+Main.Sington().GetNowLevelData(level).money
		                  ,"x"+(int)time+"    x"+Main.Sington ().GetNowLevelData (level).exmoney);

		Main.Sington ().GetUserData ().money += mtotalResult+((int)(time * Main.Sington ().GetNowLevelData (level).exmoney));

		// winOver appears once the star tweens have had their time; the rate prompt follows half a
		// second later.
		DG.Tweening.DOVirtual.DelayedCall (showTime,
			() =>{UITween.ShowTween ("winOver");});



		UITween.HideTween ("RateOver");
		DG.Tweening.DOVirtual.DelayedCall (showTime + 0.5f, () => {

			WelbeVel.Rateme.RatemeLevelHandler.GetInstance().CompleteLevel(level.ToString(),()=>{
				UITween.ShowTween ("RateOver");
			});
		});
	}

	/// <summary>
	/// Editor context-menu action that sends the rating handler a random level id, for testing its
	/// callback.
	/// </summary>
	[ContextMenu("AddLevelId")]
	public void AddLevelId()
	{
		WelbeVel.Rateme.RatemeLevelHandler.GetInstance().CompleteLevel(Random.Range(int.MinValue,int.MaxValue).ToString(), ()=> {
			MessageBox.ShowTip("Show Button","OK",null);
		});
	}

	void HitSomeThing(NotificationCenter.Notification note)
	{
		
	}

	/// <summary>
	/// overrideLanvozaCamera is the BusObjects component fetched from the same vehicle in Start.
	/// Vehicles without an exterior model are left alone.
	/// </summary>
	public void CarChangeToNormal()
	{
		if (userCar.gameObject.GetComponent<BusObjects> ().outsideBusObject != null) {
			overrideLanvozaCamera.outsideBusObject.SetActive (true);						
			overrideLanvozaCamera.insideBusObject.SetActive (false);

			UITween.ShowTween("BusInfoShow");
		} 

	}

	public void CameraNextChange()
	{
		// Ignored while the vehicle has no control, such as at stops, after parking or after a
		// crash.
		if (!userCar.canControl) {
			return;
		}

		nowCameraIndex++;

		// Wraps around: with 3 names, index 2 moves to 3 and resets to 0.
		if (nowCameraIndex == cameraList.Length)
		{		
			nowCameraIndex = 0;
		}

		// FristCamera shows the interior model and hides the exterior and the bus info; every
		// other camera does the reverse.
		if (cameraList[nowCameraIndex] == "FristCamera") {

			Debug.Log("FristCamera");

			if (userCar.gameObject.GetComponent<BusObjects> ().outsideBusObject != null) {
				overrideLanvozaCamera.outsideBusObject.SetActive (false);						
				overrideLanvozaCamera.insideBusObject.SetActive (true);
				UITween.HideTween("BusInfoShow");
			}
			
		} else {
			if (userCar.gameObject.GetComponent<BusObjects> ().outsideBusObject != null) {
				overrideLanvozaCamera.outsideBusObject.SetActive (true);						
				overrideLanvozaCamera.insideBusObject.SetActive (false);
				UITween.ShowTween("BusInfoShow");
			}
		}

		// The chosen index is saved to PlayerPrefs under "NowCamera".
		PlayerPrefs.SetInt ("NowCamera", nowCameraIndex);

		followCamera.ChangeCameraByName(cameraList[nowCameraIndex], true);

	}


	public void ChangeBackCameraFar()
	{
	}

	public void ChangeBackCameraNear()
	{
	}

	public void ChangeBackCameraAngle45()
	{
	}

	public void ChangeBackCameraAngle0()
	{
	}




	public void ShowPause()
	{
		// Pausing is refused while control is off, so the pause panel cannot open over a stop or
		// an ending.
		if (!userCar.canControl) {
						return;
				}

		TimeManager.scale = 0;
		uiCtrl.OpenPause();
	}

	public void HidePause()
	{
		TimeManager.scale = 1;
		uiCtrl.ClosePause();

	}


	public void OnMenu()
	{
		// TimeManager.scale is static, so it is set back to 1 before leaving; otherwise the frozen
		// value would carry into the next scene.
		TimeManager.scale = 1;
		Loading.LoadScene("Cover","Loading");

	}

	private int musicNumber;

	/// <summary>
	/// Free-mode exit: silences the vehicle and the mixer, freezes the game and shows the result
	/// with the checkpoint count, rate and total.
	/// </summary>
	public void OnExit()
	{
		userCar.gameObject.transform.FindChild ("All Audio Sources").gameObject.SetActive (false);
		DarkTonic.MasterAudio.MasterAudio.StopMixer();
		DarkTonic.MasterAudio.MasterAudio.StopAllPlaylists ();
		DarkTonic.MasterAudio.MasterAudio.PlaySound ("LevelComplete");
		TimeManager.scale=0;
		ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);
		uiCtrl.OpenResult ();

		uiCtrl.SetResultInfo (freeModeNum,freeModeRate,gotmoney);
	}

	public void OnLevelSelect()
	{
		TimeManager.scale=1;
		Loading.LoadScene("Garage","Loading");

	}

	public void OnReset()
	{
		TimeManager.scale=1;

		Loading.LoadScene(Application.loadedLevelName,"Loading");
		
	}

	public void OnNextLevel()
	{
		// Advances the stored level, then goes through the garage rather than straight into play.
		Main.Sington().GetUserData().nowlevel++;

		Loading.LoadScene("Garage","Loading");

		
	}

	public Text musicText;

	public bool lightMusicButton=true;

	/// <summary>
	/// The label shows the number before the increment. Calls 1 to 10 start a random clip from the
	/// InGame playlist; the 11th wraps musicNumber to 0, stops all music and lights the music
	/// button again.
	/// </summary>
	public void ChangeMusic()
	{

		musicText.text = "MUSIC "+(musicNumber+1);

		musicNumber++;
		if (musicNumber == 11) {
			musicNumber = 0;
			DarkTonic.MasterAudio.MasterAudio.StopAllPlaylists();
			UITween.ShowTween("MusicButon");
			lightMusicButton=true;
			userCar.GetComponent<CarMachineCtrl>().radioui.StopPlay();
		} else {
			DarkTonic.MasterAudio.MasterAudio.ChangePlaylistByName("InGame",true);
			DarkTonic.MasterAudio.MasterAudio.TriggerRandomPlaylistClip();

			// The radio is started only when the button goes from lit to unlit, and only if music
			// volume is not 0.
			if (lightMusicButton) {

				UITween.HideTween("MusicButon");
				lightMusicButton=false;
				if(DarkTonic.MasterAudio.PersistentAudioSettings.MusicVolume != 0)
				{
					userCar.GetComponent<CarMachineCtrl>().radioui.StartPlay();
				}
			}		
		}
	}
	/// <summary>
	/// Free-mode tallies for the result screen: reward nodes collected, money per node, and money
	/// gathered.
	/// </summary>
	public int freeModeNum;
	public int freeModeRate=250;
	public int gotmoney;

	public void OnFreeModeCheckPointEnter()
	{
				// Random.Range with ints excludes its upper bound, so the reward is 100 to 200.
				// ShowReward credits it to the player's money, but gotmoney is not changed.
				int reward = Random.Range (100, 201);
				uiCtrl.ShowReward (reward);

	}

	/// <summary>
	/// After 2 s the node is counted, added to gotmoney and credited through ShowReward.
	/// </summary>
	public void FreeModeGetRewardNode()
	{
		DG.Tweening.DOVirtual.DelayedCall (2f, () => {
			freeModeNum++;
			gotmoney += freeModeRate;
			uiCtrl.ShowReward (freeModeRate);
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
		});
	}



	public void CarDead()
	{
		Invoke("DeadAndSetCameraFix",1);
	}

	void DeadAndSetCameraFix()
	{
		// An empty object frozen at the vehicle's pose makes the camera stay put instead of
		// following the wreck.
		GameObject tmpObj = new GameObject ();
		

		tmpObj.transform.position = userCar.transform.position;
		tmpObj.transform.eulerAngles = userCar.transform.eulerAngles;

		followCamera.target = tmpObj.transform;
		followCamera.ChangeCameraByName("CarBack",true);
		ShowOutSideOver();
	}

}
