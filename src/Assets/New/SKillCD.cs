/*
 * Runs a skill button's cooldown by draining its sprite's radial fill from 1 to 0 over a cooldown
 * time, which comes from a base value and a bonus rate stored in PlayerPrefs under the object's
 * name. Awake writes those values and Start reads them back, so the time is fixed before any use.
 * ShiyongJiNeng starts the drain and disables the collider, and Update turns the collider back on
 * when the fill reaches zero.
 */
using UnityEngine;

public class SKillCD : MonoBehaviour {
    public UISprite Sprite;

    private float CDBonus;//CD增加比率
    private float CD;//CD时间
    private float Average;//每秒的值
    private float TimeLfet;
    private float TimeNow;
    private bool IsUpData;
	// Use this for initialization
    void Awake() 
    {
        //设置保存新键值
        //6的意思是CD时间为6秒
        PlayerPrefs.SetFloat(gameObject.name,6);
        //CDBonus = 0.2的意思是加成20%，因为0.2=20%
        PlayerPrefs.SetFloat(gameObject.name+"CDBonus",0.2F);
    }
	void Start () 
    {
        //获得键值
        float tt=PlayerPrefs.GetFloat(gameObject.name);
        float CDBonus = PlayerPrefs.GetFloat(gameObject.name+"CDBonus");
        // The bonus shortens the cooldown and Average is the fill lost per second. For example,
        // with 6 and 0.2, CD = 6 - 1.2 = 4.8 seconds and Average ≈ 0.208, so a full fill empties
        // in 4.8 seconds.
        CD = tt - (tt * CDBonus);
        Average = 1 / CD;
	}
    
    // Update is called once per frame
    void Update() 
    {
        if (IsUpData) 
        {
            if (Sprite.fillAmount > 0)
            {
                Sprite.fillAmount -= Time.deltaTime *Average;
            }
            else 
            {
                IsUpData = false;
                gameObject.collider.enabled = true;
            }
        }
	}
    public void ShiyongJiNeng() 
    {
        Sprite.fillAmount = 1;
        IsUpData = true;
        gameObject.collider.enabled = false;
    }
    public void QuXiaoJiNeng() 
    {
        // If a cooldown is running, the next Update sees a fill of zero, stops it and re-enables
        // the collider.
        Sprite.fillAmount = 0;
    }
}
