/*
 * Base class whose empty virtual hooks let subclasses react to data refreshes, social posts,
 * purchases and rewarded-ad completion.
 */
using UnityEngine;

public class ZallalinComponent : MonoBehaviour {
    public  virtual void FreashData()
    {
        
    }

	public virtual void TwPostSucceeded()
	{

	}

	public virtual void FBPostSucceeded()
	{

	}

	public virtual void BuySucceeded()
	{

	}

	public virtual void OnRewardAdCompleted()
	{

	}
}
