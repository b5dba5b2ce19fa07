/*
 * Sets up a trailer's physics and lights. On Start it takes the rigidbody's center of mass from
 * the center marker, holds the body kinematic, restores the saved local pose and switches every
 * assigned light off. Half a second later Init moves the trailer out of its hierarchy. The light
 * setters skip unassigned slots, and the two context-menu actions fill the light fields and
 * capture the pose that Start restores.
 */
using UnityEngine;

public class Trailer : MonoBehaviour
{
    public Transform center;
    /// <summary>
    /// Written by SaveData from the editor and reapplied in Start, so the trailer starts at the
    /// captured local pose.
    /// </summary>
    public Vector3 pos;
    public Vector3 angle;
    //ライトを付けたり消したり
    public GameObject leftBackLight;
    public GameObject rightBackLight;
    public GameObject backRunLight;
    public GameObject breakLight;

    void Start()
    {
        // center must be assigned; its local position becomes the rigidbody's center of mass.
        this.GetComponent<Rigidbody>().centerOfMass = this.center.localPosition;
        //インスタンス生成直下は無効にしておく
        this.GetComponent<Rigidbody>().isKinematic = true;
        this.transform.localPosition = this.pos;
        this.transform.localEulerAngles = this.angle;
        //0.5秒後に実行
        Invoke("Init", 0.5f);
        if (leftBackLight)
        {
            leftBackLight.SetActive(false);
        }
        if (rightBackLight)
        {
            rightBackLight.SetActive(false);
            
        }
        if (backRunLight)
        {
          
           backRunLight.SetActive(false);
        }
        if (breakLight)
        {
            breakLight.SetActive(false);
        }
             
    }
    void Init()
    {
        //親子関係をgameObjectと同階層にしてから他の車と接続する
        this.transform.SetParent(this.transform.root.parent);
    }

    public void SetLeftBackLight(bool active)
    {
        if(leftBackLight != null)
        leftBackLight.SetActive(active);
    }
    public void SetRightBackLight(bool active)
    {
        if(rightBackLight != null)
            rightBackLight.SetActive(active);
    }
    public void SetBackRunLight(bool active)
    {
        if(backRunLight != null)
            backRunLight.SetActive(active);
    }
    public void SetBreakLight(bool active)
    {
        if(breakLight != null)
            breakLight.SetActive(active);
    }

    [ContextMenu("SearchLightObject")]
    void SearchLightObject()
    {
        // The list includes this object itself, and when several children share a name the last
        // match found overwrites earlier ones.
        Transform[] child = this.transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < child.Length; i++)
        {
            if(child[i].gameObject.name =="LeftLight")leftBackLight = child[i].gameObject;
            if(child[i].gameObject.name =="RightLight")rightBackLight = child[i].gameObject;
            if(child[i].gameObject.name =="BackLight")backRunLight = child[i].gameObject;
            if(child[i].gameObject.name =="BreakLight")breakLight = child[i].gameObject;
        }
    }

    public void Connect()
    {
       
    }
    [ContextMenu("SaveData")]
    private void SaveData()
    {
        this.pos = this.transform.localPosition;
        this.angle = this.transform.localEulerAngles;
    }
}
