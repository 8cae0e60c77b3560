using UnityEngine;
//对应每个场景背后加载的进度条以及背景脚本
public class LoadingProgressBar : MonoBehaviour {
	//当前加载的进度条
	private UISprite progressBar;

	private float value;
	// Use this for initialization
	void Start () {
		progressBar = this.GetComponent<UISprite> ();
		progressBar.fillAmount = 0;
	}
	
	public void SetValue(float v)
	{
		value += v;
	}
	// Update is called once per frame
	void Update () {
		//前所有过程都累加起来就加载完整个场景的时间
		value += Time.deltaTime * 0.1f;
		progressBar.fillAmount = value;
	}
}
