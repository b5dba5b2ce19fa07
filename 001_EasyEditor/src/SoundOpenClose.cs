/*
 * Turns every AudioSource under this object on or off, either on notifications or, one second
 * after Start, according to the saved MasterAudio mixer volume.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class SoundOpenClose : MonoBehaviour {

    public List<AudioSource> audioSource;

    public List<float> audioSourceValue;

    void Start ()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "CloseAudioSource");
        NotificationCenter.DefaultCenter.AddObserver(this, "OpenAudioSource");
        SearchAudioSources();
        if (PersistentAudioSettings.MixerVolume == 0)
        {
            // A mixer volume of exactly 0 counts as muted; Invoke calls the method by name after
            // one second.
            Invoke("CloseAudioSource", 1);
        }
        else
        {
            Invoke("OpenAudioSource", 1);
        }
	}

    public void SearchAudioSources()
    {
        audioSource.Clear();
        AudioSource[] child = transform.GetComponentsInChildren<AudioSource>();
        audioSource.AddRange(child);
    } 

    [ContextMenu("CloseAudioSource")]
    public void CloseAudioSource()
    {
        // The search runs again before disabling, so sources added since Start are included;
        // OpenAudioSource reuses the last list instead.
        SearchAudioSources();
        for (int i = 0; i < audioSource.Count; i++)
        {
            audioSource[i].enabled = false;
        }
    }

    [ContextMenu("OpenAudioSource")]
    public void OpenAudioSource()
    {
        for (int i = 0; i < audioSource.Count; i++)
        {
            // The null check skips sources destroyed since the last search.
            if ( audioSource[i] != null)
                audioSource[i].enabled = true;
        }	
    }
}
