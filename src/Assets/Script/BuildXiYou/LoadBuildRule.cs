/*
 * Wraps a FieldReader over the BuildRule table behind a lazily created instance. OnStart must load
 * the data before GetBuildRule or GetUpgradeCost read fields by row key, level and column name.
 */
using UnityEngine;

public class LoadBuildRule {

	public FieldReader fr = new FieldReader();
	private static LoadBuildRule loadBuildRule = null;

	public static LoadBuildRule inst()
		{
			if (loadBuildRule == null)
			{
				loadBuildRule = new LoadBuildRule();
			}
		return loadBuildRule;
	}

		private void init()
		{
			fr.LoadData("BuildRule");
		}

	public void OnStart()
		{
			init();
		}

	public BuildRule GetBuildRule( string LV)
		{
			BuildRule temp = new BuildRule();
			foreach(string key in fr.values.Keys)
			{
				temp.Lv = fr.GetFieldInt( key,LV,"Lv");
				temp.Limit = fr.GetFieldInt( key,LV,"Limit");	
				temp.UpgradeCost = fr.GetFieldInt( key,LV,"UpgradeCost");
				temp.soiderTime = fr.GetFieldInt( key,LV,"soiderTime");
				temp.Lvtime = fr.GetFieldFloat( key,LV,"Lvtime");
			}
			return temp;
		}
		//获取升级费用
		public int GetUpgradeCost( string lv)
		{
			// Reads the daobing row only, and lv selects the level.
			return fr.GetFieldInt("daobing",lv,"UpgradeCost");
		}
}
