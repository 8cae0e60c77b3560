using UnityEngine;
using System.Collections.Generic;
using System;
public class SkillDataTxt : MonoBehaviour {
	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    public void ShiFangJiNeng(string name) 
    {
        switch (name)
        {
            case "NuHou":
                {
                    LoadSkillData.inst().GetSkillInfo(name);
                    break;
                }
            case "XunJieZhiBing":
                {
                    LoadSkillData.inst().GetSkillInfo(name);
                    break;
                }
            case "JianRen":
                {
                    break;
                }
            case "ZhenFen":
                {
                    break;
                }
            case "DaDun":
                {
                    break;
                }
            case "HuoLi":
                {
                    break;
                }
            case "YueJian":
                {
                    break;
                }
            case "SaoShe":
                {
                    break;
                }
            case "TieBi":
                {
                    break;
                }
            case "DunJia":
                {
                    break;
                }
            case "GuHuo":
                {
                    break;
                }
            case "ShuaiRuo":
                {
                    break;
                }
            case "LiuYan":
                {
                    break;
                }
            case "HuoLuan":
                {
                    break;
                }
        }
    }
}
