using UnityEngine;

public class alltreeControl : MonoBehaviour {
	
	public static float speed;
	
	// Use this for initialization
	void Start () {
		speed = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Moves at the speed set last frame, so stopping or resuming lags one frame.
		transform.Translate(Vector3.left*speed*Time.deltaTime);

		if(PlayerController.checkanim == 6 || !GameController.checkplay || PlayerController.isGameover){
			speed = 0f;
		}else {
			speed = 1f;
		}
		
		
		
		if(transform.position.x <= Camera.main.transform.position.x - 20){
			Destroy(gameObject);
		}
	}
}
