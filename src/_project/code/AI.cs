/*
 * Runs the computer opponent by sending soldiers between buildings, upgrading them and casting a
 * skill on timers. FixedUpdate advances two clocks: every 10 seconds it calls ShengJI, and each
 * AILogic.LogicTime interval it may cast JiNeng and rolls dice to pick an AiState, of which only
 * GONGJI leads the switch to dispatch troops through ChuJi. ChuJi hands each chosen building to
 * AIChubing, which attacks the nearest neutral building from GetZhongLi, calls DiaoBing for
 * reinforcements when outnumbered, or calls JiHuo when no neutral target exists. Building
 * dictionaries are fetched from VictoryOrDefeat.inst() and cached in the Ailist, JianTa and
 * ZhongLI fields; JiHuo reads Ailist without fetching it, so it depends on an earlier caller
 * having filled it. BeiDong is a reaction entry point with its own cooldown coroutine.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

public class AI : MonoBehaviour
{
//	/攻击
//	/保护（抵抗）
//	/激活
//	/减塔
//	/减塔升级
//	/技能
//	/呼唤
//	/扫荡
//	/升级

	public const int GONGJI = 1;
	public const int BAOHU = 2;
	public const int JIHUO = 3;
	public const int JIANTA = 4;
	public const int JIANTASHENGJI = 5;
	public const int JINENG = 6;
	public const int HUHUAN = 7;
	public const int SAORAO = 8;
	public const int SHENGJI = 9;
	
	/// <summary>
	/// Set once per logic tick in FixedUpdate; GONGJI, SHENGJI, JIANTA, JIANTASHENGJI and JINENG
	/// are reset to 0 after the switch handles them, while the other values stay set.
	/// </summary>
	public int AiState;
	/// <summary>
	/// Seconds since the last decision tick; Start seeds it with AILogic.LogicTime so the first
	/// unpaused FixedUpdate decides at once.
	/// </summary>
	public float NowTime;
	/// <summary>
	/// Upgrade clock, compared against a fixed 10 seconds.
	/// </summary>
	public float ShengJishijian;
	public UnityEngine.Random radonm;
	/// <summary>
	/// Scratch value shared by FixedUpdate, ChuJi and BeiDong; each overwrites it before reading.
	/// </summary>
	public int randomNum;
	
	/// <summary>
	/// Cached neutral buildings, refreshed by GetZhongLi, GetLiZhongLiZuiJiDeAi, JiHuo and ChuJi.
	/// </summary>
	Dictionary<int,BuildControl> ZhongLI;
	/// <summary>
	/// Cached AI buildings; several methods index it with buildIdx values, so keys are expected to
	/// equal each building's buildIdx.
	/// </summary>
	Dictionary<int,BuildControl> Ailist;
	Dictionary<int,BuildControl> JianTa;

	/// <summary>
	/// Cleared by every AIChubing call and set in ChuJi's multi-building branch, so the extra send
	/// from the building nearest a neutral target happens only if no AIChubing call ran since.
	/// </summary>
	bool NoOne; //是否有人发动攻击

	/// <summary>
	/// Cooldown gate for BeiDong, lowered and raised again by the isbeidong coroutine.
	/// </summary>
	bool isBeiDong = true;
	/// <summary>
	/// Cooldown gate for JiNeng, toggled by isSkillones.
	/// </summary>
	bool isSkillone = true;


	/// <summary>
	/// Row key passed to myLoadSkill.inst().Getlist when JiNeng reads skill values.
	/// </summary>
	string skillname = "1";

	void Start ()
	{
		NowTime = AILogic.LogicTime;
	}

	 void FixedUpdate()
	{
		// While this tutorial flag is zero the AI does nothing, and neither clock advances.
		if(GameInfo.m_PlayerInfo.XinShouJiaocheng==0){
			return;
		}

		//判断游戏逻辑是否暂停
		if (GameTime.Pause)
			return;

		NowTime += Time.deltaTime;
		ShengJishijian += Time.deltaTime;

		//升级
		if(ShengJishijian >= 10)
		{
			// Reset to 0 rather than reduced by 10, so time past the threshold in this step is
			// dropped.
			ShengJI();
			ShengJishijian = 0;
		}

		if (NowTime >= AILogic.LogicTime)
		{	    
			// isSkillone is checked here and again inside JiNeng; JiNeng also writes the
			// AISkillTimeOne values before its own check.
			if(isSkillone&&AILogic.JiNeng>0)
			{
				JiNeng();
			}
			
			// Integer Range excludes the upper bound, giving 0..49; for example GongJiYu 24
			// matches 25 of 50 values, a 50% attack chance.
			randomNum = UnityEngine.Random.Range(0, 50);
			
			if(randomNum <= AILogic.GongJiYu)
			{
				//攻击 以AILogic.JianTa%的概率选择减塔 、随机数随机攻击目标的建筑
				randomNum = UnityEngine.Random.Range(0, 101);
				// Range(0, 101) gives 0..100; with JianTa 30, rolls 31..100 (70 of 101) attack and
				// 0..30 choose JIANTA.
				if(randomNum > AILogic.JianTa)
				{
					AiState = GONGJI;
				}
				else
				{
					AiState = JIANTA;
				}
			}
			else
			{
				//以AILogic.JianTaShengJi%的概率选择升级 、随机数随机升级 随机数值多少
				randomNum = UnityEngine.Random.Range(0, 101);
				
				if(randomNum > AILogic.JianTaShengJi)
				{
					AiState = SHENGJI;
				}
				else
				{
					AiState = JIANTASHENGJI;
				}
			}
			
			// Restarts the decision clock only after a tick has fired.
			NowTime = 0;
		}

		// Runs every fixed step, not only on decision ticks; states that are never reset stay in
		// effect.
		switch (AiState)
		{
			//攻击
		case GONGJI:
			ChuJi(GONGJI); 
			AiState = 0;
			break;
			
			//升级
		case SHENGJI:
			AiState = 0;
			break;

			//保护
		case BAOHU:
			break;
			
			//激活
		case JIHUO:
			break;
			
			//减塔
		case JIANTA:
			AiState = 0;
			break;
			
			//减塔升级
		case JIANTASHENGJI:
			AiState = 0;
			break;

			//技能
		case JINENG:
			AiState = 0;
			break;

			//呼唤
		case HUHUAN:
			break;

			//扫荡
		case SAORAO:
			break;
		}
	}
	
	//随机数字攻击
	public void ChuJi(int Type)
	{
		randomNum = UnityEngine.Random.Range(0, 101);
		// Refreshes all three caches before any target selection.
		Ailist = VictoryOrDefeat.inst ().GetAIJianZhu ();
		JianTa = VictoryOrDefeat.inst ().GetJianTa ();
		ZhongLI = VictoryOrDefeat.inst ().GetZhongLiJianZhun ();

		try{
			//建筑列表Key 加入到链表中
			List<int> keyList = new List<int>(); 
			foreach(int key in Ailist.Keys)
			{
				// Collects buildIdx values that later index Ailist directly.
				keyList.Add(Ailist[key].buildIdx);
			}


			// With exactly one AI building the foreach runs once; the BAOHU path also needs at
			// least one tower from GetJianTa.
			if(Ailist.Count == 1 )
			{
				foreach(int key1 in Ailist.Keys)
				{
					//攻击一般根据阵形要求才进行所以这个判断慎改
					if(Type==GONGJI)
					{
						// The call inside the condition already sends soldiers when it returns
						// true, and the body then calls AIChubing again with the same arguments.
						if(AIChubing( Ailist[key1],Ailist[key1].buildIdx, Ailist[key1].country, Ailist[key1].soilderNum ))
						{
							AIChubing( Ailist[key1],Ailist[key1].buildIdx, Ailist[key1].country, Ailist[key1].soilderNum );
						}else{
							break;
						}
					}else if(Type==BAOHU && VictoryOrDefeat.inst().GetJianTa().Count>0)
					{
						if(GongJiTa(Ailist[key1],Ailist[key1].buildIdx, Ailist[key1].country, Ailist[key1].soilderNum ))
						{
							GongJiTa(Ailist[key1],Ailist[key1].buildIdx, Ailist[key1].country, Ailist[key1].soilderNum );
							break;
						}
						
					}else{
						//根据进攻的概率
						if(AIChubing( Ailist[key1],Ailist[key1].buildIdx, Ailist[key1].country, Ailist[key1].soilderNum ))
						{
							AIChubing( Ailist[key1],Ailist[key1].buildIdx, Ailist[key1].country, Ailist[key1].soilderNum);
							break;
						}
						
						break;
					}
				}
			}else{
				//根据数量来判断发动攻击的建筑 表达式/取整
				int soilderNum = Ailist.Count/2;
				//当建筑的数量小于1时取1
				if(soilderNum<=0)
				{
					soilderNum = 1;
				}
				//AI的城池数量
				int ListCount = Ailist.Count;
				
				for(int i = 0;i<soilderNum;i++)
				{
					// ch lies in 0..ListCount-1; ListCount drops by one each pass to match the
					// shrinking keyList, so no building is picked twice.
					int ch = UnityEngine.Random.Range(0, ListCount);
					// liew is the same list object as keyList, not a copy, so the removal below
					// affects both.
					List<int> liew = keyList; //取Key的列表
					
					// GetLiZhongLiZuiJiDeAi is evaluated twice, once to test and once to use.
					if(!NoOne && GetLiZhongLiZuiJiDeAi() != null)
					{
						NoOne = true;
						
						BuildControl bcc = GetLiZhongLiZuiJiDeAi();
						AIChubing( bcc ,bcc.buildIdx , bcc.country , bcc.soilderNum);
					}
					
					if(Type==GONGJI)
					{
						if(AIChubing( Ailist[liew[ch]],Ailist[liew[ch]].buildIdx, Ailist[liew[ch]].country, Ailist[liew[ch]].soilderNum ))
						{
							AIChubing( Ailist[liew[ch]],Ailist[liew[ch]].buildIdx, Ailist[liew[ch]].country, Ailist[liew[ch]].soilderNum );
						}else{
							// A false result, meaning nothing to attack or outnumbered, ends the
							// whole loop.
							break;
						}
					}else if(Type==BAOHU && VictoryOrDefeat.inst().GetJianTa().Count>0)
					{
						if(GongJiTa(Ailist[liew[ch]],Ailist[liew[ch]].buildIdx, Ailist[liew[ch]].country, Ailist[liew[ch]].soilderNum ))
						{
							GongJiTa(Ailist[liew[ch]],Ailist[liew[ch]].buildIdx, Ailist[liew[ch]].country, Ailist[liew[ch]].soilderNum );
							break;
						}
					}else{
						//根据进攻的概率
						if(AIChubing( Ailist[liew[ch]],Ailist[liew[ch]].buildIdx, Ailist[liew[ch]].country, Ailist[liew[ch]].soilderNum))
						{
							AIChubing( Ailist[liew[ch]],Ailist[liew[ch]].buildIdx, Ailist[liew[ch]].country, Ailist[liew[ch]].soilderNum);
							break;
						}
						break;
					}
					
					// Removes the picked buildIdx so later passes choose among the rest.
					keyList.Remove(liew[ch]);
					
					ListCount--;//可选城市
				}
			}
		}
		catch(Exception e)
		{
			Debug.LogException(e);
		}
	}

	public void  ShengJI() 
	{
		// Only buildings whose AiLevelUp() returns true become candidates.
		Ailist = VictoryOrDefeat.inst().GetAIJianZhu ();
		
		List <int> keyList = new List<int>();
		
		foreach(int key in Ailist.Keys)
		{
			if(Ailist[key].AiLevelUp()){
				keyList.Add(Ailist[key].buildIdx);
			}
		}
		
		int ListCount = keyList.Count;

		int soilderNum=0;
		
		// Up to 3 candidates upgrade one building; 4 or more upgrade two.
		if(keyList.Count<=3){
			soilderNum = 1;
		}else{
			soilderNum = 2;
		}
		
		for(int i = 0;i<soilderNum;i++)
		{
			// On an empty list Range(0, 0) returns 0, and the Count check below exits before
			// indexing.
			int ch = UnityEngine.Random.Range(0, ListCount);
			List<int> liew = keyList;
		
			ListCount--;
		
			if(liew.Count ==0)
			{
				break;
			}
			
			// Halo buildings are not levelled directly; jiantashengji gathers soldiers toward them
			// instead.
			if(Ailist[keyList[ch]].IsAttackHalo)
			{
				jiantashengji();
			}else
			{
				Ailist[keyList[ch]].LevelUp(1);
			}
			
			keyList.Remove(liew[ch]);
		}
	}

	public bool AIChubing(BuildControl aibc,int id,int co,int num)
	{
		
		// Clearing this here re-arms ChuJi's extra send for its next pass.
		NoOne = false;
		
		if(GetZhongLi(aibc,id,co,num) != null )
		{
			BuildControl zl = GetZhongLi (aibc,id,co,num);

			float dd = Vector3.Distance(aibc.transform.position,zl.transform.position);

			// Example with num 25: target 18 gives a margin of 7 and sends all 25; target 3 gives
			// 22 and sends 13, the target plus 10; target 25 gives 0 and calls DiaoBing. A margin
			// of exactly 1 sends nothing yet still returns true.
			if(num - zl.soilderNum > 1 && num - zl.soilderNum <=10 )
			{
				aibc.sendSoilder(zl.buildIdx,dd,num);	
			}else if(num-zl.soilderNum > 10)
			{
				aibc.sendSoilder(zl.buildIdx,dd,(zl.soilderNum+10));
			}else if(num - zl.soilderNum <=0 )
			{
				DiaoBing(aibc,zl);
				return false;
			}
			
			return true;
		}
		else
		{
			// No neutral target left, so the fallback in JiHuo takes over and false is returned.
			JiHuo();
			return false;
		}
	}
	
	//调兵
	public void DiaoBing(BuildControl bcs, BuildControl uus)
	{
		//兵数量不少于30且不是本建筑的可以调兵
		try{
			// Helpers are other AI buildings holding at least 30 soldiers.
			Dictionary<int,BuildControl> bcst = VictoryOrDefeat.inst().GetAIJianZhu();
			
			//建筑列表Key 加入到链表中
			List<int> keyList = new List<int>(); 
			foreach(int key in bcst.Keys)
			{
				if(bcst[key].buildIdx != bcs.buildIdx && bcst[key].soilderNum>=30)
				{
					keyList.Add(bcst[key].buildIdx);
				}
				
			}
			
			// Exactly one helper sends nothing; zero helpers reach the loop, where the empty-list
			// check exits.
			if(keyList.Count==1)
			{
			}
			else
			{
				// A third of the helpers, at least one: 7 helpers give 2 senders.
				int cityNummber = keyList.Count/3;
				if(cityNummber <=0)
				{
					cityNummber =1;
				}
				
				int ListCount = keyList.Count;
				
				for(int i = 0;i<cityNummber;i++)
				{
					int ch = UnityEngine.Random.Range(0, ListCount);
					List<int> liew = keyList;
					
					ListCount--;
					if(liew.Count == 0)
					{
						break;
					}
					
					float dd =Vector3.Distance(bcst[keyList[ch]].gameObject.transform.position,uus.transform.position);
					
					// Each sender gives 30% of its garrison, truncated: 45 soldiers send 13.
					bcst[keyList[ch]].sendSoilder(uus.buildIdx, dd,((int)(bcst[keyList[ch]].soilderNum*0.3f)));
					
					keyList.Remove(liew[ch]);
				}
			}
		}
		catch(Exception e)
		{
			Debug.Log(string.Empty+e);
		}
	}
	
	//攻击减塔
	public bool GongJiTa(BuildControl aibc,int id,int co,int num)
	{
		// getJianTa already demands a margin of at least 10, so only the 10..20 and above-20
		// branches below can fire.
		if(getJianTa(aibc,id,co,num) != null)
		{
			BuildControl bcs = getJianTa(aibc,id,co,num);
			
			float dd = Vector3.Distance(aibc.gameObject.transform.position,bcs.transform.position);
			
			if(num - bcs.soilderNum > 1 && num - bcs.soilderNum <=20 )
			{
				
				aibc.sendSoilder(bcs.buildIdx,dd,num);	
			}
			else if (num-bcs.soilderNum > 20)
			{
				// Margins above 20 send just enough to win: the tower's count plus 10.
				aibc.sendSoilder(bcs.buildIdx,dd,(bcs.soilderNum+10));
			}
		}
		else
		{
			return false;
		}
		
		return true;
	}
	
	//攻击离中立建筑最近的AI建筑
	public BuildControl GetLiZhongLiZuiJiDeAi()
	{
		// Picks the AI building with at least 30 soldiers closest to any neutral building, or to
		// any building in bclist once no neutral ones remain; the 10000 start means pairs farther
		// apart are never chosen and null is returned.
		BuildControl bcs = null;
		float aiZhongLi = 10000;
		ZhongLI = VictoryOrDefeat.inst().GetZhongLiJianZhun();
		Dictionary<int,BuildControl> bcst = VictoryOrDefeat.inst().GetAIJianZhu();
		
		if(ZhongLI.Count == 0)
		{
			foreach(int keyTime in VictoryOrDefeat.inst().bclist.Keys)
			{
				foreach (int key in bcst.Keys)
				{
					if(bcst[key].soilderNum >= 30)
					{	
						float dd = Vector3.Distance(VictoryOrDefeat.inst().bclist[keyTime].gameObject.transform.position,bcst[key].gameObject.transform.position);
						if(dd<aiZhongLi)
						{
							bcs = bcst[key];
							aiZhongLi = dd;
						}
					}
				}
			}
		}
		else
		{
			foreach(int keyTime in ZhongLI.Keys)
			{
				foreach(int key in bcst.Keys)
				{
					if(bcst[key].soilderNum >= 30)
					{	
						float dd = Vector3.Distance(ZhongLI[keyTime].gameObject.transform.position,bcst[key].gameObject.transform.position);
						if(dd<aiZhongLi)
						{
							bcs = bcst[key];
							aiZhongLi = dd;
						}
					}
				}
			}
		}
		return bcs;
	}
	
	//找到最近的
	public BuildControl GetZhongLi(BuildControl bcx,int id,int co,int num)
	{
		
		BuildControl bcs = null;
		
		// Nearest building in the neutral dictionary that is neither the caller nor of its
		// country, within 10000 units; otherwise null.
		float ZhongLi = 10000;
		
		ZhongLI = VictoryOrDefeat.inst().GetZhongLiJianZhun();
		
		foreach(int key in ZhongLI.Keys)
		{
			if(key != id && ZhongLI[key].country != co)
			{	
				float dd = Vector3.Distance(ZhongLI[key].gameObject.transform.position,bcx.gameObject.transform.position);
				if(dd<ZhongLi)
				{
					bcs = ZhongLI[key];
					ZhongLi = dd;
				}
			}
		}
		
		return bcs;
	}

	//激活  如果没有可攻击的目标发起激活
	public void JiHuo()
	{
		int choose = 0;

		//激活建筑
		BuildControl bcs = null;
		int i = 0;
		int Num = 0;
		Dictionary<int,BuildControl> bcst = VictoryOrDefeat.inst().GetAIJianZhu();

		// Sums all AI soldiers into Num and finds the largest garrison (i, bcs); since i starts at
		// 0, bcs stays null when every garrison is 0.
		foreach(int key in bcst.Keys)
		{
			//人数相加
			Num += bcst[key].soilderNum;

			if(bcst[key].soilderNum > i)
			{
				i = bcst[key].soilderNum;
				bcs = bcst[key];
			}
		}

		ZhongLI = VictoryOrDefeat.inst().GetZhongLiJianZhun();

		try
		{
			if(ZhongLI.Count != 0)
			{
				if(GetZhongLi(bcs,bcs.buildIdx,bcs.country,Num)!=null)
				{
					BuildControl bcss = GetZhongLi(bcs,bcs.buildIdx,bcs.country,Num);

					// Target strength as a share of all AI soldiers; with 12 against a total of
					// 60, bili is 0.2 and a building of 40 sends (int)8 + 6 = 14.
					float bili = (float)bcss.soilderNum / (float)Num;

					foreach(int key in bcst.Keys)	
					{
						choose ++;
						// Sends continue while the running count is below Count/3; with 9
						// buildings two send, and with fewer than 6 buildings Count/3 is at most 1
						// so the method returns before any send.
						if(choose <(bcst.Count/3))		
						{

							BuildControl att = GetZhongLi(bcst[key],bcst[key].buildIdx,bcst[key].country,Num);

							float dd = Vector3.Distance(bcst[key].gameObject.transform.position,att.transform.position);


							int shuliang = ((int)(bcst[key].soilderNum * bili)+6);

							bcst[key].sendSoilder(att.buildIdx,dd,shuliang);

						}else
						{
							//退出
							choose = 0;
							return;
						}
					}
				}
			}
			else //中立建筑取完后
			{
				List<int> keyList = new List<int>(); 
				// Ailist is the cached dictionary from an earlier caller, not refetched here.
				foreach(int key in Ailist.Keys)
				{
					keyList.Add(Ailist[key].buildIdx);
				}
				
				if(keyList.Count==1)
				{
					foreach(int key1 in Ailist.Keys)
					{
						
						// Type GONGJI (1) asks getNearBuild for the nearest target, type 0 for the
						// strongest one it can still beat.
						if(getNearBuild(Ailist[key1],Ailist[key1].buildIdx, Ailist[key1].country, Ailist[key1].soilderNum,GONGJI) != null)
						{
							BuildControl oo = getNearBuild(Ailist[key1],Ailist[key1].buildIdx, Ailist[key1].country,Ailist[key1].soilderNum,GONGJI);
							float dd = Vector3.Distance(Ailist[key1].transform.position,oo.transform.position);
							
							if(i-oo.soilderNum > 1 && i-oo.soilderNum <=20 )
							{
								// Uses i, the largest garrison across all AI buildings, as the
								// amount; each send breaks out of the loop.
								Ailist[key1].sendSoilder(oo.buildIdx,dd,i);
								break;// 用break是为了少调用一次 节约性能
							}else if(i-oo.soilderNum>20)
							{
								Ailist[key1].sendSoilder(oo.buildIdx,dd,(oo.soilderNum+10));
								break;
							}
						}else if(getNearBuild(Ailist[key1],Ailist[key1].buildIdx, Ailist[key1].country, Ailist[key1].soilderNum,0) != null)
						{
							BuildControl oos = getNearBuild(Ailist[key1],Ailist[key1].buildIdx, Ailist[key1].country,Ailist[key1].soilderNum,0);
							float ddd = Vector3.Distance(Ailist[key1].transform.position,oos.transform.position);
							if(i-oos.soilderNum > 1 && i-oos.soilderNum <=20 )
							{
								Ailist[key1].sendSoilder(oos.buildIdx,ddd,i);
								break;
							}else if(i-oos.soilderNum>20)
							{
								Ailist[key1].sendSoilder(oos.buildIdx,ddd,(oos.soilderNum+10));
								break;
							}
						}else if(getNearBuild(bcs,bcs.buildIdx,bcs.country,Num,1) != null)
						{
							BuildControl bcss = getNearBuild(bcs,bcs.buildIdx,bcs.country,Num,1);
							
							float bili = (float)bcss.soilderNum / (float)Num;
							
							foreach(int key in bcst.Keys)
							{
								choose ++;
								if(choose <(bcst.Count/3))
								{
									
									BuildControl att = getNearBuild(bcst[key],bcst[key].buildIdx,bcst[key].country,Num,1);
									
									float dd = Vector3.Distance(bcst[key].transform.position,att.transform.position);
									
									
									int shuliang = ((int)(bcst[key].soilderNum * bili)+6);
									
									bcst[key].sendSoilder(att.buildIdx,dd,shuliang);
									
								}else
								{
									//退出
									choose = 0;
									return;
								}
							}
						}
					}
				}else
				{
					

					// A third of the AI buildings, at least one, try to attack.
					int ii = keyList.Count/3;
					if(ii <=0)
					{
						ii =1;
					}
					
					int ListCount = keyList.Count;
					
					for(int i1 = 0;i1<ii;i1++)
					{
						int ch = UnityEngine.Random.Range(0, ListCount);
						List<int> liew = keyList;

						//根据距离判断
						if(getNearBuild(Ailist[keyList[ch]],Ailist[keyList[ch]].buildIdx, Ailist[keyList[ch]].country, Ailist[keyList[ch]].soilderNum,GONGJI) != null)
						{
							BuildControl oo = getNearBuild(Ailist[keyList[ch]],Ailist[keyList[ch]].buildIdx, Ailist[keyList[ch]].country,Ailist[keyList[ch]].soilderNum,GONGJI);
							float dd = Vector3.Distance(Ailist[keyList[ch]].transform.position,oo.transform.position);
							if(Ailist[keyList[ch]].soilderNum-oo.soilderNum > 1 && Ailist[keyList[ch]].soilderNum-oo.soilderNum <=20 )
							{
								Ailist[keyList[ch]].sendSoilder(oo.buildIdx,dd,Ailist[keyList[ch]].soilderNum);
								break;
							}else if(Ailist[keyList[ch]].soilderNum-oo.soilderNum>20)
							{
								Ailist[keyList[ch]].sendSoilder(oo.buildIdx,dd,(oo.soilderNum+10));
								break;
							}
						}else if(getNearBuild(Ailist[keyList[ch]],Ailist[keyList[ch]].buildIdx, Ailist[keyList[ch]].country, Ailist[keyList[ch]].soilderNum,0) != null)
						{
							BuildControl oos = getNearBuild(Ailist[keyList[ch]],Ailist[keyList[ch]].buildIdx, Ailist[keyList[ch]].country,Ailist[keyList[ch]].soilderNum,0);
							float ddd = Vector3.Distance(Ailist[keyList[ch]].transform.position,oos.transform.position);
							// This branch compares and sends using i, the largest garrison, rather
							// than the picked building's own count, and does not break.
							if(i-oos.soilderNum > 1 && i-oos.soilderNum <=20)
							{
								Ailist[keyList[ch]].sendSoilder(oos.buildIdx,ddd,i);
							}else if(i-oos.soilderNum>20)
							{
								Ailist[keyList[ch]].sendSoilder(oos.buildIdx,ddd,(oos.soilderNum+10));
							}
						}else if(getNearBuild(bcs,bcs.buildIdx,bcs.country,Num,1) != null)
						{
							BuildControl bcss = getNearBuild(bcs,bcs.buildIdx,bcs.country,Num,1);
							
							float bili = (float)bcss.soilderNum / (float)Num;
							
							foreach(int key in bcst.Keys)
							{
								choose ++;
								if(choose <(bcst.Count/3))
								{
									
									BuildControl att = getNearBuild(bcst[key],bcst[key].buildIdx,bcst[key].country,Num,1);
									
									float dd = Vector3.Distance(bcst[key].transform.position,att.transform.position);
									
									
									int shuliang = ((int)(bcst[key].soilderNum * bili)+6);
									
									bcst[key].sendSoilder(att.buildIdx,dd,shuliang);
									
								}else
								{
									//退出
									choose = 0;
									return;
								}
							}
						}
						
						// Removes the used key and shrinks the range so later draws exclude it.
						keyList.Remove(liew[ch]);
						
						ListCount--;
						

					}
				}
			}
		}	
		catch(Exception e)
		{
			Debug.Log(string.Empty+e);
		}
	}

	//激活获取最近的建筑
	public BuildControl getNearBuild(BuildControl bcx,int id,int co,int num,int type)
	{
		BuildControl bcs = null;
		float InZhongLi = 10000;
		int quenshao = 0;

		foreach(int key in VictoryOrDefeat.inst().bclist.Keys)
		{
			// Candidates are buildings other than the caller, of another country, that the caller
			// outnumbers by more than 10.
			if(key != id && VictoryOrDefeat.inst().bclist[key].country != co && num - VictoryOrDefeat.inst().bclist[key].soilderNum>10  )
			{
				//攻击
				if(type ==0)
				{	

					// Type 0 keeps the candidate with the largest garrison; ties keep the first,
					// and garrisons of 0 are never chosen.
					if(quenshao < VictoryOrDefeat.inst().bclist[key].soilderNum)
					{
						quenshao = VictoryOrDefeat.inst().bclist[key].soilderNum;
						bcs = VictoryOrDefeat.inst().bclist[key];
					}
				}else
				{
					//判断两点距离
					float dd = Vector3.Distance(VictoryOrDefeat.inst().bclist[key].gameObject.transform.position,bcx.transform.position);
					if(dd<InZhongLi)
					{	
						bcs = VictoryOrDefeat.inst().bclist[key];
						InZhongLi = dd;
						
					}
				}


			}
		}

		return bcs;
	}
	
	//攻击减塔获取建筑
	public BuildControl getJianTa(BuildControl bcx,int id,int co,int num)
	{
		JianTa = VictoryOrDefeat.inst().GetJianTa();
		
		BuildControl bcx11 = null;
		
		// Keeps the last qualifying tower in dictionary order, not the nearest; the margin here is
		// at least 10 rather than above 10.
		foreach(int key in JianTa.Keys)
		{
			if(key != id && JianTa[key].country != co && num - JianTa[key].soilderNum >= 10  )
			{
				bcx11 = JianTa[key];
			}
			
		}
		
		return bcx11;
	}
	
	//升级减塔
	public void jiantashengji()
	{
		int num = 0;
		Ailist = VictoryOrDefeat.inst().GetAIJianZhu ();

		List<int> keyList = new List<int>(); 

		// num totals soldiers in buildings without the halo flag; those buildings form the donor
		// list.
		foreach(int key in Ailist.Keys)
		{
			if(!Ailist[key].IsAttackHalo)
			{
				keyList.Add(Ailist[key].buildIdx);
				num += Ailist[key].soilderNum;
			}
		}
		
		foreach(int key in Ailist.Keys)
		{
			// Only halo buildings whose jianTashengji() reports a positive requirement draw
			// soldiers.
			if(Ailist[key].IsAttackHalo && Ailist[key].jianTashengji()>0)
			{
				foreach(int key1 in Ailist.Keys)
				{
					if(!Ailist[key1].IsAttackHalo)
					{
						//计算两点之间距离
						float dd = Vector3.Distance(Ailist[key].transform.position,Ailist[key1].transform.position);
						
						//判断兵数
						if(num - Ailist[key].jianTashengji() >20)
						{
							Ailist[key].isjiantajihe();
							
							Ailist[key1].sendSoilder(Ailist[key].buildIdx,dd,((int)(Ailist[key1].soilderNum * 0.2f)));
						}else
						{
							int cityNummber = keyList.Count/3;
							if(cityNummber <=0)
							{
								cityNummber =1;	
							}
							
							int ListCount = keyList.Count;
							
							// Otherwise a third of the donors, at least one, send 40% each;
							// keyList is shared across iterations, so once emptied the Count check
							// stops further sends.
							for(int i = 0;i<cityNummber;i++)
							{
								int ch = UnityEngine.Random.Range(0, ListCount);
								List<int> liew = keyList;
								
								ListCount--;
								
								if(liew.Count == 0)
								{
									break;
								}
								
								Ailist[keyList[ch]].sendSoilder(Ailist[key].buildIdx,Vector3.Distance(Ailist[key].transform.position,Ailist[keyList[ch]].transform.position),((int)(Ailist[keyList[ch]].soilderNum * 0.4f)));
								
								keyList.Remove(liew[ch]);
							}
						}
					}
				}
			}
		}
	}
	
	public void BeiDong(BuildControl from, BuildControl to)
	{
		// Events against buildings of country 0 or 4 are ignored.
		if(to.country ==0 || to.country ==4)
		{
			return;
		}
		
		if(isBeiDong)
		{
			if(from.soilderNum > to.soilderNum)
			{
				randomNum =UnityEngine.Random.Range(0, 101);
				// Bands on a 0..100 roll: with ZiJiu 20, Huhuan 30 and TaoPao 20, 0..20 rescues,
				// 21..50 calls, and 51..70 retreats, since 31..50 were already taken by the call
				// branch.
				if(randomNum <= AILogic.ZiJiu)
				{
					aiZiJiu(from,to,(from.soilderNum-to.soilderNum));
				}
				else if (randomNum > AILogic.ZiJiu &&randomNum <= AILogic.Huhuan+AILogic.ZiJiu)
				{
					float dd = Vector3.Distance(from.transform.position,to.transform.position);
					// The attacked building sends 0 soldiers toward the attacker.
					to.sendSoilder(from.buildIdx,dd,0);
				}
				else if (randomNum > AILogic.Huhuan && randomNum <= AILogic.TaoPao+AILogic.Huhuan +AILogic.ZiJiu)
				{
					if(TaoPao(to) != null)
					{
						float ff = Vector3.Distance(TaoPao(to).transform.position,to.transform.position);
						// TaoPao is evaluated three times here; each call rescans Ailist.
						to.sendSoilder(TaoPao(to).buildIdx,ff,0);
					}
				}
			}
			// The cooldown starts whenever the gate was open, even if no branch acted.
			StartCoroutine(isbeidong(AILogic.beidongLogic));
		}
	}
	
	IEnumerator isbeidong(float sec)
	{
		isBeiDong = false;
		yield return new WaitForSeconds(sec);
		isBeiDong =true;
	}
	
	public void aiZiJiu(BuildControl from,BuildControl to,int num)
	{
		float num1 = 0;
		
		Ailist = VictoryOrDefeat.inst().GetAIJianZhu ();
		
		List <int> keyList = new List<int>();
		
		foreach(int key in Ailist.Keys)
		{
			// Helpers exclude the attacked building and country 4, and need at least 30 soldiers.
			if(Ailist[key].buildIdx != to.buildIdx && Ailist[key].country!=4)
			{
				if(Ailist[key].soilderNum >= 30){
					keyList.Add(Ailist[key].buildIdx);
				}
				
				num1+= Ailist[key].soilderNum;
			}
		}
		
		int ListCount = keyList.Count;
		
		// A third of the helpers, raised to one when any exist; each sends 30% of its garrison to
		// the attacked building.
		int soilderNum = keyList.Count/3;
		
		if(keyList.Count <=0)
		{
			soilderNum = 0;
		}else
		{
			if(soilderNum <=0)
			{
				soilderNum =1;
			}
			
			ListCount = keyList.Count;
			
			for(int i = 0;i<soilderNum;i++)
			{
				int ch = UnityEngine.Random.Range(0, ListCount);
				List<int> liew = keyList;
				
				ListCount--;
				float dd =Vector3.Distance(Ailist[keyList[ch]].gameObject.transform.position,to.transform.position);
				Ailist[keyList[ch]].sendSoilder(to.buildIdx, dd,((int)(Ailist[keyList[ch]].soilderNum*0.3f)));
				keyList.Remove(liew[ch]);
			}
		}
	}
	
	//逃跑
	public BuildControl TaoPao(BuildControl to)
	{
		
		// Nearest AI building to `to`, excluding itself and country 4, within 10000 units.
		BuildControl  bcs = null;
		
		float ditufanwei = 10000;

		Ailist = VictoryOrDefeat.inst().GetAIJianZhu();
		
		foreach(int key in Ailist.Keys)
		{
			if(Ailist[key].buildIdx  != to.buildIdx  && Ailist[key].country !=4 )
			{
				float dd = Vector3.Distance(Ailist[key].transform.position,to.transform.position);
				
				if(dd < ditufanwei )
				{
					bcs = Ailist[key];
					ditufanwei = dd;
				}
			}
		}
		
		return bcs;
	}
	
	//技能
	public void JiNeng()
	{
		//技能CD=技能CD-CD影响值-1 Buff时间=技能持续时间+ 技能影响值 Buff加成 = 加成+（加成影响的值-1）/10 
		
		float JinengCD = float.Parse(myLoadSkill.inst().Getlist(skillname)[2])-QiangDuClass.inst().GetInfoInt(0,"CD")-1;
		AISkillTimeOne.skillTime = float.Parse(myLoadSkill.inst().Getlist(skillname)[3])+QiangDuClass.inst().GetInfoInt(0,"BUFF")-1;
		AISkillTimeOne.skillBuff = float.Parse(myLoadSkill.inst().Getlist(skillname)[1])+(QiangDuClass.inst().GetInfoInt(0,"SS")-1)/10;

		if(isSkillone)
		{
			Ailist = VictoryOrDefeat.inst ().GetAIJianZhu ();
			foreach(int key in Ailist.Keys)
			{
				// Every AI building without the halo flag and not of country 4 gets the skill
				// effect.
				if(!Ailist[key].IsAttackHalo && Ailist[key].country != 4)
				{
					Ailist[key].AiIsSkillOne();
				}
			}
			StartCoroutine(isSkillones(JinengCD));
		}
	}
	
	IEnumerator isSkillones(float sec)
	{
		// AISkillTimeOne.isok stays true for the whole cooldown and goes false when isSkillone is
		// restored.
		AISkillTimeOne.isok = true;
		isSkillone = false;
		yield return new WaitForSeconds(sec);
		isSkillone = true;
		AISkillTimeOne.isok = false;
	}
}
