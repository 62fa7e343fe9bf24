/*
 * Adjusts the cube's X scale once at startup by how far the screen's height-to-width ratio is from
 * a fixed ratio.
 */
using UnityEngine;

public class Screenresuluton : MonoBehaviour {
	public GameObject cube;

	void Start () {
		float xtype = (float)Screen.height/ Screen.width - 0.5620609f;
		if(Mathf.Abs(xtype) > 0.4f ){
			xtype *= 1.08f;
			}
		else if (Mathf.Abs(xtype) > 0.1f )
			xtype *= 0.95f;
		cube.transform.localScale -= new Vector3 (xtype,0,0); 
	}
}
