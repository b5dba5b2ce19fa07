/*
 * Drives Animator IK goals and hints from two serialized lists. Unity calls the parameterless
 * OnAnimatorIK during each IK pass, and it hands every entry to the per-entry overloads, which
 * push position, rotation and weight for entries that are active and have a target. Start hides
 * the MeshRenderer on goal target transforms. The public setters change weights or targets for
 * every entry whose goal or hint matches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class IKConfigure{
	/// <summary>
	/// An entry is applied only when ikActive is set and targetTransform is not null. positionIk
	/// and rotationIk choose which parts are written, and both use the same weight.
	/// </summary>
	public bool ikActive = false;
	public AvatarIKGoal targetIk;
	public Transform targetTransform = null;
	public bool positionIk = true;
	public bool rotationIk = true;
	public float weight = 1;
}

[Serializable]
public class IKHintConfigure{
	public bool ikActive = false;
	public AvatarIKHint targetIkHint;
	public Transform targetTransform = null;
	public float weight = 1;
}

[RequireComponent(typeof(Animator))]
public class AnimatorIKControl : MonoBehaviour {
	/// <summary>
	/// This field must be assigned. RequireComponent only ensures an Animator exists and does not
	/// fill the field, so while it is null the IK callback skips every entry.
	/// </summary>
	public Animator animator;

	public List<IKConfigure> iKConfigures = new List<IKConfigure> ();
	public List<IKHintConfigure> iKHintConfigures = new List<IKHintConfigure> ();
	
	private void Start (){ 
		DisableRender ();
	}

    [ContextMenu("DisableRender")]
	public void DisableRender(){
		ToggleTargetTransformRender (false);
	}
    [ContextMenu("EnableRender")]
    public void EnableRender() {
		ToggleTargetTransformRender (true);
	}
    /// <summary>
    /// Only goal entries are toggled, so hint targets keep their renderers. Targets without a
    /// MeshRenderer are left alone.
    /// </summary>
    void ToggleTargetTransformRender(bool flag)
    {
        for (int i = 0; i < iKConfigures.Count; i++){
            if (iKConfigures[i].targetTransform != null)
            {
                MeshRenderer meshRenderer = iKConfigures[i].targetTransform.GetComponent<MeshRenderer>();
                if (meshRenderer != null)
                {
                    meshRenderer.enabled = flag;
                }
            }
		}
	}


	// Callback for setting up animation IK (inverse kinematics).
	private void OnAnimatorIK(){
		if(animator != null){
            for (int i = 0; i < iKConfigures.Count; i++){
				OnAnimatorIK(iKConfigures[i]);
			}
			for (int i = 0; i < iKHintConfigures.Count; i++){
				OnAnimatorIKHint(iKHintConfigures[i]);
			}
		}
	}

	public void OnAnimatorIK(IKConfigure configure ){
		if (configure.ikActive == true && configure.targetTransform != null){
			
			if(configure.positionIk){
				// A weight of 0 leaves the animated pose unchanged, and 1 reaches the target
				// fully.
				animator.SetIKPositionWeight(configure.targetIk, configure.weight);
	            animator.SetIKPosition(configure.targetIk, configure.targetTransform.position);
			}

			if(configure.rotationIk){
	            animator.SetIKRotationWeight(configure.targetIk, configure.weight);
	            animator.SetIKRotation(configure.targetIk, configure.targetTransform.rotation);
    		}
        }        
    }

	public void OnAnimatorIKHint(IKHintConfigure hintConfigure ){
		if (hintConfigure.ikActive == true && hintConfigure.targetTransform != null){
			// Hints carry position only. The weight sets how strongly the elbow or knee bends
			// toward the hint target.
			animator.SetIKHintPosition(hintConfigure.targetIkHint, hintConfigure.targetTransform.position);    
			animator.SetIKHintPositionWeight(hintConfigure.targetIkHint, hintConfigure.weight);    
        }        
    }

	/// <summary>
	/// This sets every goal entry, whatever its ikActive state. Hint weights are set separately.
	/// </summary>
	public void SetIkControlWeight(float targetWeight){
		for (int i = 0; i < iKConfigures.Count; i++){
			iKConfigures[i].weight = targetWeight;
		}
	}
	public void SetTargetIkControlWeight(AvatarIKGoal targetIk,float targetWeight){
		for (int i = 0; i < iKConfigures.Count; i++){
			// Every entry with this goal is changed, so duplicate goals all get the weight. If
			// nothing matches, nothing changes.
			if(iKConfigures[i].targetIk == targetIk){
				iKConfigures[i].weight = targetWeight;
			}
        }
	}


    public void SetTargetIkControlTarget(AvatarIKGoal targetIk, Transform target)
    {
		for (int i = 0; i < iKConfigures.Count; i++)
        {
			if (iKConfigures[i].targetIk == targetIk)
            {
				iKConfigures[i].targetTransform = target;
            }
        }
	}



	public void SetIkHintControlWeight(float targetWeight){
		for (int i = 0; i < iKHintConfigures.Count; i++){
			iKHintConfigures[i].weight = targetWeight;
		}
	}
	public void SetTargetIkHintControlWeight(AvatarIKHint targetIkHint,float targetWeight){
		for (int i = 0; i < iKHintConfigures.Count; i++){
			if(iKHintConfigures[i].targetIkHint == targetIkHint){
				iKHintConfigures[i].weight = targetWeight;
			}
		}
	}


	public void SetTargetIkHintControlTarget(AvatarIKHint targetIk, Transform target)
	{
		for (int i = 0; i < iKHintConfigures.Count; i++)
		{
			if (iKHintConfigures[i].targetIkHint == targetIk)
			{
				iKHintConfigures[i].targetTransform = target;
			}
		}
	}
}
