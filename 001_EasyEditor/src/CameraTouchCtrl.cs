/*
 * Orbits the camera from touch axes. angle is the goal, with pitch clamped to 2 to 89, and
 * nowAngle eases toward it each frame. ResetCamera snaps both back to the start angle.
 */
using UnityEngine;

public class CameraTouchCtrl : MonoBehaviour
{
	public float speed=0.5f;
	public Vector3 angle=Vector3.zero;
	Vector3 nowAngle;
	Vector3 oldAngle;
	float scale;
	void Start(){
		oldAngle=angle;
		NotificationCenter.DefaultCenter.AddObserver(this,"ResetCamera");
		// Scales speed to screen width, so at 640 pixels a speed of 0.5 becomes 1.0.
		speed=(1280f/Screen.width)*speed;
	}
	void ResetCamera(NotificationCenter.Notification note){
		nowAngle.y-=(int)(nowAngle.y/360)*360;
		angle=oldAngle;
		nowAngle=angle;
	}
	void Update(){
		// On top of input, yaw drifts by minus 3 degrees per second.
		angle.y+=CnControls.CnInputManager.GetAxis("TX")*speed*Time.deltaTime-1*3*Time.deltaTime;
		angle.x-=CnControls.CnInputManager.GetAxis("TY")*speed*Time.deltaTime;
		if (angle.x >89) {
			angle.x=89;
		}
		if (angle.x<2) {
			angle.x=2;
		}
		nowAngle=Vector3.Lerp(nowAngle,angle,5*Time.deltaTime);
		transform.eulerAngles=nowAngle;
	}
}
