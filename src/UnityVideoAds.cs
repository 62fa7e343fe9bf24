/*
 * ShowAd plays a video only once the cooldown has passed and the zone is ready; a fully watched ad
 * adds 20 to the saved allgold value and restarts the cooldown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityVideoAds : MonoBehaviour
{
	
	public string zoneId;
	public float cooldownTime = 300f;
	public int rewardAmount = 250;
	
	private float _cooldownTime;
	
	private Button _button;
	
	void Start ()
	{
		_button = GetComponent<Button> ();
	}
	
	bool IsReady ()
	{
		return Time.time > _cooldownTime && UnityAdsHelper.IsReady (zoneId);
	}
	
	public void ShowAd ()
	{
		Debug.Log ("Clicked");
		if (!IsReady ())
			return;
		
		var options = new ShowOptions();
		// Skipped or failed ads grant no gold and leave the cooldown as it was.
		options.resultCallback = result => {
			if (result == ShowResult.Finished) {
				AddGold();
				OnFinished();
			}
		};
		Advertisement.Show(zoneId, options);
	}

	void AddGold(){
		PlayerPrefs.SetInt ("allgold", PlayerPrefs.GetInt("allgold") + 20);
	}
	
	void OnFinished ()
	{
		if (rewardAmount > 0)
			Debug.Log ("The player has earned a reward!");
		
		if (cooldownTime > 0) {
			// With the default of 300, an ad finished at 100 seconds blocks the next one until
			// after 400 seconds.
			_cooldownTime = Time.time + cooldownTime;
			Debug.Log (string.Format ("Next ad is available in {0} seconds.", cooldownTime));
		}
	}
}
