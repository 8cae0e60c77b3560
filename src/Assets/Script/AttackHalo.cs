/*
 * Handles a building's tower shooting: Start copies the country from the BuildControl on the
 * parent transform, shoot spawns a projectile from ResMgr.battlePrefab and sends it at a target,
 * and Update opens shooting again once shootInterTime seconds of real time have passed since the
 * last shot.
 */
using UnityEngine;
using System;

public class AttackHalo : MonoBehaviour
{

	private float lastShootTime;
	public float shootRange = 6.0f;
	public bool m_isShootEnable = true;
	public float shootInterTime = 0.5f;
	public int country;
	private BuildControl buildControl;

	// Use this for initialization
	void Start ()
	{
		buildControl = transform.parent.GetComponent<BuildControl> ();
		country = buildControl.country;
	}

	public int getCountry ()
	{
		return country;
	}

	public void shoot (GameObject target)
	{
		if (m_isShootEnable) {
			GameObject bullet = (GameObject)GameObject.Instantiate (ResMgr.battlePrefab, gameObject.transform.position, Quaternion.identity);	
			Battle battle = bullet.GetComponent<Battle> ();
			battle.send (target);
			lastShootTime = Time.realtimeSinceStartup;
			m_isShootEnable = false;
		}
	}

	void Update ()
	{
		// Real time ignores Time.timeScale, so the cooldown keeps running while
		// Pauseclass.SetPause holds the time scale at zero.
		if (Time.realtimeSinceStartup - lastShootTime < shootInterTime) {
			m_isShootEnable = false;
		} else {
			m_isShootEnable = true;
		}
	}

	public void SetAttLvUp (int buildLvl)
	{
		System.Collections.Generic.List<float> jianTa = JianTaList.inst ().GetJianTaList (buildLvl);
		shootInterTime = jianTa [1];
		shootRange = jianTa [2];
	}

	public bool isInEllipse (Vector3 pos)
	{
		if (Vector3.Distance(pos,gameObject.transform.position) < 0.5f) {
			return false;
		}
		//判断点是否在椭圆内  
		//中点  
		Vector3 localPoint = pos;
		localPoint.x -= transform.position.x;
		localPoint.y -= transform.position.y;
		//横轴为shootRange,纵轴为 shootRange/2  
		float value = localPoint.x * localPoint.x / (shootRange * shootRange) +
			localPoint.y * localPoint.y / ( (shootRange / 2) * (shootRange / 2));
		// Ellipse test with a semi-axis of shootRange on x and half that on y: with shootRange 6,
		// offset (3,1) gives 0.25+0.11=0.36 and is inside, while offset (0,3) gives exactly 1 and
		// counts as outside.
		if (value >= 1) {
			return false;
		}
		return true;
	}
}
