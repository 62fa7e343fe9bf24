using UnityEngine;

public class PlayerController : MonoBehaviour {

	public static int checkanim;
	public static bool isGameover;
	public static bool checkhoachao;
	public static bool checkhoachaoup;
	public static bool checkskillspecial;
	public static bool clickdarts;
}
