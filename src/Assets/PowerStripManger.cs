/*
 * Sums every soldier count, then hands each strip its share of the total and its own count.
 */
using UnityEngine;

public class PowerStripManger : MonoBehaviour {
	public PowerStrip[] powerStripList;
	public int Num;
	public float val;
	public int numx;

	public void ShoeSoiderStrip()
	{
		Num = 0;
		foreach(int id in ShiBingShuLiang.inst().GetNumList().Keys)
		{
			Num += ShiBingShuLiang.inst().GetShiBingShuLiang(id);
		}
		foreach(int id in ShiBingShuLiang.inst().GetNumList().Keys)
		{
			// Counts 3 and 1 give shares 0.75 and 0.25; if every count is zero the share is NaN,
			// but the zero count then empties that strip.
			val = (float)ShiBingShuLiang.inst().GetShiBingShuLiang(id) / (float)Num;
			numx = ShiBingShuLiang.inst().GetShiBingShuLiang(id);
			powerStripList[id].SetPowerStrip(val,numx);
		}
	}
}
