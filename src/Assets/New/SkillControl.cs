/*
 * ShiFangSkill re-enables this object's collider only when the caller passes "User". For any other
 * value it does nothing. SkillManger1 calls it when a user releases the mouse and once for each AI
 * skill.
 */
using UnityEngine;

public class SkillControl : MonoBehaviour {
    private const string NULL = "null";//空
    private const string ZHUGELIANG = "zhugeliang";//诸葛亮
    private const string ZHAOYUN = "zhaoyun";//赵云
    private const string CAOCAO = "caocao";//曹操
    private const string SIMAYI = "simayi";//司马懿
    private const string SUNCE = "sunce";//孙策
    private const string ZHOUYU = "zhouyu";//周瑜
    private const string QUXIAO = "quxiao";//取消
    private const int DIREN = 2;//地人
    private const int ZIJI = 1;//自己
    public GameObject SkillButton;
    public string SkillName = string.Empty;
    public void ShiFangSkill(string name,string guojia)
    {
        if (guojia == "User")
        {
            gameObject.collider.enabled = true;
        }
        else 
        {
        }
    }
}
