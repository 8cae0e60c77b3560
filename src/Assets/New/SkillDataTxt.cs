/*
 * Dispatches a skill by name. Only NuHou and XunJieZhiBing do anything: they ask the LoadSkillData
 * instance for that skill's info. Every other listed name, and any name not listed, returns
 * without effect.
 */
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
        // C# switch labels must be constants, so the SkillName members used here are compile-time
        // string constants. A null name matches no case and falls through.
        switch (name)
        {
            case SkillName.NuHou:
                {
                    LoadSkillData.inst().GetSkillInfo(name);
                    break;
                }
            case SkillName.XunJieZhiBing:
                {
                    LoadSkillData.inst().GetSkillInfo(name);
                    break;
                }
            case SkillName.JianRen:
                {
                    break;
                }
            case SkillName.ZhenFen:
                {
                    break;
                }
            case SkillName.DaDun:
                {
                    break;
                }
            case SkillName.HuoLi:
                {
                    break;
                }
            case SkillName.YueJian:
                {
                    break;
                }
            case SkillName.SaoShe:
                {
                    break;
                }
            case SkillName.TieBi:
                {
                    break;
                }
            case SkillName.DunJia:
                {
                    break;
                }
            case SkillName.GuHuo:
                {
                    break;
                }
            case SkillName.ShuaiRuo:
                {
                    break;
                }
            case SkillName.LiuYan:
                {
                    break;
                }
            case SkillName.HuoLuan:
                {
                    break;
                }
        }
    }
}
