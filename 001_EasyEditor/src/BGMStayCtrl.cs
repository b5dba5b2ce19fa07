/*
 * After a 0.1 second delay, starts the MusicName playlist through MasterAudio when the playlist
 * controller is not playing or holds another playlist.
 */
using UnityEngine;

public class BGMStayCtrl : MonoBehaviour
{

	public string MusicName="Cover";
	void Start ()
	{
		Invoke("PlayBGM",0.1f);
	}

	void PlayBGM(){
		if (DarkTonic.MasterAudio.MasterAudio.OnlyPlaylistController.PlaylistState != DarkTonic.MasterAudio.PlaylistController.PlaylistStates.Playing) {
			DarkTonic.MasterAudio.MasterAudio.StartPlaylist(MusicName);
		}
		// When both checks hold, StartPlaylist runs twice in the same call.
		if (DarkTonic.MasterAudio.MasterAudio.OnlyPlaylistController.PlaylistName != MusicName) {
			DarkTonic.MasterAudio.MasterAudio.StartPlaylist(MusicName);
		}

	}

}
