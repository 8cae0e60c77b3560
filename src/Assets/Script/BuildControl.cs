/*
 * Runs one map building. It grows its soldier count up to a cap, sends soldiers to other buildings
 * in waves, upgrades its level through timed coroutines, and changes owner when enemy soldiers
 * wear down its strength. Start sets up the sprite, collider and tag and registers the building,
 * and BuildRulesInfo derives the cap, growth rate, upgrade cost and per-soldier attack and hp from
 * level and owner. BuildRulesInfo runs again after level-ups and, through isNeedUpdateInfo, on the
 * FixedUpdate after a capture. sendSoilder only queues targets; FixedUpdate then calls FenBing
 * once per sendSoilderInterTime until the order is used up. Count changes are pushed to
 * ShiBingShuLiang, the power strip and the bubble.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuildControl : MonoBehaviour
{
		public ArrayList SoldierList = new ArrayList();
		public int buildIdx;
		public int soilderNum;
		public int country; //0代表玩家 1代表电脑
		public int soilderAddSpeed = 1;
		public int maxSoilderNum = 10;
		public int buildType; //0塔 1箭塔
		public int buildLvl;
		public bool IsAttackHalo = false;
		public int lastAddSoilderTime = 0;
		
		private SpriteRenderer spriteRenderer;
		private ResMgr resMgr;
		private bool isChuBing = false;
		
		private int toBuildIdx = -1;
		private float lastSendTime = 0;
		private float distance = 0;
		private bool isNeedUpdateInfo;
		
		public float sendSoilderInterTime = 0.8f;
		private int nowSoilderNum;
		/// <summary>
		/// Number of full eight-soldier waves left in the current send order; for 19 soldiers it is
		/// 2, with Remainder 3.
		/// </summary>
		private int Queue;
		private int Remainder;
		/// <summary>
		/// Send targets as "buildIdx,distance" strings, which FenBing parses back; a repeated
		/// target is stored once.
		/// </summary>
		private List<string> buidList = new List<string> ();
		private float times;
		private float soiderTime = 1;
		private int UpgradeCost;
		
		private bool LvUp = true;
		private GameObject Effects;
		private float leveUpTime;
		private PowerStripManger Powerstrip;
		
		public bool SkillOne = false;
		public bool SkillTwo = false;
		private AttackHalo attackHalo;
		private DadunShuZi dadun;
		private int DaDunNum = 0;

		private int MyNum;
		private PaoPaoControl paopaoControl;
		private float Zhandouli;
		private float Numx;
		private float jishu;
		private float atkx;
		public float hpx;
		private bool IsCoJT = false;
		
		/// <summary>
		/// Bumped on each capture; a pending Lvtime coroutine compares against it and drops its
		/// level-up if the building changed hands meanwhile.
		/// </summary>
		public int ZhanLingCiShu; //判断升级效果
		public GameObject siwanTX;
		/// <summary>
		/// Set on capture and cleared by BuildRulesInfo; while set, _sendSoilderImp sends nobody.
		/// </summary>
		private bool BeiZhanling = false;
		private BoxCollider boxcollider;
		// Use this for initialization
		void Awake ()
		{
				// The bubble is created here so paopaoControl exists before any FixedUpdate; it is
				// filled from the inspector values, because BuildRulesInfo has not run yet.
				ShengChengPaoPao ();
				ShiBingShu ();
				
		}

		public GameObject upBit;
		public int jiluqi = 0;

		public AudioSource music ;
		void Start ()
		{
		music = transform.FindChild("chubing").GetComponent<AudioSource>();
				Effects = (GameObject)GameObject.Instantiate (Resources.Load ("Prefabs/LvEf"));
				Effects.transform.position = this.transform.position;
				Effects.SetActive (false);
				boxcollider = GetComponent<BoxCollider> ();
		
				spriteRenderer = this.gameObject.GetComponent<SpriteRenderer> ();
				resMgr = GameObject.Find ("GameMgr").GetComponent<ResMgr> ();
		
				spriteRenderer.sprite = resMgr.getBuildSprite (country, buildType, buildLvl);
				boxcollider.size = spriteRenderer.bounds.size;
				this.gameObject.tag = resMgr.getBuildTag (country); 
				Powerstrip = GameObject.Find ("UI Root/Camera/Panel/PowerStrip").GetComponent<PowerStripManger> ();
				// Building type 1 always gets an attack halo; the halo prefab is parented to this
				// building, so it moves with it.
				if (buildType == 1) {
						IsAttackHalo = true;
				}
		
				if (IsAttackHalo) {
						GameObject com = GameObject.Instantiate (Resources.Load ("Prefabs/JianTa"), this.transform.position, Quaternion.identity) as GameObject;
						attackHalo = com.GetComponent<AttackHalo> ();
						com.transform.parent = this.transform;
				}
		
				if (!BuildMgr.inst ().insertBuild (buildIdx, country, this.gameObject, IsAttackHalo)) {
				}
		
				VictoryOrDefeat.inst ().SetAddCountry (country, 1);
				BuildRulesInfo ();
				
				// Starting MyNum equal to soilderNum stops FixedUpdate from refreshing the bubble
				// until the count changes.
				MyNum = soilderNum;
				Powerstrip.ShoeSoiderStrip ();
				
				VictoryOrDefeat.inst ().SetAddCountrySP (buildIdx, this.gameObject.GetComponent<BuildControl> ());
				jiluqi = 0;
		}
		
		public bool Isdie = false;
		// Update is called once per frame
		void FixedUpdate ()
		{
				//生成士兵
				if (GameTime.Pause)
						return;
				// Only regular buildings not owned by country 4 grow soldiers; the other branch
				// covers halo towers and country 4, where a queued tower upgrade (IsCoJT) is
				// retried each step until LevelUp succeeds.
				if (!IsAttackHalo && country!= 4) {
						if (MyNum != soilderNum) {
								MyNum = soilderNum;
								paopaoControl.SetData ((float)soilderNum / (float)(maxSoilderNum),soilderNum.ToString());
						}
			
						if (!Isdie && soilderNum < maxSoilderNum) {
								times += Time.deltaTime;
								if (times >= soiderTime) {
										times = 0;
										// Growth is clamped to the cap: with 9 of 10 and speed 3,
										// only 1 is added, and the same 1 goes to the global
										// tally.
										if (soilderNum + soilderAddSpeed >= maxSoilderNum) {
												int num = maxSoilderNum - soilderNum;
												soilderNum += num;
												ShiBingShuLiang.inst ().SetAddSBNum (country, num);
												Powerstrip.ShoeSoiderStrip ();
										} else {
												soilderNum += soilderAddSpeed;
												ShiBingShuLiang.inst ().SetAddSBNum (country, soilderAddSpeed);
												Powerstrip.ShoeSoiderStrip ();
										}
								}
						}
				} else {
						if (IsCoJT) {
								LevelUp (1);
						}
						if (MyNum != soilderNum) {
								MyNum = soilderNum;
								paopaoControl.SetData ((float)soilderNum / (float)maxSoilderNum,soilderNum.ToString());
						}
				}
		
		
		
		
		
				if (isNeedUpdateInfo) {
						spriteRenderer.sprite = resMgr.getBuildSprite (country, buildType, buildLvl);
						boxcollider.size = spriteRenderer.bounds.size;
						BuildRulesInfo ();
				
						isNeedUpdateInfo = false;
				}

				
				if(isChuBing)
				{
					// Uses real time since startup, so the interval between waves ignores
					// Time.timeScale.
					if ((Time.realtimeSinceStartup - lastSendTime) < sendSoilderInterTime) {
							return;
					}
			
					lastSendTime = Time.realtimeSinceStartup;
					// When the order is used up, sending stops and the queued targets are dropped.
					if (nowSoilderNum > 0) {
						FenBing ();
					} else {
							isChuBing = false;
							buidList.Clear ();
					}
				}else{
			
						// Targets that arrive while no order is active are discarded every step.
						if (buidList.Count != 0) {
								buidList.Clear ();	
						}	
				}
		
		
				// The upgrade marker shows only for country 0, below level 3, when no upgrade is
				// running and the soldiers cover the cost.
				if (soilderNum >= UpgradeCost && LvUp && buildLvl < 3 && country == 0) {
						if (!upBit.activeSelf) {
								upBit.SetActive (true);
						}
				} else {
						if (upBit.activeSelf) {
								upBit.SetActive (false);
						}
				}
		
		}

		//士兵派遣
		public void sendSoilder (int toBuildIdx, float distance, int num)
		{
				// Invariant culture keeps the decimal separator as a dot, so the comma split and
				// parse in FenBing read the same number back.
				string sBuild = toBuildIdx.ToString () + "," + distance.ToString (System.Globalization.CultureInfo.InvariantCulture);
				if (!buidList.Contains (sBuild)) {
						buidList.Add (sBuild);
				}
					
				// A num of 0 means send everything the building holds right now.
				if (num != 0) {
						nowSoilderNum = num;
						Queue = nowSoilderNum / 8;
						Remainder = nowSoilderNum % 8;
				} else {
						nowSoilderNum = soilderNum;
						Queue = nowSoilderNum / 8;
						Remainder = nowSoilderNum % 8;
				}
				isChuBing = true;
		}
		//士兵派遣实现
		void _sendSoilderImp (float delayTime, int toBuildIdx, int soilderSendNum, float distance)
		{
			// Called once per target per wave; soldier i gets path index i from PathMgr, so a wave
			// of 8 uses paths 0 to 7.
			if(country == 4)
			{
				return;
			}
            if (BeiZhanling)
            {
                return;
            }

			for (int i = 0; i < soilderSendNum; i++) {
						LinePath lp = PathMgr.inst ().getLinePath (this.buildIdx, toBuildIdx, i);
						//生成士兵
                        SoldiersGlobalTools.CreateSoldiers(this.gameObject.transform, toBuildIdx, country, this.buildType, this.buildLvl, distance, lp, this);
				}
		}
		/// <summary>
		/// Arriving soldiers of the same owner, or any soldier at a neutral building (country -1),
		/// join the garrison and may set its owner. An enemy soldier first costs one shield point
		/// if Skill two is active. Otherwise it is fought against the garrison's total strength,
		/// which can capture the building.
		/// </summary>
		public void onSoilderEnterBuild (SoilderControl sc)
		{
				if (country == -1 || country == sc.country) {
						country = sc.country;
						soilderNum ++;
				} else {
						if (!siwanTX.activeSelf) {
								StartCoroutine (SiW ());
						}
					
						if (DaDunNum > 0) {
								DaDunNum--;
								dadun.SetNum (DaDunNum);
								ShiBingShuLiang.inst ().SetAddSBNum (sc.country, -1);
								if (DaDunNum <= 0) {
										dadun.gameObject.SetActive (false);
										SkillTwo = false;
								}
						} else {
				
								// An empty garrison falls at once, and the whole garrison is
								// removed from the old owner's tally.
								if (soilderNum <= 0) {
										if(country == 0)
										{
										// Counts captures of buildings the player (country 0) held
										// before this hit.
										GameFinish.CaptureNum ++;
										}
										Isdie = true;
								
										ShiBingShuLiang.inst ().SetAddSBNum (country, -soilderNum);
										if (VictoryOrDefeat.inst ().SetAddCountry (country, -1) && VictoryOrDefeat.inst ().SetAddCountry (sc.country, 1)) {
												GameManger.inst ().RecorBuildNum (country, 1);
										} else {
												VictoryOrDefeat.inst ().SetAddCountry (country, -1);
												VictoryOrDefeat.inst ().SetAddCountry (sc.country, 1);
												GameManger.inst ().RecorBuildNum (country, 1);
										}
										if(music.isPlaying)
										{
										}else{
											music.Play();
										}
										// jiluqi keeps the previous owner before the owner
										// switches to the attacker.
										jiluqi = country;
										country = sc.country;
										this.gameObject.tag = sc.gameObject.tag;
										ZhanLingCiShu++;
										BeiZhanling = true;
								
										// Cancels any send order in progress and hides the upgrade
										// effect; the lost level and new sprite are applied on the
										// next FixedUpdate through isNeedUpdateInfo.
										this.Queue = 0;
										this.Remainder = 0;
										SetBunidLisrClera ();
										buidList.Clear ();
										if (Effects.activeSelf) {
												Effects.SetActive (false);
										}
										if(buildLvl > 0)
										{
										buildLvl--;
										}
										isNeedUpdateInfo = true;
										Powerstrip.ShoeSoiderStrip ();
										
								} else {
										// Strength is count times (atkx + hpx), minus the
										// attacker's mATK + mHP. For example, 10 soldiers at 1 + 1
										// give 20; an attacker with 3 + 2 leaves 15, so 7 soldiers
										// survive (7.5 truncated) and 3 are subtracted from the
										// tally.
										Numx = soilderNum;
										Zhandouli = Numx * (atkx + hpx);
										Zhandouli -= sc.mATK + sc.mHP; //减去伤害输出 得出剩余值
										if (Zhandouli <= 0) {
												if(country == 0)
												{
												GameFinish.CaptureNum ++;
												}
												Isdie = true;
												ShiBingShuLiang.inst ().SetAddSBNum (country, -soilderNum);
												ShiBingShuLiang.inst ().SetAddSBNum (sc.country, -1);
						
												soilderNum = 0;
												jishu = Numx;
												if (VictoryOrDefeat.inst ().SetAddCountry (country, -1) && VictoryOrDefeat.inst ().SetAddCountry (sc.country, 1)) {
														GameManger.inst ().RecorBuildNum (country, 1);
												} else {
														VictoryOrDefeat.inst ().SetAddCountry (country, -1);
														VictoryOrDefeat.inst ().SetAddCountry (sc.country, 1);
														GameManger.inst ().RecorBuildNum (country, 1);
												}
												jiluqi = country;
												country = sc.country;
												this.gameObject.tag = sc.gameObject.tag;
												ZhanLingCiShu++;
												BeiZhanling = true;
												this.Queue = 0;
												this.Remainder = 0;
												if(music.isPlaying)
												{
												}else{
													music.Play();
												}
												SetBunidLisrClera ();
												buidList.Clear ();
												if (Effects.activeSelf) {
														Effects.SetActive (false);
												}
												if(buildLvl > 0)
												{
												buildLvl--;
												}
												isNeedUpdateInfo = true;
												Powerstrip.ShoeSoiderStrip ();
										} else {
												soilderNum = (int)(Zhandouli / (atkx + hpx));
												jishu = (int)Numx - soilderNum;
												ShiBingShuLiang.inst ().SetAddSBNum (country, -(int)jishu);
												ShiBingShuLiang.inst ().SetAddSBNum (sc.country, -1);
												Powerstrip.ShoeSoiderStrip ();
										}
								}
						}
				}
		}

		/// <summary>
		/// While full waves remain, each call sends 8 soldiers to every queued target and lowers
		/// Queue once per target, skipping a target when fewer than 8 soldiers are home. After
		/// that, a single call sends Remainder to each target and ends the order, even if
		/// nowSoilderNum is not yet zero.
		/// </summary>
		public void FenBing ()
		{
				if (Queue > 0) {
						foreach (string v in buidList) {
								string[] td = v.Split (",".ToCharArray ());
								toBuildIdx = int.Parse (td [0]);
								distance = float.Parse (td [1], System.Globalization.CultureInfo.InvariantCulture);
								Queue --;
								if (soilderNum  - 8>= 0) {
										_sendSoilderImp (0.0f, toBuildIdx, 8, distance);
										nowSoilderNum -= 8;
										soilderNum -= 8;
								}
						}		
				} else {
						foreach (string v in buidList) {
								string[] td = v.Split (",".ToCharArray ());
								toBuildIdx = int.Parse (td [0]);
								distance = float.Parse (td [1], System.Globalization.CultureInfo.InvariantCulture);
								if (Remainder > 0 && soilderNum - Remainder >= 0) {
										_sendSoilderImp (0.0f, toBuildIdx, Remainder, distance);
										nowSoilderNum -= Remainder;
										soilderNum -= Remainder;
								}	
								SetBunidLisrClera ();
						}
				}	
		}
		//清空 ML
		public void SetBunidLisrClera ()
		{
				isChuBing = false;	
		}

		
		/// <summary>
		/// Shortens the wave interval by the skill's SkillEffect fraction for sec seconds and then
		/// restores the saved value; 0.8 with effect 0.25 becomes 0.6.
		/// </summary>
		private IEnumerator HuoLiSkill (float sec, string name)
		{
				float num = sendSoilderInterTime;
				sendSoilderInterTime = sendSoilderInterTime - sendSoilderInterTime * LoadSkillData.inst().GetSkillInfo (name).SkillEffect;
				yield return new WaitForSeconds (sec);
				sendSoilderInterTime = num;		
		}
		
		/// <summary>
		/// Raises buildLvl by the skill's effect, truncated to int.
		/// </summary>
		private IEnumerator YueJianSkill (float sec, string name)
		{
				buildLvl += (int)LoadSkillData.inst().GetSkillInfo (name).SkillEffect;
				yield return new WaitForSeconds (sec);
				
		}
		
		private IEnumerator TieBi (float sec, string name)
		{
				yield return new WaitForSeconds (sec);

		}
		
		/// <summary>
		/// Turns off the collider for sec seconds.
		/// </summary>
		private IEnumerator DuJia (float sec, string name)
		{
				this.gameObject.collider.enabled = false;
				yield return new WaitForSeconds (sec);
				this.gameObject.collider.enabled = true;
				
		}
		
		/// <summary>
		/// Lengthens the wave interval by the SkillEffect fraction for sec seconds, then restores
		/// it; 0.8 with 0.5 becomes 1.2.
		/// </summary>
		private IEnumerator LiuYan (float sec, string name)
		{
				float num = sendSoilderInterTime;
				sendSoilderInterTime = sendSoilderInterTime + sendSoilderInterTime * LoadSkillData.inst().GetSkillInfo (name).SkillEffect;
				yield return new WaitForSeconds (sec);
				sendSoilderInterTime = num;
		}
		
		/// <summary>
		/// Lowers buildLvl by the skill's effect, truncated to int.
		/// </summary>
		private IEnumerator HuoLuan (float sec, string name)
		{
				buildLvl -= (int)LoadSkillData.inst().GetSkillInfo (name).SkillEffect;
				yield return new WaitForSeconds (sec);
		}

		//建筑游戏规则
		public void BuildRulesInfo ()
		{
				
				// Clears the dead and captured flags and recomputes stats for the current level
				// and owner. At level 3, UpgradeCost and leveUpTime keep their old values because
				// no next-level row is read.
				Isdie = false;
				if (IsAttackHalo) {
						attackHalo.SetAttLvUp (buildLvl);
						if ((buildLvl + 1) <= 3) {
						// Halo towers read the next level's cost from index 4 and its build time
						// from index 5 of the JianTaList row.
						UpgradeCost = (int)JianTaList.inst ().GetJianTaList (buildLvl + 1) [4];
						leveUpTime = JianTaList.inst ().GetJianTaList (buildLvl + 1) [5];
						}
						attackHalo.country = country;
				} else {
						if (country == 0) {
								// The player's buildings add bonuses from GameInfo, while other
								// owners add QiangDuClass values for their country.
								maxSoilderNum = BuildDataManger.inst ().GetJianZhuData (buildLvl).FL + (int)GameInfo.m_PlayerInfo.m_JianZhuInfo ["FULL"];
								soilderAddSpeed = BuildDataManger.inst ().GetJianZhuData (buildLvl).SZ + (int)GameInfo.m_PlayerInfo.m_JianZhuInfo ["LIFE"];
								if ((buildLvl + 1) <= 3) {
										leveUpTime = BuildDataManger.inst ().GetJianZhuData (buildLvl + 1).CD - (int)GameInfo.m_PlayerInfo.m_JianZhuInfo ["CD"];
										UpgradeCost = BuildDataManger.inst ().GetJianZhuData (buildLvl + 1).XH;
								}
						} else {
								maxSoilderNum = BuildDataManger.inst ().GetJianZhuData (buildLvl).FL + (int)QiangDuClass.inst ().GetInfoInt (country, "FULL");
								soilderAddSpeed = BuildDataManger.inst ().GetJianZhuData (buildLvl).SZ + (int)QiangDuClass.inst ().GetInfoInt (country, "LIFE");
								if ((buildLvl + 1) <= 3) {
										leveUpTime = BuildDataManger.inst ().GetJianZhuData (buildLvl + 1).CD - QiangDuClass.inst ().GetInfoInt (country, "CD");
										UpgradeCost = BuildDataManger.inst ().GetJianZhuData (buildLvl + 1).XH;
								}
						}
						soiderTime = BuildDataManger.inst ().GetJianZhuData (buildLvl).SZCD;
				}
				InitSbInfo (country);
				LvUp = true;
				BeiZhanling = false;
				if (soilderNum >= UpgradeCost && LvUp && buildLvl < 3 && country == 0) {
						if (!upBit.activeSelf) {
								upBit.SetActive (true);
						}
				} else {
						if (upBit.activeSelf) {
								upBit.SetActive (false);
						}
				}
				// Pushes the current count to SoiderNum for this owner after every recompute.
				SoiderNum.inst ().SetSoiderNum (country, soilderNum);
		}
		public void isjiantajihe ()
		{
				// Queues a tower upgrade that FixedUpdate retries through LevelUp(1).
				IsCoJT = true;
		}
		/// <summary>
		/// Returns the soldiers still missing for a halo tower upgrade, or 0 when the upgrade
		/// started or does not apply; with a cost of 20 and 12 soldiers it returns 8.
		/// </summary>
		public int jianTashengji ()
		{
		if (IsAttackHalo && buildLvl < 3 && LvUp) {
						List<float> num = JianTaList.inst ().GetJianTaList (buildLvl + 1);
						UpgradeCost = (int)num [4];
						if (buildLvl < 3 && soilderNum >= UpgradeCost) {
								soilderNum -= UpgradeCost;
								ShiBingShuLiang.inst ().SetAddSBNum (country, -UpgradeCost);
								SetLvUp (num [5]);
								return 0;
						}
						return UpgradeCost - soilderNum;
				}
				return 0;
		
		}
		
		public bool AiLevelUp ()
		{
				// Requires the cost plus a 15% margin, truncated; a cost of 30 needs 34 soldiers.
				if (soilderNum < UpgradeCost + (int)(UpgradeCost * 0.15f)) {
						return false;
				}
				return true;
		}
		
		public void LevelUp (int type)
		{
		
		
				// Type 1 applies the same 15% margin as AiLevelUp, so a building is not left empty
				// after upgrading.
				if (type == 1 && soilderNum < UpgradeCost + (int)(UpgradeCost * 0.15f)) {
						return;
				}
		
				// The soldiers are paid now, but the level only rises when Lvtime finishes; LvUp
				// blocks a second upgrade meanwhile.
				if (LvUp) {
						if (IsAttackHalo) {
								if (buildLvl < 3) {
										List<float> num = JianTaList.inst ().GetJianTaList (buildLvl + 1);
										if (soilderNum >= num [4]) {
												UpgradeCost = (int)num [4];
												soilderNum -= UpgradeCost;
												ShiBingShuLiang.inst ().SetAddSBNum (country, -UpgradeCost);
												Powerstrip.ShoeSoiderStrip ();
												SetLvUp (num [5]);
												IsCoJT = false;
										}
								}		
						} else {
								if (buildLvl < 3 && soilderNum >= UpgradeCost) {
										soilderNum -= UpgradeCost;
										ShiBingShuLiang.inst ().SetAddSBNum (country, -UpgradeCost);
										Powerstrip.ShoeSoiderStrip ();
										StartCoroutine (Lvtime (leveUpTime,ZhanLingCiShu));
								}
						}
				}
		
		}
		//从 约见转过来的 通用方法  
		public void SetLvUp (float num)
		{
		StartCoroutine (Lvtime (num,ZhanLingCiShu));	
		}
		/// <summary>
		/// Runs the upgrade timer; id is the capture count at the start, so a capture during the
		/// wait skips the level rise and the effect stays hidden by the capture code.
		/// </summary>
		private IEnumerator Lvtime (float sec,int id)
		{
				LvUp = false;
				Effects.SetActive (true);
				yield return new WaitForSeconds (sec);
				if(id == ZhanLingCiShu)
				{
				buildLvl++;
				BuildRulesInfo ();
				LvUp = true;
				spriteRenderer.sprite = resMgr.getBuildSprite (country, buildType, buildLvl);
				Effects.SetActive (false);		
				}
				
		}
		//技能1开始
		public void IsSkillOne ()
		{
				
				// Halving soiderTime doubles growth for SkillTimeOne.skillTime seconds;
				// SetSkillBool then reloads the value for whatever level the building has at that
				// moment.
				SkillOne = true;
				soiderTime = soiderTime / 2;
				
				sendSoilderInterTime = 0.8f;
				
				StartCoroutine (SetSkillBool (SkillTimeOne.skillTime));
		}
		//电脑专用		
		public void AiIsSkillOne ()
		{
				// Same as IsSkillOne, but its duration comes from AISkillTimeOne.
				SkillOne = true;
				soiderTime = soiderTime / 2;
				
				sendSoilderInterTime = 0.8f;
				
				StartCoroutine (SetSkillBool (AISkillTimeOne.skillTime));
		}
		//第二个技能开启
		public void IsSkillTwo ()
		{
				//开启具体技能
				dadun = transform.FindChild ("Duipai").GetComponent<DadunShuZi> ();
				// Puts the shield on the building with SkillTimeTwo.skillBuff points; each enemy
				// soldier entering uses one up, and it hides at zero.
				dadun.transform.localPosition = new Vector3 (0, 0, 0);
				GameObject tishi = dadun.transform.Find ("tishi").gameObject;
				GameObject hedui = dadun.transform.Find ("baohuzhao_0").gameObject;
				hedui.transform.localPosition = new Vector3 (0, 0, 0);
				dadun.gameObject.SetActive (true);
				tishi.SetActive (true);
				DaDunNum = (int)SkillTimeTwo.skillBuff;
				dadun.SetNum (DaDunNum);
				SkillTwo = true;
				StartCoroutine (skillTimes (tishi));
		}
		//图片提示1秒
		IEnumerator skillTimes (GameObject type)
		{
				// The hint image stays visible for one second.
				yield return new WaitForSeconds (1.0f);
				type.SetActive (false);
		}
		//计时器
		private IEnumerator SetSkillBool (float sec)
		{
				yield return new WaitForSeconds (sec);
				SkillOne = false;
				sendSoilderInterTime = 0.8f;
				soiderTime = BuildDataManger.inst ().GetJianZhuData (buildLvl).SZCD;
				
		}
		//1 生成泡泡
		public void ShengChengPaoPao ()
		{
				
				// Places the bubble by moving it by the building's offset world position divided
				// by the main camera's orthographic size.
				GameObject go = NGUITools.AddChild (GameObject.Find ("UI Root/Camera/Panel/PaoPao"), (GameObject)Resources.Load ("Prefabs/PaoPao/PaoPao"));
		
				go.transform.Translate ((transform.position.x + 0.3f) / Camera.main.orthographicSize, (transform.position.y + 0.5f) / Camera.main.orthographicSize, 0);
				paopaoControl = go.GetComponent<PaoPaoControl> ();
				paopaoControl.SetData ((float)soilderNum / (float)maxSoilderNum,soilderNum.ToString());
		}
		//2 设置士兵数量
		public void ShiBingShu ()
		{
				// Adds the starting garrison to this owner's global soldier tally.
				ShiBingShuLiang.inst ().SetAddSBNum (country, soilderNum);
		}
		//生成士兵信息
		//碰到建筑来调
		public void InitSbInfo (int type)
		{
		
		// The player reads attack and hp from GameInfo; countries 1 to 4 use QiangDuClass values
		// plus 1, and any other value leaves both unchanged.
		switch (type) {
										case 0:
												atkx = GameInfo.m_PlayerInfo.m_SoliderInfo ["ATK"];
												hpx = GameInfo.m_PlayerInfo.m_SoliderInfo ["HP"];
												break;
										case 1:
										case 2:
										case 3:
										case 4:
												atkx = ((int)QiangDuClass.inst().GetInfoInt (type, "ATK"))+1;
												hpx = ((int)QiangDuClass.inst().GetInfoInt (type, "HP"))+1;
												break;
		}
		}
		
		//死亡动画
		private IEnumerator SiW ()
		{
				// Shows the hit effect for 1.5 seconds; onSoilderEnterBuild does not restart it
				// while it is still visible.
				siwanTX.SetActive (true);
				yield return new WaitForSeconds (1.5f);
				siwanTX.SetActive (false);
		}
public void GameOver()
{}


}
