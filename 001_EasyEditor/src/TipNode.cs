/*
 * Mission step that, delayTime after starting, shows a tip and sets TimeManager.scale to 0, then
 * waits a second before a mouse click may close the tip and restore the scale.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class TipNode : MissionNode
{
	public bool readOver; //阅读结束
	public GameObject tip;
	public float delayTime=1;
	private bool doOnce = true;

	public override void MissionInit()
	{
		base.MissionInit();
		tip.SetActive(false);
	}

	public override void MissionStart()
	{
		// base.MissionStart is not called; these lines set the running state, the name and the
		// handle here instead.
		this.isActive = true;
		this.name = this.nodeName + "--Running...";
		if (this.missionHandle == null)
		{
			this.missionHandle = base.transform.parent.GetComponent<MissionHandle>();
		}
		this.Invoke("ShowTip",this.delayTime);
	}

	void ShowTip(){
		tip.transform.parent = transform.root.parent;
		tip.SetActive(true);
		TimeManager.scale = 0;
		// The true argument makes the one-second delay ignore Unity's time scale.
		DOVirtual.DelayedCall(1,delegate(){
			ReadOver();
		},true);
	}
	void ReadOver(){
		readOver=true;
	}

	void Update(){
		if(readOver&&doOnce&&Input.GetMouseButtonDown(0)){
			doOnce = false;
			MissionComplete();
		}
	}
	public override void MissionComplete()
	{
		base.MissionComplete();
		tip.SetActive(false);
		tip.transform.parent = transform;
		TimeManager.scale = 1;
	}
}
