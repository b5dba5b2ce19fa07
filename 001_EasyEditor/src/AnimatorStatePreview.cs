/*
 * Plays or cross-fades states on targetAnimator by name, with no check that the animator is set.
 * The state and clip lists are only stored here.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimatorStatePreview : MonoBehaviour {

	public Animator targetAnimator;

	public List<string> stateList = new List<string>();
    public List<AnimationClip> animationClips = new List<AnimationClip>();

    public float crossfadeTime = 0.5f;


	public void PlayState(string stateName){
		targetAnimator.Play (stateName);
	}
	
	public void CrossState(string stateName, float transitionDuration){
		targetAnimator.CrossFade (stateName, transitionDuration);
	}

    public static List<T> GetSelectedTypeObject<T>() where T : Object
    {
        List<T> list = new List<T>();
        return list;
    }

    /// <summary>
    /// Returns the text after the last forward slash, or after the last backslash if there is no
    /// forward slash. A forward slash wins, so "a/b\c" gives "b\c".
    /// </summary>
    static string GetFileName(string source)
    {
        if (source.LastIndexOf("/") != -1)
        {
            source = source.Substring(source.LastIndexOf("/") + 1);
        }
        else if (source.LastIndexOf("\\") != -1)
        {
            source = source.Substring(source.LastIndexOf("\\") + 1);
        }
        return source;
    }
    
}
