/*
 * Exercises Transform_Pool through five OnGUI buttons: take an object, return the oldest taken
 * one, destroy three idle objects, destroy everything, and shrink the pool toward three objects.
 * The pool starts with 10 copies of m_PoolItem and may grow to 1010. m_list keeps the handed-out
 * objects in order, so the first taken is the first returned.
 */
using UnityEngine;
using System.Collections.Generic;



public class GameManager : MonoBehaviour
{
    public Transform m_PoolItem;              //Transform_Pool使用的Transform
    List<Transform> m_list;                   //为演示生成出来的物品留出一个存储区域,以便"回收"工作
    Transform_Pool m_thePool;

    // Use this for initialization
    void Start()
    {
        m_thePool = new Transform_Pool(m_PoolItem, 10, 1010);
        m_list = new List<Transform>();
    }

	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
    {

        if (GUI.Button(new Rect(10, 10, 100, 30), "get one"))
        {
            Transform item = m_thePool.GetOne();
            // GetOne returns null once all 1010 objects are in use.
            if (item != null)
            {
                m_list.Add(item);                                     //为演示留出回收区域
                // This is the int overload of Random.Range, so positions are whole numbers from -5
                // to 4.
                item.transform.position = new Vector3(
                    Random.Range(- 5, 5),
                    Random.Range( -5, 5),
                    0
                );
                OutPut();
            }
                
        }

        if (GUI.Button(new Rect(120, 10, 100, 30), "free one"))
        {
            if (m_list.Count > 0)
            {
                m_thePool.FreeOne(m_list[0]);
                // FreeOne has already deactivated the object, so this call changes nothing.
                m_list[0].gameObject.SetActive(false);                  //退还物件(物件回到未使用状态)
                m_list.RemoveAt(0);                                     //物件被退还后,从输出队列中移除(演示"回收"工作中的一环)

                OutPut();
            }
        }

        if (GUI.Button(new Rect(230, 10, 100, 30), "decrease 3"))
        {
            int n = m_thePool.DecreaseSize(3);
            print("decreased " + n);
            OutPut();
        }

        if (GUI.Button(new Rect(340, 10, 100, 30), "release"))
        {
            m_thePool.Release();
            // Release destroys in-use objects too, so the list of handed-out objects is cleared
            // along with it.
            m_list.Clear();
        }

        if (GUI.Button(new Rect(450, 10, 100, 30), "remain 3"))
        {
            int n = m_thePool.RemainSize(3);
            print("remained" + n);
            OutPut();
        }

    }

    void OutPut()
    {
    }
}
