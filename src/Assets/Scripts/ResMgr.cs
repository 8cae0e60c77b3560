/*
 * Loads shared prefabs into static fields and repacks the flat sprite arrays assigned in the
 * inspector into 3D tables. The getters index those tables directly, so any caller needs Awake to
 * have run first.
 */
using UnityEngine;

public class ResMgr : MonoBehaviour {
	
	public Sprite[] buildWeiGuo, buildShuGuo, buildWuGuo, buildUser, buildZhongLi;
	public Sprite[] soilderWeiGuo, soilderShuGuo, soilderWuGuo;
	public Sprite[] blockSprites;
	
	private Sprite[,,] buildSprites;
	private Sprite[,,] soilderSprites;
	
	static public GameObject soilderPrefab = null;
	static public GameObject sendPointsPrefab;
	static public GameObject pathSearcherAgentPrefab;
	static public GameObject battlePrefab;
	static public GameObject quitPrefab;
	
	void Awake()
	{
		// static 성분은 MonoBehaviour클래스의 awake 함수에서 초기화한다 
		soilderPrefab = Resources.Load("Prefabs/red_dao_bing _mengliu") as GameObject;
		sendPointsPrefab = Resources.Load("Prefabs/path_finder_nav_point") as GameObject;
		pathSearcherAgentPrefab = Resources.Load("Prefabs/path_finder_agent") as GameObject;
		battlePrefab = Resources.Load("Prefabs/battle") as GameObject;
		quitPrefab = Resources.Load("NguiPrefabs/QuitDialog") as GameObject;
		// Each building array needs at least 8 sprites. Index i goes to [type i/4, level i%4], so
		// i=5 lands at [1,1]. Country slots are ordered User, WuGuo, ShuGuo, WeiGuo, ZhongLi.
		buildSprites = new Sprite[5,2,4]; // 국가 * 건물  * level
		for(int i=0; i<8; i++)
		buildSprites[0,i/4,i%4] = buildUser[i];
		for(int i=0; i<8; i++)
		buildSprites[1,i/4,i%4] = buildWuGuo[i];
		for(int i=0; i<8; i++)
		buildSprites[2,i/4,i%4] = buildShuGuo[i];
		for(int i=0; i<8; i++)
		buildSprites[3,i/4,i%4] = buildWeiGuo[i];
		for(int i=0; i<8; i++)
		buildSprites[4,i/4,i%4] = buildZhongLi[i];

		// Each soldier array needs at least 15 sprites. Index i maps to [i/3, i%3], so i=7 gives
		// [2,1]. Slot 0 here is WeiGuo, unlike the building table.
		soilderSprites = new Sprite[3,5,3]; // 국가 * 병종  * 수량
		for(int i=0; i<15; i++)
		soilderSprites[0,i/3,i%3] = soilderWeiGuo[i];
		for(int i=0; i<15; i++)
		soilderSprites[1,i/3,i%3] = soilderShuGuo[i];
		for(int i=0; i<15; i++)
		soilderSprites[2,i/3,i%3] = soilderWuGuo[i];
	}
	
	/// <summary>
	/// There is no range check: country must be 0-4, buildType 0-1 and buildLvl 0-3, or the indexer
	/// throws.
	/// </summary>
	public Sprite getBuildSprite(int country, int buildType, int buildLvl)
	{
		return buildSprites[country,buildType,buildLvl];
	}

	public string getBuildTag(int country)
	{
		// Any country outside 0-4 yields the empty string.
		string buildTag = string.Empty;
		switch (country)
		{
		case 0:
			buildTag = "purple";
			break;
		case 1:
			buildTag = "red";
			break;
		case 2:
			buildTag = "blue";
			break;
		case 3:
			buildTag = "green";
			break;
		case 4:
			buildTag = "gray";
			break;
		}
		return buildTag;
	}

	public Sprite getSoilderSprite(int country, int buildType, int buildLvl)
	{
		// Valid ranges are 0-2, 0-4 and 0-2 for the three indices.
		return soilderSprites[country,buildType,buildLvl];
	}

	public Sprite getBlockSprite(int type)
	{
		return blockSprites[type];
	}
}
