/*
 * Shows frames per second in a Text, counting the frames in each half-second window.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowTestInfo : MonoBehaviour {
	public Text info;
	const float fpsMeasurePeriod = 0.5f;
	int m_FpsAccumulator = 0;
	float m_FpsNextPeriod = 0;
	int m_CurrentFps;
	const string display = "{0} FPS";
	// Use this for initialization
	void Start () {
		m_FpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;
	}
	
	// Update is called once per frame
	void Update () {
		m_FpsAccumulator++;
		if (Time.realtimeSinceStartup > m_FpsNextPeriod)
		{
			// 30 frames in a 0.5 s window gives 60 FPS. Advancing the deadline by the period,
			// rather than from the current time, keeps the windows back to back.
			m_CurrentFps = (int) (m_FpsAccumulator / fpsMeasurePeriod);
			m_FpsAccumulator = 0;
			m_FpsNextPeriod += fpsMeasurePeriod;
			info.text = string.Format(display, m_CurrentFps);
		}
	}
}
