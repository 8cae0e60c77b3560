/*
 * Keeps copies of one Transform for reuse, up to a fixed capacity. Every copy is stored in
 * _listObjects under its hash code, and the keys of idle copies wait in _listFreeIndex in the
 * order they became free. GetOne takes the first free key, creating a copy when none is free, and
 * FreeOne deactivates an object and queues its key again. DecreaseSize and RemainSize destroy only
 * idle copies, while Release destroys all of them.
 */
using System;
using System.Collections;
using UnityEngine;

#region Transform_Pool 示例Transform对象池类(Transform_Pool)
/// <summary>
/// 示例Transform对象池类(Transform_Pool)
/// </summary>
public sealed class Transform_Pool
{
    private int _nCapacity;                   //池容量
    private int _nCurrentSize;                //当前池大小

    private Hashtable _listObjects;           //池内对象列表 list
    private ArrayList _listFreeIndex;         //池内未使用的对象列表(内存中存在的对象在_listObjects中的键值) key

    private Transform _targetTransform;       //输出对象

    /// <summary>
    /// 构造函数(含参)
    /// </summary>
    /// <param name="target">输出对象</param>
    /// <param name="initSize">对象池初始化尺寸</param>
    /// <param name="capacity">对象池最大尺寸</param>
    public Transform_Pool(Transform target,int initSize,int capacity)
    {
        #region 参数验证
        // Throws for a null target, a negative initSize, a capacity below 1, or an initSize above
        // capacity.
        if (target == null || initSize < 0 || capacity < 1 || initSize > capacity)
        {
            throw new Exception("初始化有误！");
        }
        #endregion

        #region 成员初始化
        _nCapacity = capacity;                                  //池最大尺寸
        _listObjects = new Hashtable(capacity);                 //池内对象列表(以HashCode作InternalKey(唯一键值 不重复);用键值提取获取元素会更快 Dictionary&Hashtable)
        _listFreeIndex = new ArrayList(capacity);               //池内对象特征列表(用途:键值_InternalKey的索引值)
        _targetTransform = target;                              //目标输出对象
        #endregion

        #region 生成初始对象
        for (int i = 0; i < initSize; i++)
        {
            object obj = GameObject.Instantiate(target);
            // Hashtable.Add throws on a repeated key, so each copy needs its own hash code.
            int hashcode = obj.GetHashCode();
            _listObjects.Add(hashcode, obj);
            _listFreeIndex.Add(hashcode);
        }
        #endregion

        _nCurrentSize = _listObjects.Count;                     //当前池对象尺寸
    }

    /// <summary>
    /// 释放 销毁所有的对象
    /// </summary>
    public void Release()
    {
        // Destroys in-use copies as well, so Transforms handed out earlier become destroyed
        // objects.
        foreach (DictionaryEntry item in _listObjects)
        {
            UnityEngine.Object.Destroy(((Transform)item.Value).gameObject);
        }
        _listFreeIndex.Clear();
        _listObjects.Clear();

        _nCurrentSize = 0;
    }

    /// <summary>
    /// 当前池大小
    /// </summary>
    public int CurrentSize
    {
        get { return _nCurrentSize; }
    }

    /// <summary>
    /// 池容量
    /// </summary>
    public int Capacity
    {
        get { return _nCapacity; }
    }

    /// <summary>
    /// 可获取总数(使用中的对象数)
    /// </summary>
    public int UsingCount
    {
        get { return _listObjects.Count - _listFreeIndex.Count; }
    }

    /// <summary>
    /// 取得一个对象 获取一个对象并将此对象的状态置为"使用中"
    /// </summary>
    /// <returns>成功返回可用对象，不成功返回null</returns>
    public Transform GetOne()
    {
        // With no idle copy, a new one is made unless the pool already holds _nCapacity copies, in
        // which case null is returned.
        if (_listFreeIndex.Count == 0)
        {
            #region 生成新对象

            //先判断对象池是否已满
            if (_nCurrentSize == _nCapacity)
                return null;

            //池容量允许的情况下
            object obj = GameObject.Instantiate(_targetTransform);
            int hashcode = obj.GetHashCode();
            _listObjects.Add(hashcode, obj);
            _listFreeIndex.Add(hashcode);
            _nCurrentSize++;

            #endregion
        }

        #region Set Using Status

        // The oldest freed copy is handed out first, in whatever active state it was left, so a
        // freed copy comes back inactive.
        int listFreeIndex = (int)_listFreeIndex[0];
        var outTransform = (Transform)_listObjects[listFreeIndex];                 //输出对象
        _listFreeIndex.RemoveAt(0);

        #endregion

        return outTransform;
    }

    /// <summary>
    /// 释放一个对象 释放一个对象并将此对象的使用状态置为"使用完毕"
    /// </summary>
    /// <param name="target">所要释放的对象</param>
    public void FreeOne(Transform target)
    {
        #region Set Free Status

        // Objects whose key is not in the pool are deactivated but not queued; each handed-out
        // object should be freed once, since a second call queues its key again.
        target.gameObject.SetActive(false);

        int hashcode = target.GetHashCode();
        if (_listObjects.Contains(hashcode))
        {
            _listFreeIndex.Add(hashcode);
        }

        #endregion
    }

    /// <summary>
    /// 释放少于参数条件的对象(注意：只释放使用完毕的对象,正在使用的不予释放,资源未使用完毕之前不释放)
    /// </summary>
    /// <param name="size">期望存留数量的上限</param>
    /// <returns>返回释放的对象数</returns>
    public int DecreaseSize(int size)
    {
        // Destroys at most size idle copies, oldest-freed first: with five idle, a size of 3
        // destroys three and 8 destroys all five, and a negative size destroys none.
        int remainSize = size;
        if (remainSize < 0)
            return 0;
        if (remainSize > _listFreeIndex.Count)
            remainSize = _listFreeIndex.Count;
        for (int i = 0; i < remainSize; i++)
        {
            UnityEngine.Object.Destroy(((Transform)_listObjects[_listFreeIndex[0]]).gameObject);
            _listObjects.Remove(_listFreeIndex[0]);
            _listFreeIndex.RemoveAt(0);
        }
        _nCurrentSize -= remainSize;
        return remainSize;
    }
    /// <summary>
    /// 释放池内对象直至对象不能少于指定数量(注意：只释放使用完毕的对象,正在使用的不予释放,资源未使用完毕之前不释放)
    /// </summary>
    /// <param name="size">期望余留对象的数量下限</param>
    /// <returns>余留的对象数量</returns>
    public int RemainSize(int size)
    {
        int nUsing = size;
        // Asks DecreaseSize for enough copies to bring the total down to size, but only idle ones
        // go: with 10 copies and 4 in use, RemainSize(3) destroys 6 and returns 4, and a size
        // above the total gives a negative request that destroys nothing.
        int nDecrease = _listObjects.Count - nUsing;
        nDecrease = DecreaseSize(nDecrease);
        return _listObjects.Count;
    }
}
#endregion
