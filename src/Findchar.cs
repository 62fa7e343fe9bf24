using UnityEngine;

public class Findchar : MonoBehaviour {

	public GameObject player;
	public GameObject player2;
	public static GameObject currentPlayer;
	// Use this for initialization
	void Start () {
		// Spawns the first character at this object's position.
		currentPlayer = Instantiate(player, transform.position, transform.localRotation) as GameObject; 
	}
	/// <summary>
	/// Destroys the current character and spawns player2 in its place, at this object's position.
	/// </summary>
	public void SwitchPlayer(){
		Destroy(currentPlayer);
		currentPlayer = Instantiate(player2, transform.position, transform.localRotation) as GameObject; 
	}
	// Update is called once per frame
	void Update () {
	
	}
}
