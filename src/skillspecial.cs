using UnityEngine;

public class skillspecial : MonoBehaviour {
	public static BoxCollider2D boxSkillspecial; 
	// Use this for initialization
	void Start () {
		boxSkillspecial = gameObject.GetComponent <BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
		// Re-set every frame: the box hits only while checkanim is 14.
		if(PlayerController.checkanim == 14){
			boxSkillspecial.enabled =true;
		}else{
			boxSkillspecial.enabled =false;
		}
	}
}
