/*
 * Drives skill selection for the user and for an AI. A button handler or SetAISkill puts a hero
 * name into SkillName. On the next Update the matching case shows the tooltip once, sets its
 * picture, and makes it follow the mouse. Releasing the left button calls SkillControl as "User"
 * and clears the selection. For an AI, Update calls SkillControl with the AI's id in that same
 * frame and then clears the selection.
 */
using UnityEngine;
using System.Collections.Generic;
public class SkillManger1 : MonoBehaviour
{
    //技能名字
    private const string NULL = "null";//空
    private const string ZHUGELIANG = "zhugeliang";//诸葛亮
    private const string ZHAOYUN = "zhaoyun";//赵云
    private const string CAOCAO = "caocao";//曹操
    private const string SIMAYI = "simayi";//司马懿
    private const string SUNCE = "sunce";//孙策
    private const string ZHOUYU = "zhouyu";//周瑜
    public GameObject SkillToolTip;
    private Vector3 ScreenPos;
    public SkillSprite SkillBitmap;
    public string SkillName = string.Empty;
    private bool KaiGuan = false;
    private string UserOrAI = "User";
    public SkillControl Skillcontrol;
    private GameObject ButtonTrger = null;

	// Use this for initialization
	void Start () 
    {
        // Only the depth of the tooltip's screen position is kept, so GetMousePoint can turn mouse
        // positions back into world points on that plane.
        ScreenPos = Camera.main.WorldToScreenPoint(SkillToolTip.transform.position);
        SkillName = NULL;
        // KaiGuan is true when the tooltip still has to be shown and its picture set for a new
        // selection. It is cleared after the first frame of that selection and set again on
        // release.
        KaiGuan = true;
        // Hands the tooltip to the shared SkillCDControl so that it can hide the tooltip after a
        // release or a cancel.
        SkillCDControl.inis().SkillToolTip = SkillToolTip;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The six cases are the same apart from the name passed on. NULL, or any other name,
        // matches none of them, so the tooltip is neither moved nor shown.
        switch (SkillName) 
        {
            case ZHUGELIANG:
            {
                if (KaiGuan)
                {
                    SkillToolTip.SetActive(true);
                    SkillBitmap.GetSkillBit(SkillName);
                    KaiGuan = false;

                }
                GetMousePoint();
                // UserOrAI stays at the AI id until GuoJia sets it back to "User", so every
                // selection made in the meantime is released at once through this branch.
                if (UserOrAI != "User")
                {
                    Skillcontrol.ShiFangSkill(SkillName, UserOrAI);
                }
                break ;
            }
            case ZHAOYUN:
            {
                if (KaiGuan)
                {
                    SkillToolTip.SetActive(true);
                    SkillBitmap.GetSkillBit(SkillName);
                    KaiGuan = false;
                }
                GetMousePoint();
                if (UserOrAI != "User")
                {
                    Skillcontrol.ShiFangSkill(SkillName, UserOrAI);
                }
                break;
            }
            case CAOCAO:
            {
                if (KaiGuan)
                {
                    SkillToolTip.SetActive(true);
                    SkillBitmap.GetSkillBit(SkillName);
                    KaiGuan = false;
                }
                GetMousePoint();
                if (UserOrAI != "User")
                {
                    Skillcontrol.ShiFangSkill(SkillName, UserOrAI);
                }
                break;
            }
            case SIMAYI:
            {
                if (KaiGuan)
                {
                    SkillToolTip.SetActive(true);
                    SkillBitmap.GetSkillBit(SkillName);
                    KaiGuan = false;
                }
                GetMousePoint();
                if (UserOrAI != "User")
                {
                    Skillcontrol.ShiFangSkill(SkillName, UserOrAI);
                }
                break;
            }
            case SUNCE:
            {
                if (KaiGuan)
                {
                    SkillToolTip.SetActive(true);
                    SkillBitmap.GetSkillBit(SkillName);
                    KaiGuan = false;
                }
                GetMousePoint();
                if (UserOrAI != "User")
                {
                    Skillcontrol.ShiFangSkill(SkillName, UserOrAI);
                }
                break;
            }
            case ZHOUYU:
            {
                if (KaiGuan)
                {
                    SkillToolTip.SetActive(true);
                    SkillBitmap.GetSkillBit(SkillName);
                    KaiGuan = false;
                }
                GetMousePoint();
                if (UserOrAI != "User")
                {
                    Skillcontrol.ShiFangSkill(SkillName, UserOrAI);
                }
                break;
            }

        }
        //电脑的技能只释放一次
        if (UserOrAI != "User")
        {
            // Clearing the name here means an AI skill is handled in one frame only and the
            // tooltip is set up again for the next one.
            KaiGuan = true;
            SkillName = NULL;
        }
	}
    public void GetMousePoint() 
    {
        // 获取鼠标当前屏幕坐标(注意z坐标)  
        Vector3 screenPos = Input.mousePosition;
        // ScreenToWorldPoint needs a distance from the camera. Reusing the tooltip's original
        // depth keeps it on the same plane as it follows the cursor.
        screenPos.z = ScreenPos.z;
        // 鼠标点击当前屏幕坐标对应的场景坐标  
        
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(screenPos);
       
        // 物体移动到鼠标点击的场景坐标处  
        SkillToolTip.transform.position = worldPos;
        // Only the frame in which the left button is released casts the skill. Until then the
        // tooltip just tracks the cursor.
        if (Input.GetMouseButtonUp(0))
        {
            KaiGuan = true;
            Skillcontrol.ShiFangSkill(SkillName, "User");
            SkillName = NULL;
       }
    }
    /// <summary>
    /// Both values take effect on the next Update, which releases the skill at once without waiting
    /// for a click.
    /// </summary>
    public void SetAISkill(string skillname,string aiid) 
    {
        SkillName = skillname;
        UserOrAI = aiid;
    }
    //按钮控制
    public void Button_CaoCao() 
    {
        SkillName = CAOCAO;
    }
    public void Button_SiMaYi() 
    {
        SkillName = SIMAYI;
    }
    public void Button_ZhuGeLiang() 
    {
        SkillName = ZHUGELIANG;
    }
    public void Button_ZhaoYun() 
    {
        SkillName = ZHAOYUN;
    }
    public void Button_SunCe() 
    {
        SkillName = SUNCE;
    }
    public void Button_ZhouYu() 
    {
        SkillName = ZHOUYU;
    }
    public void GuoJia()
    {
        UserOrAI = "User";
    }
    /// <summary>
    /// Makes this button's SKillCD the one whose cooldown SkillCDControl.SetShiFang starts.
    /// </summary>
    public void ButtonGameObj(GameObject trget) 
    {
        ButtonTrger = trget;
        SkillCDControl.inis().SetJiNengKongJian(ButtonTrger);
    }
}
