/*
 * Lazily builds one shared loader that loads the "MonthCard" data when it is constructed, and
 * turns the first four fields returned for an ID into a MonthCard.
 */
using System.Collections.Generic;

public class LoadManger
{
    public LieBiaoFieldReader Fr;

    public List<string> list;

    private LoadManger()
    {
        Fr = new LieBiaoFieldReader();
        list = new List<string>();
        Init();
    }

    public static LoadManger loadManger = null;
    public static LoadManger inst()
    {
        if (loadManger == null)
        {
            loadManger = new LoadManger();
        }
        return loadManger;
    }

    public void Init()
    {
        Fr.LoadData("MonthCard");
       
    }

    public MonthCard GetMonthCard(string ID)
    {
        MonthCard TemplateBase = new MonthCard();
        // Replaces the shared list on each call; fewer than four entries makes the indexing below
        // throw.
        list = Fr.GetField(ID);
        TemplateBase.ID = list[0];
        TemplateBase.Prop1 = list[1];
        TemplateBase.Prop2 = list[2];
        TemplateBase.Prop3 = list[3];
        return TemplateBase;
    }
    
}

public class MonthCard
{
    public  string ID;

    public  string Prop1;

    public  string Prop2;

    public  string Prop3;
}
