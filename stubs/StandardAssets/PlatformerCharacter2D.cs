// Stand-in for the 2D character of Unity Standard Assets (the game's copy, two-argument Move):
// plain kinematics on the transform instead of a Rigidbody2D: runs at move x maxSpeed, turns to
// face the way it runs, and jumps only from the ground (y <= 0), falling back under gravity.
using UnityEngine;

namespace UnityStandardAssets.Copy._2D
{
	public class PlatformerCharacter2D : MonoBehaviour
	{
		[SerializeField] float m_MaxSpeed = 10f;
		[SerializeField] float m_JumpSpeed = 8f;
		bool m_FacingRight = true;
		float m_VerticalSpeed;

		public void Move(float move, bool jump)
		{
			float dt = Time.deltaTime;
			var p = transform.position;
			bool grounded = p.y <= 0f;
			if (grounded && jump) m_VerticalSpeed = m_JumpSpeed;
			else if (!grounded) m_VerticalSpeed -= 9.81f * dt;
			p.x += move * m_MaxSpeed * dt;
			p.y = Mathf.Max(0f, p.y + m_VerticalSpeed * dt);
			if (p.y <= 0f && m_VerticalSpeed < 0f) m_VerticalSpeed = 0f;
			transform.position = p;
			if (move > 0 && !m_FacingRight || move < 0 && m_FacingRight)
			{
				m_FacingRight = !m_FacingRight;
				var s = transform.localScale;
				s.x *= -1;
				transform.localScale = s;
			}
		}
	}
}
