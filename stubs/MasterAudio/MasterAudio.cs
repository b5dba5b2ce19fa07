// Stand-in for Master Audio (DarkTonic.MasterAudio, plugin not available): it keeps the state the
// game reads (the playlist and whether it plays, the sounds asked for, the volumes kept in
// PlayerPrefs as the plugin does) and plays nothing: there is no sound device.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio
	{
		static PlaylistController playlist;
		static readonly List<string> playing = new List<string>();

		static MasterAudio() { Host.Resetting += () => { playlist = null; playing.Clear(); }; }

		/// <summary>The one playlist controller; it keeps its playlist across scene loads.</summary>
		public static PlaylistController OnlyPlaylistController { get { return playlist ?? (playlist = new PlaylistController()); } }

		/// <summary>Starts a sound of the group; the mixer volume only sets how loud it is.</summary>
		public static bool PlaySound(string sType)
		{
			playing.Add(sType);
			Debug.Log("MasterAudio: play " + sType);
			return true;
		}
		public static bool PlaySound3DAtVector3(string sType, Vector3 sourcePosition, float volumePercentage = 1f)
		{
			return PlaySound(sType);
		}
		public static void StopAllOfSound(string sType)
		{
			if (playing.RemoveAll(s => s == sType) > 0) Debug.Log("MasterAudio: stop " + sType);
		}
		/// <summary>Stops every sound; the playlists go on.</summary>
		public static void StopMixer()
		{
			playing.Clear();
			Debug.Log("MasterAudio: stop mixer");
		}
		public static void StartPlaylist(string playlistName)
		{
			OnlyPlaylistController.Start(playlistName);
		}
		public static void ChangePlaylistByName(string playlistName, bool playFirstClip = true)
		{
			OnlyPlaylistController.PlaylistName = playlistName;
			if (playFirstClip) OnlyPlaylistController.Start(playlistName);
		}
		public static void TriggerRandomPlaylistClip()
		{
			if (!string.IsNullOrEmpty(OnlyPlaylistController.PlaylistName)) OnlyPlaylistController.Start(OnlyPlaylistController.PlaylistName);
		}
		public static void StopAllPlaylists()
		{
			OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Stopped;
			Debug.Log("MasterAudio: stop playlists");
		}
	}

	public class PlaylistController
	{
		public enum PlaylistStates { NotInScene, Stopped, Playing, Paused, Crossfading }

		public PlaylistStates PlaylistState { get; internal set; } = PlaylistStates.Stopped;
		public string PlaylistName { get; internal set; } = "";

		internal void Start(string playlistName)
		{
			PlaylistName = playlistName;
			PlaylistState = PlaylistStates.Playing;
			Debug.Log("MasterAudio: playlist " + playlistName);
		}
	}

	/// <summary>The volumes the player chose, kept in PlayerPrefs; null until first set.</summary>
	public static class PersistentAudioSettings
	{
		const string MixerVolumeKey = "MA_mixerVolume", MusicVolumeKey = "MA_musicVolume";

		public static float? MixerVolume { get { return Get(MixerVolumeKey); } set { Set(MixerVolumeKey, value); } }
		public static float? MusicVolume { get { return Get(MusicVolumeKey); } set { Set(MusicVolumeKey, value); } }

		static float? Get(string key)
		{
			if (!PlayerPrefs.HasKey(key)) return null;
			return PlayerPrefs.GetFloat(key);
		}
		static void Set(string key, float? value)
		{
			if (value == null) PlayerPrefs.DeleteKey(key);
			else PlayerPrefs.SetFloat(key, value.Value);
		}
	}
}
