/*
 * Keeps an arrow at a target object, pointing across the ground toward the mission's current
 * target. It is hidden when too near, too far or when show is off, and it is tilted by an offset
 * that depends on how the target faces relative to the arrow.
 */
using UnityEngine;

[RequireComponent(typeof(MissionArrowTrigger))]
public class MissionArrow : MonoBehaviour
{
    public Transform target; //需要跟着目标运动的物体
    public float value1 =15,value2=20; //关卡箭头与箭头的偏向角度乘之
    public Vector3 angleOffset; //偏向角度
    public bool show = true; //显示该物体
    public Vector2 distanceRange = new Vector2(10,1000); //物体移动的范围
    private Vector3 point; //临时变量用来储存玩家位置
    private Vector3 point2;
    private MissionHandle mission; //任务组建
    // Use this for initialization
    void Start()
    {
        
    }
	
	// Update is called once per frame
	void LateUpdate()
    {
        if(!mission) //获取任务组建
            mission= FindObjectOfType<MissionHandle>();
        // Finds the mission on first use; with none, the check below destroys the arrow.
        if(mission && mission.nowTarget==null) //假设目标都死了
            return;
        if(!target||!mission){ //假设没有目标物体
            Debug.Log("notargetorlevelsingle");
            Destroy(gameObject);
            return;
        }
        transform.position = target.position;
        transform.LookAt(mission.nowTarget.transform.position);
        // Only yaw is kept, so the arrow points level; the angleOffset computed in the previous
        // frame is then added.
        transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
        transform.Rotate(angleOffset);

        //调节箭头的距离与大小
        point = mission.nowTarget.transform.position;
        // Distance is measured at the arrow's height, so only horizontal separation counts; with
        // the default range the arrow shows between 10 and 1000 units.
        point.y = transform.position.y;
        if(Vector3.Distance(point,transform.position)<distanceRange.x||
           Vector3.Distance(point,transform.position)>distanceRange.y){
            transform.localScale = Vector3.zero;
        }else{
            transform.localScale = Vector3.one;
        }
        if(!show)
            transform.localScale = Vector3.zero;
        //计算角度
        point = target.forward;
        point.y = 0;
        point = point.normalized;
        point2 = transform.forward;
        point2.y = 0;
        point2 = point2.normalized;
        // Vector3.Angle gives 0 to 180, so value runs from 1, when the two forwards are parallel
        // or opposite, to 0 when they are perpendicular; parallel gives x = value1 (15) and z = 0.
        float angle = Vector3.Angle(point,point2)-90;
        float value = Mathf.Abs(angle)/90;
        angleOffset.x = value * value1;
        angleOffset.z = (1-value) * value2;
    }
}
