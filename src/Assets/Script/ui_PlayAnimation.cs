/*
 * Flip-book animation for an NGUI UISprite. A coroutine started by name sets spriteName to each
 * SpriteNames entry, one every 1/FrameRate seconds, looping or stopping after one pass. Disabling
 * stops it, and enabling restarts it from the first frame while playing is still true.
 */
using UnityEngine;
using System.Collections;

public class ui_PlayAnimation : MonoBehaviour {

	public int FrameRate;
	public string[] SpriteNames;
	public bool PlayOnce=true;
	public bool HoldLastFrame;//在动画结束后，是否在图集上保留最后一帧
	
	public bool PlayOnLoad=true;
	
	UISprite uiSprite;
	
	float interval;
	
	bool playing = false;
	
	
	
	// Use this for initialization
	void Start () {
		uiSprite=this.GetComponent<UISprite>();
		interval=1f/FrameRate;
		if(PlayOnLoad)
		{
			Play();
		}
		
	}
	
	//当物件被禁用时，代码也会停止运作
	void OnDisable()
	{
		StopCoroutine("PlayAnim");
	}
	void OnEnable()
	{
		//因为在OnDisable里面请掉了代码，所以代码停止运作后就啥都没有了
		//然后回到开启状态，就会调用OnEnable里面的代码再次运作
		if(playing)
		{
			StartCoroutine("PlayAnim");
		}
	
	}
	//播放方法在这里，和上面的形成互补
	//这个函数用于提供给外部调用
	public void Play()
	{
		playing = true;
		StartCoroutine("PlayAnim");
	}
	/// <summary>
	/// With PlayOnce off, the loop never exits, so playing stays true from then on.
	/// </summary>
	IEnumerator PlayAnim()
	{
		while(true)
		{
			for(int i=0;i<SpriteNames.Length;i++)
			{
				uiSprite.spriteName=SpriteNames[i];
				yield return new WaitForSeconds(interval);
			}
			if(PlayOnce)
			{
				if(!HoldLastFrame)
				{
					uiSprite.spriteName=string.Empty;
				}
				break;
			}
		}
		playing =false;
	}
}
