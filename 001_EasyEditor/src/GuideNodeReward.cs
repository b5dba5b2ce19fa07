/*
 * Grants a reward when a collider enters this trigger, taking a different path depending on
 * isFreeMode. In normal mode it rewards only the first entry whose root is tagged Player, and only
 * when the mission node is absent or active; it then completes that node. In free mode, every
 * entry by an object named ParkCube is rewarded. Both paths spawn eatEffect, call SendEnterMessage
 * and play eatSound.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class GuideNodeReward : MonoBehaviour {
	public MissionNode targetMissionNode;//该触发器激活的关键节点
	public GameObject eatEffect;
	public GameObject playerObj;
	public bool useRotate;
	public bool isFreeMode;
	public string eatSound = "Checkpoint";
	public string EnterSendMassage = "EnterMessage";
	public bool useArrow = true;
	bool doOnce = true;

	void Start () {
	}

	public void OnTriggerEnter(Collider other){
		if (isFreeMode) {
			BusEnterFreeMode (other);
		} else {
			BusEnter (other);
		}
	}

	public void BusEnter(Collider other){
		if (targetMissionNode == null) {
			targetMissionNode = GetComponent<MissionNode>();
		}
		// An inactive node blocks the reward without using up doOnce.
		if (targetMissionNode != null) {if(!targetMissionNode.isActive){return;}}
		if (other.transform.root.gameObject.tag == "Player" && doOnce) {
			doOnce = false;
			Instantiate(eatEffect, transform.position, transform.rotation);

			playerObj = other.transform.root.gameObject;
			SendEnterMessage ();

			MasterAudio.PlaySound(eatSound);
			if(targetMissionNode != null){

				targetMissionNode.MissionComplete ();
			}

		}
	}
	
	public void BusEnterFreeMode(Collider other){
		if (other.gameObject.name == "ParkCube" ) {
			Instantiate(eatEffect, transform.position, transform.rotation);
			
			playerObj = other.transform.root.gameObject;
			SendEnterMessage ();
			
			MasterAudio.PlaySound(eatSound);
			
		}
	}
	
	public void SendEnterMessage(){
		if (isFreeMode) {
			// Requires the parent to carry FreeModeRandomPoint; this point is removed there before
			// the game rule is notified.
			transform.parent.GetComponent<FreeModeRandomPoint>().removePoint(gameObject);
			CarParkGameRule.single.FreeModeGetRewardNode();
		}
		else {
			gameObject.SendMessageUpwards (EnterSendMassage, playerObj, SendMessageOptions.DontRequireReceiver);

			CarParkGameRule.single.OnFreeModeCheckPointEnter();
		}
	}
}
