/*
 * Lazily created singleton that pauses the game: SetPause stops HOTween tweens and sets
 * Time.timeScale to 0, while SetGameOvre stops only the tweens and leaves the time scale alone;
 * both record the state in GameTime.Pause.
 */
using UnityEngine;
using Holoville.HOTween;
public class Pauseclass {
	public static Pauseclass pauseclass=null;
	public Pauseclass()
	{
		
	}
	public static Pauseclass inst()
	{
		if(pauseclass==null)
		{
			pauseclass=new Pauseclass();
		}
		return pauseclass;
	}
	public void SetPause(bool pause)
	{
		GameTime.Pause = pause;
		if(pause)
		{
			HOTween.Pause();
			Time.timeScale=0;
		}
		else
		{
			HOTween.Play();
			Time.timeScale=1;
		}	
	}
	
	
	public void SetGameOvre(bool Over)
	{
		GameTime.Pause = Over;
		if(Over)
		{
			HOTween.Pause();
		}
		else
		{
			HOTween.Play();
	
		}
	}
}
