/*
 * Drains the attached Image's fill while coolingDown is set. The rate is 1/waitTimechoa per second
 * when PlayerController.checkhoachaoup or Data.checkshuriken is set, otherwise 1/waitTime (5 s
 * from full). When the fill reaches zero it reopens the darts box and click flag.
 */
using UnityEngine;
using UnityEngine.UI;
public class DartsIm : MonoBehaviour {
	//Image
    public static Image cooldown;
    public bool coolingDown;
    public float waitTime=5.0f;
	public float waitTimechoa=1.5f;
	// Use this for initialization
	void Start(){
		cooldown = this.gameObject.GetComponent<Image>();
	}
	// Update is called once per frame
	void Update () {
	    
    if (coolingDown)
    {
       if(PlayerController.checkhoachaoup){
				cooldown.fillAmount -= 1 / waitTimechoa * Time.deltaTime;
	   }
       else if(Data.checkshuriken){
			cooldown.fillAmount -= 1 / waitTimechoa * Time.deltaTime;
			}else
				cooldown.fillAmount -= 1 / waitTime * Time.deltaTime;
    }
	if(cooldown.fillAmount==0){
			DartsControl.boxdarts.enabled=true;
			PlayerController.clickdarts=true;
		}
	}
}
