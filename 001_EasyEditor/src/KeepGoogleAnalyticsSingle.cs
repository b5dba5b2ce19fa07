/*
 * Keeps only the most recently awakened instance. Each Awake appends a running count to the
 * object's name, destroys the GameObject of any previously registered instance and registers
 * itself. Update copies the static instance into the public nowInstance field.
 */
using UnityEngine;

public class KeepGoogleAnalyticsSingle : MonoBehaviour {
	public static KeepGoogleAnalyticsSingle KeepGoogleAnalyticsSingleInstance= null;
	public KeepGoogleAnalyticsSingle nowInstance;
    public static int count;
    [ContextMenu("CheckGoogleAnalyticsSingle")]
    void CheckGoogleAnalyticsSingle()
    {
        count++;
        name = name + "_" + count;
		if(KeepGoogleAnalyticsSingleInstance!= null && KeepGoogleAnalyticsSingleInstance != this)
		{
			KeepGoogleAnalyticsSingleInstance.gameObject.name += "_Destroyed";
			Destroy(KeepGoogleAnalyticsSingleInstance.gameObject);
		}
		KeepGoogleAnalyticsSingleInstance = this;
	}
	
	void Awake () 
	{
		CheckGoogleAnalyticsSingle();
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
        nowInstance = KeepGoogleAnalyticsSingleInstance;
	}
}
