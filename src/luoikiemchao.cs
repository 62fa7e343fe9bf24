using UnityEngine;

public class luoikiemchao : MonoBehaviour {
	public static PolygonCollider2D poluoikiemchao;
	// Use this for initialization
	void Start () {
		poluoikiemchao = gameObject.GetComponent<PolygonCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
		// Re-set every frame: enabled only while checkanim is 10, disabled otherwise.
		if(PlayerController .checkanim == 10){
			poluoikiemchao.enabled = true;
		}else{
			poluoikiemchao.enabled = false;
		}
	}
}
