/*
 * Plays every assigned UIPlayTween from its start on the first frame after kaishi is set true.
 */
using UnityEngine;

public class DengRuDongHua : MonoBehaviour
{
    public UIPlayTween[] tweenplay;
    public bool kaishi;

    void Start()
    {
    }

    void Update()
    {
        if (kaishi)
        {
            for (int i = 0; i < tweenplay.Length; i++)
            {
                    tweenplay[i].resetOnPlay = true;
                    tweenplay[i].Play(true);
            }
            // Clearing kaishi after the loop means one set to true triggers exactly one replay.
            kaishi = false;
        }
    }
}
