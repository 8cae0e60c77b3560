/*
 * Shows the sprite at index ID from sp on spr.
 */
using UnityEngine;

public class UI_ShuZiBit : MonoBehaviour
{
    public Sprite[] sp;
    public SpriteRenderer spr;
    public void SetSprite(int ID)
    {
        spr.sprite = sp[ID];

    }
}
