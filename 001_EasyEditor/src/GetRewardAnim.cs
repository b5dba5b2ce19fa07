using UnityEngine;
using DG.Tweening;

/// <summary>
/// Cash-gain animation: PlayAnim sends copies of the icon from this object to the target (the money
/// counter), one after another, and all have landed within animTime. Callers credit the reward after
/// animTime. The copies sit beside this object, so it may be hidden right after PlayAnim.
/// </summary>
public class GetRewardAnim : MonoBehaviour {

	public GameObject icon;
	public Transform target;
	public int count = 5;
	public float animTime = 1f;

	public void PlayAnim(){
		if(icon == null || target == null){
			return;
		}
		// Each copy flies for half of animTime; the starts spread over the other half.
		float flyTime = animTime * 0.5f;
		for(int i = 0; i < count; i++){
			GameObject coin = Instantiate(icon, transform.position, transform.rotation, transform.parent);
			coin.SetActive(true);
			coin.transform.DOMove(target.position, flyTime).SetDelay(flyTime * i / count).SetUpdate(true).OnComplete(()=>{
				Destroy(coin);
			});
		}
	}
}
