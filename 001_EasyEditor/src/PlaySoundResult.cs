/*
 * Plain holder of two flags, both false when constructed.
 */
using UnityEngine;

[SerializeField]
public class PlaySoundResult{
	public PlaySoundResult(){
			SoundPlayed = false;
			SoundScheduled = false;
	}
	public bool SoundPlayed{get;set;}
	public bool SoundScheduled{get;set;}
}
