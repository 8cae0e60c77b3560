using UnityEngine;

/// <summary>
/// Start is empty; this component only holds the two references.
/// </summary>
public class XinShouyindao1 : MonoBehaviour {
	public GameObject shou1;//手指1 士兵拉升
	public UILabel txt;//文本
	// Use this for initialization
	public void Start () {
			
	}
}
