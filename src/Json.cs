/*
 * On Start, a coroutine sends an HTTP GET request and waits for it to finish. If there is no
 * error, it parses the trimmed response with LitJson and logs "rlt". It also logs the first
 * player's name when "players" is not empty.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;

public class Json : MonoBehaviour {
    void Start() {
        StartCoroutine(SendMessage());
    }

    IEnumerator SendMessage() {
        // 发送请求
        WWW twww = new WWW("http://203.0.113.10:8088/football/up_phb_2.php?id=-1&rlt=4&page=0&name=player1");
        // 读取返回数据
        yield return twww;
        if (!string.IsNullOrEmpty(twww.error)) yield break;
        JsonData tJd = JsonMapper.ToObject(twww.text.Trim());
        Debug.Log(tJd["rlt"]);
        if (tJd["players"].Count > 0) Debug.Log(tJd["players"][0]["name"]);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
