using UnityEngine;

public class DartsControl : MonoBehaviour {

	public static BoxCollider2D boxdarts;
}
