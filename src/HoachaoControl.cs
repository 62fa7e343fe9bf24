using UnityEngine;

public class HoachaoControl : MonoBehaviour {

	public static BoxCollider2D hoachaobox;
}
