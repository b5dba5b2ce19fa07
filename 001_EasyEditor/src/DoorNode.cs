/*
 * Mission step that opens or closes the "Door" UI tween when it starts, playing the open sound
 * only when opening, then finishes at once and hands on to the following nodes.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class DoorNode : MissionNode
{
    public bool isOpen=true;

    public override void MissionInit()
    {
        base.MissionInit();
    }

    public override void MissionStart()
    {
        base.MissionStart();
        if(isOpen){
            UITween.ShowTween("Door");
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Door_Open");
        }else{
            UITween.HideTween("Door");
        }
        MissionComplete();
    }
    public override void MissionComplete()
    {
        base.MissionComplete();
        StartNextNodes();
    }
}
