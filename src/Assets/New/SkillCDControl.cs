/*
 * A single shared instance links the skill tooltip to the SKillCD of the chosen button.
 * SetJiNengKongJian has to be called before SetShiFang, which starts that cooldown and hides the
 * tooltip.
 */
using UnityEngine;


public class SkillCDControl  {
    private SKillCD SkillCd;
    public GameObject SkillToolTip;
    private static SkillCDControl init = new SkillCDControl();
    public static SkillCDControl inis() 
    {
        return init;
    }
    public void SetJiNengKongJian(GameObject tager) 
    {
        SkillCd = tager.GetComponent<SKillCD>();
    }
    public void SetQuXiaoJiNeng() 
    {
       SkillToolTip.gameObject.collider.enabled = false;
       SkillToolTip.gameObject.SetActive(false);
    }
    public void SetShiFang()
    {
        SkillCd.ShiyongJiNeng();
        SkillToolTip.gameObject.collider.enabled = false;
        SkillToolTip.gameObject.SetActive(false);
    }
}
