using UnityEngine;

public class Arrow : MonoBehaviour {

	public static bool checkava;
}
