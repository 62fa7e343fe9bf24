using UnityEngine;

public class UIBACKOBJECT : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Hides rather than destroys, so the object can be shown again.
	/// </summary>
	public void Des(){
		this.gameObject.SetActive(false);
	}
}
