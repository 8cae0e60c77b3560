using UnityEngine;
using System;

public class BuildShooter : MonoBehaviour
{

	private float lastShootTime;
	public float shootRange = 6.0f;
	public bool isShootEnable = true;
	public float shootInterTime = 0.5f;
	private int country;
	private BuildControl buildControl;
	private float shootGaiLv = 12.5f;

	// Use this for initialization
	void Start ()
	{
		buildControl = gameObject.GetComponent<BuildControl> ();
		country = buildControl.country;
	}

	public int getCountry ()
	{
		return country;
	}

	public void shoot (GameObject target)
	{
		if (isShootEnable) {
			if (UnityEngine.Random.Range (1.0f, 100.0f) >= shootGaiLv) {
				return;
			}
			GameObject bullet = (GameObject)GameObject.Instantiate (ResMgr.battlePrefab, gameObject.transform.position, Quaternion.identity);	
			Battle battle = bullet.GetComponent<Battle> ();
			battle.send (target);
			lastShootTime = Time.realtimeSinceStartup;
			isShootEnable = false;
		}
	}

	void Update ()
	{
		if (Time.realtimeSinceStartup - lastShootTime < shootInterTime) {
			isShootEnable = false;
		} else {
			isShootEnable = true;
		}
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
		if (value >= 1) {
			return false;
		}
		return true;
	}
}
