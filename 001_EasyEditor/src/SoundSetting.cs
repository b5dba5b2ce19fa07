/*
 * Links two toggles to MasterAudio's persisted volumes. Start unticks a toggle whose stored volume
 * is exactly zero. The handlers write 1 when a toggle is on and 0 when it is off, and the sound
 * handler also posts notifications so audio sources can react.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
public class SoundSetting : MonoBehaviour
{
    public Toggle music;
    public Toggle sound;
    // Use this for initialization
    void Start()
    {
        // Start only ever unticks, so any non-zero stored volume leaves the toggle as set in the
        // inspector.
        if (PersistentAudioSettings.MixerVolume == 0f)
        {
            sound.isOn = false;
        }

        if (PersistentAudioSettings.MusicVolume == 0f)
        {
            music.isOn = false;
        }
    }

    public void OnSound(bool ison)
    {
        if (ison)
        {
            // Volume is all or nothing. A stored 0.5 counts as on at Start but becomes 1 the next
            // time the sound toggle is turned on.
            PersistentAudioSettings.MixerVolume = 1f;
            // Sources are opened or closed first, and then "CheckAudioSoundVolume" is posted so
            // volume checks see the new state.
            NotificationCenter.DefaultCenter.PostNotification(this, "OpenAudioSource");
            NotificationCenter.DefaultCenter.PostNotification(this, "CheckAudioSoundVolume");
        }
        else
        {
            PersistentAudioSettings.MixerVolume = 0f;
            NotificationCenter.DefaultCenter.PostNotification(this, "CloseAudioSource");
            NotificationCenter.DefaultCenter.PostNotification(this, "CheckAudioSoundVolume");
        }
    }

    public void OnMusic(bool ison)
    {
        if (ison)
            PersistentAudioSettings.MusicVolume = 1f;
        else
            PersistentAudioSettings.MusicVolume = 0f;
    }

    public void OnBack()
    {
        // Posts "OnPanelBack" and leaves the panel change to whoever observes that notification.
        NotificationCenter.DefaultCenter.PostNotification(this, "OnPanelBack");
    }
}
