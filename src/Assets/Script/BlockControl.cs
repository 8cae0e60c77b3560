/*
 * Shows a block sprite picked by buildType from the ResMgr on the GameMgr object. Start assigns
 * it, and the first Update assigns it once more.
 */
using UnityEngine;

public class BlockControl : MonoBehaviour {
	public int buildIdx;
	public int buildType;
	
	private SpriteRenderer spriteRenderer;
	private ResMgr resMgr;
	private bool isNeedUpdateInfo;
	// Use this for initialization
	void Start () {
		spriteRenderer = this.gameObject.GetComponent<SpriteRenderer> ();
		// Found by name, so a GameMgr object with ResMgr must exist before Start runs.
		resMgr = GameObject.Find ("GameMgr").GetComponent<ResMgr> ();
		spriteRenderer.sprite = resMgr.getBlockSprite (buildType);
		isNeedUpdateInfo = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (isNeedUpdateInfo) {
			spriteRenderer.sprite = resMgr.getBlockSprite (buildType);
			isNeedUpdateInfo =false;
		}
	}
}
