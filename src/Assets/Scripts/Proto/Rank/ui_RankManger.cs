/*
 * Fetches a leaderboard from a web service and fills two NGUI grids with rows built from the
 * "RankPrefab" resource. Start shows the rank panel, finds both grids by scene path and starts
 * LoadJson. LoadJson sends the stored score, name and id, parses the reply into jsonData, saves
 * the returned id and then calls ShowData, which needs jsonData to already hold the reply.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
/// <summary>
/// 处理排行榜的脚本
/// </summary>
public class ui_RankManger : MonoBehaviour {

	public GameObject RankUI;
	//排行榜UI
	private GameObject Item1;
	//道具1
	private GameObject Item2;
	//道具2
	private JsonData jsonData;
	//获取的数据
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetString("PlayerId","1");
		RankUI.SetActive(true);
		Item1 = GameObject.Find("Rank UI/Rank View/RankGrid");
		Item2 = GameObject.Find("Rank UI/Small View/SmallGrid");
        StartCoroutine(LoadJson());
	}

	//显示数据到UI上
	public void ShowData(){
		// Each row's child objects are matched by name; the "Iocn" sprite turns red only when the
		// row's id equals the id saved in PlayerPrefs.
		for(int i = 0; i < jsonData["players"].Count;i++){
			GameObject item = NGUITools.AddChild(Item1, (GameObject)Resources.Load("RankPrefab"));
			Transform[] trans = item.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tran in trans){
				switch(tran.gameObject.name){
					case "Name":
					UILabel na = tran.GetComponent<UILabel>();
					na.text = jsonData["players"][i]["name"].ToString();
					break;

					case "Id":
					UILabel id = tran.GetComponent<UILabel>();
					id.text = jsonData["players"][i]["row"].ToString();
					break;
					
					case "Point":
					UILabel po = tran.GetComponent<UILabel>();
					po.text = jsonData["players"][i]["score"].ToString();
					break;

					case "Iocn":
					if(jsonData["players"][i]["id"].ToString() == PlayerPrefs.GetInt("id").ToString()){
						UISprite iocn = tran.GetComponent<UISprite>();
						iocn.color = Color.red;
					}
					break;
				}
			}
		}

		// Starting at -1 adds one extra row first, filled from the reply's top-level name,
		// "paiming" and score fields with a red icon. Rows for indices 0 upward then come from
		// "nearSelfPlayers", so three nearby players give four rows.
		for(int i = -1; i < jsonData["nearSelfPlayers"].Count; i++){
			GameObject item = NGUITools.AddChild(Item2, (GameObject)Resources.Load("RankPrefab"));
			Transform[] trans = item.transform.GetComponentsInChildren<Transform>();
			if(i < 0){
				foreach(Transform tran in trans){
					switch(tran.gameObject.name){
						case "Name":
						UILabel na = tran.GetComponent<UILabel>();
						na.text = jsonData["name"].ToString();
						break;

						case "Id":
						UILabel id = tran.GetComponent<UILabel>();
						id.text = jsonData["paiming"].ToString();
						break;
					
						case "Point":
						UILabel po = tran.GetComponent<UILabel>();
						po.text = jsonData["score"].ToString();
						break;

						case "Iocn":
						UISprite iocn = tran.GetComponent<UISprite>();
						iocn.color = Color.red;
						break;
					}
				}
			}
			else{
				foreach(Transform tran in trans){
					switch(tran.gameObject.name){
						case "Name":
						UILabel na = tran.GetComponent<UILabel>();
						na.text = jsonData["nearSelfPlayers"][i]["name"].ToString();
						break;

						case "Id":
						UILabel id = tran.GetComponent<UILabel>();
						id.text = jsonData["nearSelfPlayers"][i]["id"].ToString();
						break;
					
						case "Point":
						UILabel po = tran.GetComponent<UILabel>();
						po.text = jsonData["nearSelfPlayers"][i]["score"].ToString();
						break;
					}
				}
			}
		}
		// Rows are added without layout, so both grids are flagged to reposition.
		Item1.GetComponent<UIGrid>().repositionNow = true;
		Item2.GetComponent<UIGrid>().repositionNow = true;
	}

	//获取数据
	IEnumerator LoadJson(){
		string name = PlayerPrefs.GetString("name", "uname");
		int score = PlayerPrefs.GetInt("score", 0);
		// -1 is sent when no id has been saved; the id returned by the server is then stored, so
		// later requests send it.
		int id = PlayerPrefs.GetInt("id", -1);
		WWW twww = new WWW("http://203.0.113.10:8088/sanxiao/phb.php?rlt="+score+"&name="+WWW.EscapeURL(name)+"&id="+id);
		yield return twww;
		// On a network error the coroutine ends before ShowData, so nothing is drawn.
		if(!string.IsNullOrEmpty(twww.error)) yield break;
        jsonData = JsonMapper.ToObject(twww.text.Trim());
		PlayerPrefs.SetInt("id", int.Parse(jsonData["id"].ToString()));
		ShowData();
	}
}
