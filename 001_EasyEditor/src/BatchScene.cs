/*
 * Combines this object's child meshes for static batching in Awake or Start. It runs at once, or
 * after delayTime seconds when that is positive, by invoking the parameterless overload by name.
 */
using UnityEngine;

public class BatchScene : MonoBehaviour {

	public bool batchInAwake = false;
	public float delayTime = -1.0f;


	private void Awake(){
		if (batchInAwake){
			BatchSceneMeshFilter(delayTime);
		}
	}
	void Start () {
		if (!batchInAwake){
			BatchSceneMeshFilter(delayTime);
		}
	}

	public void BatchSceneMeshFilter(float delayTime){
		if (delayTime > 0){
			Invoke ("BatchSceneMeshFilter", delayTime);
		}
		else{
			BatchSceneMeshFilter();
		}
	}

	public void BatchSceneMeshFilter(){
		StaticBatchingUtility.Combine(gameObject);
	}
}
