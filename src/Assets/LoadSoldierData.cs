/*
 * A lazily created singleton that loads the "Soldier" table through a FieldReader and builds one
 * SoldierData per row key. init must run before any getter, because the dictionary stays empty
 * until LoadingGO fills it. Each entry starts at level 1, with current HP, ATK and Speed copied
 * from their base attribute columns and the addition and limit columns stored beside them.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LoadSoldierData{

    FieldReader fr = new FieldReader();
    Dictionary<String, SoldierData> m_SoldierData = new Dictionary<string, SoldierData>();
    
    private static LoadSoldierData inst = null;
    public static LoadSoldierData _inst() 
    {
        if (inst == null) { inst = new LoadSoldierData(); }
        return inst;
    }

    public void init()
    {
        fr.LoadData("Soldier");
        LoadingGO();
    }

    public void LoadingGO()
    {
        // Clearing first lets LoadingGO run again without Add throwing on keys that are already
        // present.
        m_SoldierData.Clear();
       foreach(String key in fr.values.Keys)
        {
            SoldierData temp = new SoldierData();
            temp.Level = 1;
            temp.HpAttr = fr.GetFieldInt(key, "HpAttr");
            temp.ATKAttr = fr.GetFieldInt(key, "AtkAttr");
            temp.SpeedAttr = fr.GetFieldInt(key, "SpeedAttr");

            temp.HpAdd = fr.GetFieldFloat(key, "HpAddition");
            temp.ATKAdd = fr.GetFieldFloat(key, "AtkAddition");
            temp.SpeedAdd = fr.GetFieldFloat(key, "SpeedAddition");

            temp.HpLimit = fr.GetFieldInt(key, "HpLimit");
            temp.ATKLimit = fr.GetFieldInt(key, "AtkLimit");
            temp.SpeedLimit = fr.GetFieldInt(key, "SpeedLimit");

            // Current stats start equal to the base attributes, so an HpAttr of 120 gives an HP of
            // 120.
            temp.HP = temp.HpAttr;
            temp.ATK = temp.ATKAttr;
            temp.Speed = temp.SpeedAttr;

            temp.Name = key;
            m_SoldierData.Add(key, temp);
           
        }
    }

    public Dictionary<String, SoldierData> GetSoldierDictionary()
    {
        return m_SoldierData;
    }

    public SoldierData GetSoldierData(String name)
    {
        // The indexer throws KeyNotFoundException for a name missing from the loaded table; the
        // four fixed-key getters below behave the same way.
        return m_SoldierData[name];
    }

    public SoldierData GetDaoBingData()
    {
        return m_SoldierData["刀兵"];       
    }
    public SoldierData GetQiBingData()
    {
        return m_SoldierData["骑兵"];      
    }

    public SoldierData GetGongBingData()
    {
        return m_SoldierData["弓兵"];
    }
    public SoldierData GetPuTPongData()
    {
        return m_SoldierData["普通兵"];
    }
}
