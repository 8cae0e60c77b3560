/*
 * Flies this object along an arc from where it stands to a target, turning it along its path and
 * waiting whenever GameTime.Pause is set. Nothing moves until send starts the MyUpdate coroutine.
 * On arrival, ReturnPool hides the target and removes both objects after ten seconds. If the
 * target is gone, this object is destroyed at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Battle : MonoBehaviour
{
	public float m_Time;
	public float m_IncreY;
	public SpriteRenderer sp;
	 void Start ()
	{

	}

	public void GameOver()
	{}
	Transform m_target;
	Transform m_transform;
	public void send (GameObject target)
	{
		m_target = target.transform;
		m_transform = transform;
		StartCoroutine (MyUpdate ());
	}

	IEnumerator MyUpdate ()
	{
		while (GameTime.Pause)
		{
			yield return null;
		}

		float m_time = 0;
		// Launch speed that reaches height m_IncreY under 9.8 gravity, from v² = 2gh.
		float Vy_0 = Mathf.Sqrt (2 * 9.8f * m_IncreY);
		Vector3 startPosition = m_transform.position;

		while (true)
		{
			if (GameTime.Pause)
			{
				yield return null;
			}
			else if (m_target != null)
			{
				m_time += Time.deltaTime;
				Vector2 beforeMove = m_transform.position;

				// Picks g so that y at m_Time lands on target.y: solving v0·T − g·T²/2 + y0 =
				// target.y gives this. m_Time must be above zero.
				float g = 2 * (Vy_0 * m_Time - m_target.position.y + startPosition.y) / Mathf.Pow (m_Time, 2);

				// Lerp clamps its fraction to 1, so x and z stop at the target once m_time passes
				// m_Time.
				Vector3 movedPos = Vector3.Lerp (startPosition, m_target.position, m_time / m_Time);
				movedPos.y = Vy_0 * m_time - g * Mathf.Pow (m_time, 2) / 2f + startPosition.y;

				m_transform.position = movedPos;
				Vector2 afterMove = m_transform.position;
				Vector2 moved = afterMove - beforeMove;
				float angle = Mathf.Atan2 (moved.y, moved.x) * Mathf.Rad2Deg;

				// The last step moves the object but keeps its previous rotation.
				if (m_time > m_Time)
				{
					break;
				}

				m_transform.rotation = Quaternion.Euler (0, 0, angle);
			}
			else
			{
				break;
			}

			yield return null;
		}

		// Waits while paused, then starts ReturnPool once and ends this coroutine without reaching
		// the Destroy below.
		if (m_target != null)
		{
			while (true)
			{
				if (GameTime.Pause)
				{
					yield return null;
				}
				else
				{
					StartCoroutine (ReturnPool (m_target, m_transform));
					yield break;
				}
			}
		}

		Destroy (m_transform.gameObject);
	}
	
	private IEnumerator ReturnPool (Transform go, Transform thisa)
	{
		if (GameTime.Pause)
		{
		}
		sp.sprite = null;
		go.gameObject.SetActive (false);
		
		yield return new WaitForSeconds (10.0f);
		SoldiersGlobalTools.ConcealSoldiers (go.transform); 
		Destroy (thisa.gameObject);
	}
}
