using UnityEngine;

public class SpecialControl : MonoBehaviour {

	public static CircleCollider2D sphSpecial;
}
