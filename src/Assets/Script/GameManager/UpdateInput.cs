/*
 * Drives one battle scene. Awake resets the game-over flags, spawns the drag arrow and map prefab,
 * and initialises the shared data singletons; Start loads level paths, the soldier pool and,
 * unless isEditor is set, the AI. Each unpaused frame, pressing on a layer-8 object tagged
 * "purple" selects a source building. Releasing on another building, or on the arrow's reported
 * target if the ray hits nothing, sends soldiers there, and the AI is told unless the target index
 * is 0 or 4.
 */
using UnityEngine;
using Holoville.HOTween;



public class UpdateInput : MonoBehaviour {
	
	private RaycastHit mRayHit;
	
	/// <summary>
	/// Only bit 8 is set, so every raycast here hits colliders on layer 8 alone.
	/// </summary>
	LayerMask mLayerMask = 1 << 8;
	
	private GameObject mFromBuild;
	private GameObject mToBuild;
	
	private PathMgr mPathMgr = PathMgr.inst();
	
	public bool isEditor;
	public int levelNum;
	
	bool isJianTou = false;
	public GameObject JianTouObj;
	public JianTouKongZhi JianTouSpr;
	private bool MouseDouberCheck = false;
	public AI ai;
	public GameObject ditu;
	void Awake ()
	{
		Pauseclass.inst().SetGameOvre(false);
		
		GameEvent.inst().GameOver = false;
		JianTouObj = (GameObject)Object.Instantiate(Resources.Load("JianTou/JianTou"), new Vector3(0,0,0), Quaternion.identity);
		JianTouSpr = JianTouObj.GetComponent<JianTouKongZhi>();
		BuildNum.num = 0;
		ditu = (GameObject)Object.Instantiate(Resources.Load("Prefabs/ditu/"+GkName.ditu), new Vector3(0, 0, 0), Quaternion.identity);
		ShopLeveUpLoad.inst().IsLoad();//数据加载
		BuildDataManger.inst().Init();//初始数据加载
		ShiBingShuLiang.inst().Init();//士兵足够量
		VictoryOrDefeat.inst().Init();
		
		GameManger.inst().Init();
		JianTaList.inst().init();	//死兵管理
		QiangDuClass.inst().init(Application.loadedLevelName);
	}
	public static float sec = 0;
	// Use this for initialization
	void Start () {
		HOTween.Init();
		LoadSoldierData._inst().init();
		if(!isEditor){
			// The scene name must contain an underscore. A scene "leve_3" loads paths for
			// "level_3", and a name without one makes str[1] throw.
			string[] str = Application.loadedLevelName.Split("_".ToCharArray());
			mPathMgr.loadLevelPaths("level_" + str[1]);
		}
		
		SoldiersGlobalTools.InitPool(transform);
		LoadBuildRule.inst().OnStart();
		SoldierInfoManger.Inis().init();

		//ai控制
		if(!isEditor){
			GameObject lObj = (GameObject)Object.Instantiate(Resources.Load("AI"), new Vector3(0, 0, 0), Quaternion.identity);
			ai = lObj.GetComponent<AI>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameTime.Pause)
		{
			return;
		}
		GameFinish.Times += Time.deltaTime;
		if(Input.GetMouseButtonDown(0))
		{
			mFromBuild = null;
			Ray lRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(lRay, out mRayHit, 1000, mLayerMask)
				&& mRayHit.collider.gameObject.tag == "purple")
			{
				mFromBuild = mRayHit.collider.gameObject;
				JianTouObj.transform.position = mFromBuild.transform.position;
				isJianTou = true;
				JianTouObj.SetActive(true);
				JianTouSpr.SetJianTouScreenPos(mFromBuild);
				
				// OnGUI sets this flag when the latest mouse event was a double-click press.
				// Double-clicking a purple building therefore also calls LevelUp(0) on it, besides
				// starting a drag.
				if(MouseDouberCheck)
				{
					if(mFromBuild != null)
					{
						BuildControl tBuildControl = mFromBuild.GetComponent<BuildControl>();
						tBuildControl.LevelUp(0);
					}
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			mToBuild = null;
			JianTouObj.SetActive(false);
			isJianTou = false;
			if(mFromBuild != null)
			{
				Ray lRay = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				// The release ray reaches 100 units, not 1000, and accepts any layer-8 collider
				// whatever its tag. Releasing on the source building itself does nothing.
				if(Physics.Raycast(lRay, out mRayHit, 100, mLayerMask))
				{
					mToBuild = mRayHit.collider.gameObject;
					if(mFromBuild == mToBuild)
					{
						return;
					}
					if(mToBuild != null && mToBuild != null)
					{
						BuildControl lBuildCls1 = mFromBuild.GetComponent<BuildControl>();
						BuildControl lBuildCls2 = mToBuild.GetComponent<BuildControl>();
						
						
						if(lBuildCls1.buildIdx != lBuildCls2.buildIdx)
						{
							//如果不是玩家的兵营点击无效
							if(lBuildCls1.country != 0)
							{
								return;	
							}
							float lDist = Vector3.Distance(mFromBuild.transform.position , mToBuild.transform.position);
							lBuildCls1.sendSoilder(lBuildCls2.buildIdx, lDist, 0);
							
							if(lBuildCls2.buildIdx != 0 && lBuildCls2.buildIdx!=4 )
							{
								ai.BeiDong(lBuildCls1, lBuildCls2);
							}
						}
						else{
							return;
						}
					}
				}
				// Reached when the release ray hit nothing. The arrow's own target, if it has one,
				// is used instead, with the same index check and AI notification but without the
				// country check.
				if(mToBuild == null)
				{
					if(JianTouSpr.GetFrom() != null)
					{
						BuildControl tFormBuildControl = mFromBuild.GetComponent<BuildControl>();
						BuildControl lBuildCls2 = JianTouSpr.GetFrom();
						if(tFormBuildControl.buildIdx != lBuildCls2.buildIdx)
						{
							float lDist = Vector3.Distance(tFormBuildControl.transform.position , lBuildCls2.transform.position);
							tFormBuildControl.sendSoilder(lBuildCls2.buildIdx, lDist, 0);
							if(lBuildCls2.buildIdx != 0 && lBuildCls2.buildIdx!=4 )
							{
								ai.BeiDong(tFormBuildControl, lBuildCls2);
							}	
						}
					}
				}
			}
		}
		// While dragging, the arrow is refreshed every frame so it follows the pointer.
		if(isJianTou)
		{
			JianTouSpr.GetMousePoint();
		}
		
	}
	/// <summary>
	/// Runs once per GUI event. Any mouse event that is not a double-click press clears the flag,
	/// so it stays true only until the next mouse event.
	/// </summary>
	void OnGUI(){
		Event e = Event.current;
		if(e.isMouse && e.type == EventType.MouseDown && e.clickCount == 2)
		{
			MouseDouberCheck = true;
		}
		else if(e.isMouse){
			MouseDouberCheck = false;
		}
	}
}
