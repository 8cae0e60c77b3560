/*
 * Drives an arrow sprite from a source building toward the pointer, snapping onto a nearby
 * building and pulsing its length. SetJianTouScreenPos must be called first to place the arrow and
 * record the source. GetMousePoint then rotates and stretches the arrow on each call. GetFrom
 * reports the BuildControl of the building last found near the pointer.
 */
using UnityEngine;


public class JianTouKongZhi : MonoBehaviour {
    public GameObject targetObj;
    public float speed=0.1f;
    /// <summary>
    /// Holds the source building's world position, despite its name, and the rotation angles are
    /// measured from it.
    /// </summary>
    Vector3 ScreenPos;
    BuildControl buildcontrol;
    public bool isAngle;
    /// <summary>
    /// xuanzhuan and suofang are eased toward the target while snapped. They are reset to the
    /// pointer whenever isAngle is true at the start of GetMousePoint.
    /// </summary>
    Vector3 xuanzhuan;
    Vector3 suofang;
    protected SpriteRenderer bt;
    public Sprite[] arr;
    /// <summary>
    /// 箭头
    /// </summary>
    float times = 0.5f;
    float NowTimes;
    bool kaishi;
    public BuildControl bc;
    float x;
    float se=0.6f;
	// Use this for initialization
	 void Start () {
        bt = GetComponent<SpriteRenderer>();
	}
    void Update()
    {
        if (gameObject.activeSelf)
        {
        }
    }
    /// <summary>
    /// 获取兵营屏幕坐标
    /// </summary>
    /// <param name="qidian"></param>
    public void SetJianTouScreenPos(GameObject qidian)
    {
        if (qidian != null)
        {
            transform.position = qidian.transform.position;  
            //获取兵营屏幕坐标
            ScreenPos = transform.position;
            //获取兵营脚本
            buildcontrol = qidian.GetComponent<BuildControl>();
        }
    }
   public void GetMousePoint()
    {
       
       //鼠标位置
      Vector3 mospos=Input.mousePosition;
      Vector3 objpos= Camera.main.ScreenToWorldPoint(mospos);
        objpos.z = 0;
        if (isAngle)
        {
            suofang = objpos;
           xuanzhuan = objpos;
           //旋转方向向量
           Vector3 newv31 = objpos - ScreenPos;
           Vector3 v31 = new Vector3(1, 0, 0);
            //求旋转方向向量和旋转前初始向量的夹角
            float angle = Vector3.Angle(newv31, v31);
            // 判断y的值的正负，判断是哪个区域的角，
            if (newv31.y < 0)
            {
                // Vector3.Angle is unsigned, from 0 to 180. Negating it when the direction points
                // down gives -180 to 180 about z; e.g. direction (0,-1) gives -90.
                angle = -angle;
            }
            //旋转赋值
            transform.eulerAngles = new Vector3(0, 0, angle);
        }
       
       
        // targetObj keeps whatever getNearBuild returns, even when that is the source or farther
        // than 1.5 units, and GetFrom reads it as it stands.
        targetObj=BuildMgr.inst().getNearBuild(objpos);
        // buildcontrol is set only by SetJianTouScreenPos, so calling GetMousePoint before it
        // throws NullReferenceException.
        if (targetObj != null && targetObj != buildcontrol.gameObject)
        {
        if (Vector3.Distance(objpos, targetObj.transform.position) < 1.5f)
            {
                // With isAngle false, the next call does not reset xuanzhuan and suofang to the
                // pointer. Each call therefore moves them a further 10% (speed 0.1) toward the
                // target, and the arrow eases onto it.
                isAngle = false;
                 xuanzhuan = Vector3.Lerp(xuanzhuan, targetObj.transform.position, speed);
                 //旋转方向向量
                 Vector3 newv311 = xuanzhuan - ScreenPos;
                 Vector3 v311 = new Vector3(1, 0, 0);
                 //求旋转方向向量和旋转前初始向量的夹角
                 float targetAngle = Vector3.Angle(newv311, v311);
                 // 判断y的值的正负，判断是哪个区域的角，
                 if (newv311.y < 0)
                 {
                     targetAngle = -targetAngle;
                 }
                 //旋转赋值
                 transform.eulerAngles = new Vector3(0, 0, targetAngle);
                 objpos = targetObj.transform.position;
                 suofang = Vector3.Lerp(suofang, targetObj.transform.position, speed);
                 float scale2 = Vector3.Distance(transform.position, suofang);
                 // Length is the distance to the eased point times se (0.6); e.g. a distance of 5
                 // gives 3 before the pulse offset.
                 SetJiantou(scale2*se);
            }
            else
            {
                isAngle = true;
               float scale1 = Vector3.Distance(transform.position, objpos);
               SetJiantou(scale1 * se);
            }
        }
        else
        {
            isAngle = true;

            float scale = Vector3.Distance(transform.position, objpos);
            SetJiantou(scale * se);
        }
    }
    /// <summary>
    /// 设置箭头
    /// </summary>
    /// <param name="scale"></param>
    public void SetJiantou(float scale)
    {
        // The timer adds frame time on each call. For the first 0.5 s the offset x shrinks by 0.01
        // per call, for the next 0.5 s it grows, and then the cycle restarts. The step is per call
        // rather than per second, and x is never reset.
        NowTimes += Time.deltaTime;
        if (NowTimes < times)
        {
            x = x - 0.01f;
            // The Y scale stays at 0.5, so only the length pulses.
            transform.localScale = new Vector3(scale + x, 0.5f, 0);//箭头
        }
        else if (NowTimes > times && NowTimes < times * 2)
        {
            x = x + 0.01f;
            transform.localScale = new Vector3(scale + x, 0.5f, 0);//箭头
        }
        else if (NowTimes > times * 2)
        {
            // A call landing exactly on 0.5 s changes nothing, and the call that passes 1.0 s only
            // restarts the timer without scaling.
            NowTimes = 0;
        }
    }
    public BuildControl GetFrom()
    {
        if (targetObj != null)
        {
            // Caches the result in bc as well as returning it, and returns null while nothing has
            // been found.
            bc = targetObj.GetComponent<BuildControl>();
            return bc;
        }
        return null;
    }
}
