using UnityEngine;

public class SkillEffect : MonoBehaviour {
    /// <summary>
    /// Unity creates components itself; this constructor does no work.
    /// </summary>
    public SkillEffect() 
    {
        
    
    }
	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
       

	}
    
}
