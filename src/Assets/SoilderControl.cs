/*
 * Moves one soldier from a source building along a line path to a target building and settles what
 * happens on the way. startRun loads stats for the country, sets tag, facing and animator trigger,
 * then plays a three-step HOTween sequence: out to the path start, along the path points, then on
 * to the end point. While attiSDie is false and the game is not paused, FixedUpdate checks every
 * 0.3 s of real time for arrival, which hands the soldier to the target's BuildControl and returns
 * it to the pool, and every 0.1 s for enemy shoot buildings in range. A speed skill scales the
 * sequence's timeScale for a set time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using System.Collections;

public class SoilderControl : MonoBehaviour {

    /// <summary>
    /// Seconds for each short tween onto and off the path; it counts twice in the total duration.
    /// </summary>
    public float soilderMoveSpeed = 0.5f;
    public float soilderOutTime = 1.5f;

    ResMgr resMgr;

    public int country;

    /// <summary>
    /// Seconds spent on the path points, set in startRun as distance / mSP.
    /// </summary>
    float runTime;
    LinePath linePath;
    Sequence sequence;
    Tweener t1;
    Tweener t2;
    Tweener t3;

    int toBuildIdx;
    /// <summary>
    /// True until the soldier has entered its target; onSoilderGetTarget clears it so entry happens
    /// once, and isInShootRange ignores soldiers already entered.
    /// </summary>
    public bool isdie = true;
    /// <summary>
    /// When true FixedUpdate does nothing; startRun clears it and die sets it.
    /// </summary>
    public bool attiSDie = true;
    /// <summary>
    /// Real-time stamps, so the arrival and shot checks keep their intervals whatever
    /// Time.timeScale is.
    /// </summary>
    float lastUpdateTime;
    float lastCheckArrawTime;
    /// <summary>
    /// Holds the total sequence duration in seconds (out + path + out), set at the end of startRun
    /// and used by the skill to scale speed.
    /// </summary>
    float OriginalSpeed;
    String countryTag;
    public SoldierData m_SoldierData;
    BuildControl bcx;
    public bool isSkill = false;

    public float mSP;
    public float mATK;
    public float mHP;
    float dis;
    float ssp;
    float stime;
    float sadd;

    public GameObject  tx;
    
    void Awake() 
    {
        isSkill = false;
        resMgr = GameObject.Find("GameMgr").GetComponent<ResMgr>();
    }

    void FixedUpdate()
    {
        if (GameTime.Pause) {
            return;
        }

        if (attiSDie) {
            return;
        }
        if((Time.realtimeSinceStartup - lastUpdateTime > 0.3f ))
        {
            // Arrival is judged by being within 0.1 units of the path end point.
            if (Vector3.Distance(this.transform.position, linePath.endPoint) < 0.1)
            {
                onSoilderGetTarget();
                StartCoroutine(ReturnPool() );
            }
            lastUpdateTime = Time.realtimeSinceStartup;
        }
        if (Time.realtimeSinceStartup - lastCheckArrawTime > 0.1f) 
        {
            if (isInShootRange()) 
            {
                // Once shot, die sets attiSDie, so no further checks or skills run for this
                // soldier.
                die();
            }
            lastCheckArrawTime = Time.realtimeSinceStartup;
        }
        if (gameObject.activeSelf)
        {
            // Player soldiers (country 0) follow SkillTimeOne and all others AISkillTimeOne;
            // isSkill stops the skill restarting every step while it runs.
            if (SkillTimeOne.isok && !isSkill && country == 0)
            {
                ReleasesSkill(SkillTimeOne.skillTime);
            }
        }
        if (gameObject.activeSelf)
        {
            if (AISkillTimeOne.isok && !isSkill && country != 0)
            {
                ReleasesSkill(AISkillTimeOne.skillTime);
            }
        }
    }

    public void startRun(Transform tr, int toBuildIdx ,int country ,int soilderType,int soilderLvl, float distance, LinePath linePath,BuildControl bc)
    {
        // Stats must be loaded first because runTime divides by mSP.
        InitSbInfo(country);

        transform.position = tr.position;
        this.country = country;
        bcx = bc;

        this.toBuildIdx = toBuildIdx;
        this.country = country;
        this.linePath = linePath;

        // For example distance 6 with mSP 2 gives runTime 3, and with soilderOutTime 1.5 the whole
        // sequence lasts 6 s.
        runTime = distance / mSP;
        isdie = true;
        attiSDie = false;
        SetCountry(this.country);

        // Turned 180 degrees about Y when the end point lies to the right of the start position.
        if (transform.position.x < linePath.endPoint.x)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        else
        {
            transform.rotation = Quaternion.identity;
        }
        t1 = HOTween.To(gameObject.transform, soilderOutTime, new TweenParms().Prop("position", this.linePath.startPoint));
        // The path tween follows the point list linearly; the last tween's callback fires when the
        // sequence finishes.
        t2 = HOTween.To(gameObject.transform, runTime, new TweenParms().Prop("position", new PlugVector3Path(this.linePath.points, EaseType.Linear, true)  ) );
        t3 = HOTween.To(gameObject.transform, soilderOutTime, new TweenParms().Prop("position", this.linePath.endPoint).OnComplete(onSeqComplete, gameObject));

        sequence = new Sequence();
        sequence.Append(t1);
        // The object is activated before the animator trigger is set and before the sequence
        // plays.
        gameObject.SetActive(true);
        SetAnimator(country);
        sequence.Append(t2);
        sequence.Append(t3);
        sequence.Play();
        OriginalSpeed = soilderOutTime + runTime + soilderOutTime;
    }

    /// <summary>
    /// Country 0 reads the player's soldier stats; countries 1 to 4 read QiangDuClass values plus
    /// 0.5 speed and plus 1 attack and health, those two truncated to int; any other value keeps
    /// the previous stats.
    /// </summary>
    public void InitSbInfo(int type)
    {
       
        switch (type)
        {
            case 0:
                mSP = GameInfo.m_PlayerInfo.m_SoliderInfo["SP"] ;
                mATK = GameInfo.m_PlayerInfo.m_SoliderInfo["ATK"];
                mHP = GameInfo.m_PlayerInfo.m_SoliderInfo["HP"];
                break;
            case 1:
            case 2:
            case 3:
            case 4:
                mSP = QiangDuClass.inst().GetInfoInt(type, "SP")+0.5f;
                mATK = (int)QiangDuClass.inst().GetInfoInt(type, "ATK") + 1;
                mHP = (int)QiangDuClass.inst().GetInfoInt(type, "HP") + 1;
                break;
        }
    }

    /// <summary>
    /// Stops the per-step logic and lowers this country's soldier count by one.
    /// </summary>
    public void die() {
        attiSDie = true;
        ShiBingShuLiang.inst().SetAddSBNum(this.country, -1);
    }

    void onSoilderGetTarget()
    {
        // Removes the soldier from the source building's list, then lets the target building take
        // it once; isdie guards against a repeat call.
        GameObject build = BuildMgr.inst().getBuild(toBuildIdx);
        BuildControl bc = build.GetComponent<BuildControl>();
        bcx.SoldierList.Remove(gameObject);
        if (isdie)
        {
            isdie = false;
            bc.onSoilderEnterBuild(this);
        }
    }

    // 之到达目的地
    void onSeqComplete(TweenEvent data)
    {
    }

    bool isInShootRange() 
    {
        // Returns true at the first enemy shoot building whose halo is enabled and contains the
        // soldier, firing at it.
        if (!isdie) {
            return false;
        }
        foreach (KeyValuePair<int, GameObject> entry in BuildMgr.inst().shootBuilds) 
        {
            AttackHalo attack = entry.Value.GetComponentInChildren<AttackHalo>();
            if (attack && attack.m_isShootEnable && attack.country != country && attack.isInEllipse(transform.position))
            {
                attack.shoot(gameObject);
                return true;
            }
        }
        return false;
    }

    //大招
    IEnumerator isSkillOne(float sec)
    {
       // Speed is raised by skillBuff: dis / ssp equals OriginalSpeed / (1 + buff), so JiaSu
       // reduces to 1 + skillBuff; e.g. buff 0.5 gives timeScale 1.5. A non-player soldier whose
       // AI skill flag is off gets no change.
       if (AISkillTimeOne.isok && country != 0)
       {

            dis = mSP * OriginalSpeed;
            sadd = mSP * AISkillTimeOne.skillBuff;
            ssp = mSP + sadd;
            stime = dis / ssp;

            float JiaSu = OriginalSpeed / stime;
            sequence.timeScale = JiaSu;
       }
       else if (country == 0)
       {

            dis = mSP * OriginalSpeed;
            sadd = mSP * SkillTimeOne.skillBuff;
            ssp = mSP + sadd;
            stime = dis / ssp;

            float JiaSu = OriginalSpeed / stime;
            sequence.timeScale = JiaSu;
        }

       // After sec seconds timeScale returns to 1 and isSkill clears, so FixedUpdate can start the
       // skill again if its flag still holds.
       yield return new WaitForSeconds(sec);
       sequence.timeScale =1;
       isSkill = false;
    }

    public void ReleasesSkill( float sec)
    {
         isSkill = true ;
         StartCoroutine(isSkillOne(sec));
    }

    public void SetCountry(int countryidx)
    {
        // The tag comes from ResMgr for the country index.
        this.gameObject.tag =  resMgr.getBuildTag(countryidx);
    }

    IEnumerator ReturnPool()
    {
        // Waits one second after arrival before SoldiersGlobalTools hides the soldier back into
        // the pool.
        yield return new WaitForSeconds(1);
        SoldiersGlobalTools.ConcealSoldiers(this.transform);
    }

    void SetAnimator(int  id)
    {
        Animator a = GetComponent<Animator>();
        // Fires one animator trigger for countries 0 to 3; other ids set none.
        switch (id)
        {
            case 0:
                a.SetTrigger("hong");
                break;
            case 1:
                a.SetTrigger("zi");
                break;
            case 2:
                a.SetTrigger("lv");
                break;
            case 3:
                a.SetTrigger("lan");
                break;
        }
    }

    public void GameOver()
    {
    }

    IEnumerator destroy()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
