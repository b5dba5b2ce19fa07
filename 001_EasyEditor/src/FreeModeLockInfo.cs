/*
 * Shows the free-mode lock state when started. Once free mode is unlocked, the lock objects are
 * hidden and the tip appears only if free mode can be played; while locked, the tip is hidden and
 * every star label shows current or required stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeModeLockInfo : MonoBehaviour {
	public Text[] destStarNumber;
	public Text[] nowStarNumber;
	public Text[] nowAndDestStarNumber;
	public GameObject[] freeModeObj;
	public GameObject tip;

	public void Start () {
		if (ModeInfo.GetSington().UnlockFreeMode()) {
			if(freeModeObj.Length>0){
				for(int i=0;i<freeModeObj.Length;i++)
				{
					freeModeObj[i].SetActive(false);
				}
			}
			if (ModeInfo.GetSington().ShowCanPlayFreeMode()) {
				if(tip!=null)
				{
					tip.SetActive(true);
				}
			}
			else 
			{
				if(tip!=null)
				{
					tip.SetActive(false);
				}
			}
		} else {
			if(tip!=null)
			{
				tip.SetActive(false);
			}
			SetStarNumberShow();
		}
	}

	public void SetStarNumberShow()
	{
		int destStarNum = Main.Sington().GetUserData().FreeModeUnockStarNumber;
		int nowStarNum = ModeInfo.GetSington().NowStarNumber();
		for(int i=0;i<destStarNumber.Length;i++)
		{
			destStarNumber[i].text = destStarNum.ToString();
		}
		for(int i=0;i<nowStarNumber.Length;i++)
		{
			nowStarNumber[i].text = nowStarNum.ToString();
		}
		for(int i=0;i<nowAndDestStarNumber.Length;i++)
		{
			// Example: 7 earned stars against a target of 20 reads "7/20".
			nowAndDestStarNumber[i].text = nowStarNum.ToString()+"/"+destStarNum.ToString();
		}
	}
}
