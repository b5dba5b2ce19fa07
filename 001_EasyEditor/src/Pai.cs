using UnityEngine;
using DG.Tweening;
public class Pai : MonoBehaviour
{
	public Material mat;
    /// <summary>
    /// Static, so one flag covers every instance in the scene view.
    /// </summary>
    static bool show = true;
	// Use this for initialization
	void Start()
	{
		mat = GetComponent<Renderer>().material;
		// Fades the material color toward half-brightness white and back, forever.
		mat.DOColor(Color.white * 0.5f, 0.8f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
	}

	// Update is called once per frame
	void Update()
	{

    }

    void OnDrawGizmos()
    {
        if (show)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position, 5);
        }
    }
}
