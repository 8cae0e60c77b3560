/*
 * Shows the picture of the selected hero's skill. GetSkillBit maps each of the six hero names to
 * an index from 0 to 5 and gives Sr that entry of Bit, so Bit needs at least six sprites.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillSprite : MonoBehaviour
{
    public SpriteRenderer Sr;
   //技能名字
    private const string ZHUGELIANG = "zhugeliang";//诸葛亮
    private const string ZHAOYUN = "zhaoyun";//赵云
    private const string CAOCAO = "caocao";//曹操
    private const string SIMAYI = "simayi";//司马懿
    private const string SUNCE = "sunce";//孙策
    private const string ZHOUYU = "zhouyu";//周瑜
    //图片
    public Sprite[] Bit;
    private int ID;
    public void GetSkillBit(string name) 
    {
        switch (name) 
        {
            case ZHUGELIANG: 
            {
                ID = 0;
                break;
            }
            case ZHAOYUN:
            {
                ID = 1;
                break;
            }
            case CAOCAO:
            {
                ID = 2;
                break;
            }
            case SIMAYI:
            {
                ID = 3;
                break;
            }
            case SUNCE:
            {
                ID = 4;
                break;
            }
            case ZHOUYU:
            {
                ID = 5;
                break;
            }
        }
        // A name that matches no case leaves ID unchanged, which is 0 at first and otherwise the
        // last valid index. The previous picture is then shown again.
        Sr.sprite = Bit[ID];
    }
}
