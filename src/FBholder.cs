using UnityEngine;
using System.Collections.Generic;
using Facebook.MiniJSON;
using Facebook;
using UnityEngine.UI;
public class FBholder : MonoBehaviour {
	public GameObject UIFBIsLoggedIn;
	public GameObject UIFBAvatar;
	public GameObject UIFBUserName;

	List<object> scoresList =null;
	
	public GameObject ScoreEntryPanel;
	public GameObject ScoreScrollList;
	
	Dictionary<string,string> profile=null;
	// Use this for initialization
	void Awake () {
		// Menus are set up only in SetInit, after the SDK has finished initialising.
		FB.Init(SetInit, OnHideUnity,null);
	}
	
	void SetInit(){
		Debug.Log("FB Init done.");
		if (FB.IsLoggedIn) {
			DealWithFBMenus(true);
			Debug.Log("FB Logged In");
		}
		else{
			DealWithFBMenus(false);
		}
	}
	/// <summary>
	/// Stops game time while an SDK view covers the game, and restores it on return.
	/// </summary>
	private void OnHideUnity(bool isGameShown) {
		if (!isGameShown) {
			// Pause the game - we will need to hide
			Time.timeScale = 0;
		} else {
			// Resume the game - we're getting focus again
			Time.timeScale = 1;
		}
	}
	public void FBlogin(){
		print ("FBlogin");
		// AuthCallback runs on both success and failure, so it checks IsLoggedIn.
		FB.Login("email,publish_actions", AuthCallback);
	}
	public void FBlogout(){
		print ("FBlogout");
		FB.Logout();
		UIFBIsLoggedIn.SetActive(false);
	}
	void AuthCallback(FBResult result){
		if (FB.IsLoggedIn) {
			Debug.Log("FB login worked!");
			DealWithFBMenus(true);
			
			string caption = "Your best score: "+Data.highscore;
			// A successful login opens a feed dialog with the high score right away.
			FB.Feed(
				toId: string.Empty,
				link: "https://play.google.com/store/apps/details?id=com.dravenex.ninjashadow&challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
				linkName: "https://play.google.com/store/apps/details?id=com.dravenex.ninjashadow",
				linkCaption: caption,
				linkDescription: string.Empty,
				picture: "http://i.imgur.com/3E90rxB.png",
				mediaSource: string.Empty,
				actionName: string.Empty,
				actionLink: string.Empty,
				reference: string.Empty,
				properties: null,
				callback:null
				);
		}else{
			Debug.Log("FB Login fail");
			DealWithFBMenus(false);
		}
	}
	void DealWithFBMenus(bool isLoggedIn){
		if(isLoggedIn){

			UIFBIsLoggedIn.SetActive(true);
			
			//URL format: /{profile_id}/picture?type={square | small | normal | large}
			FB.API(Util.GetPictureURL("me",128,128), HttpMethod.GET, DealWithProfilePicture);
			//passing a callback function
			FB.API("/me?fields=id,first_name", HttpMethod.GET, DealWithUserName);

		}else{
			UIFBIsLoggedIn.SetActive(false);

		}
	}
	void DealWithProfilePicture(FBResult result){
		if(result.Error != null){
			Debug.Log("problem with getting profile picture");
			return;
		}
		Image UserAvatar = UIFBAvatar.GetComponent<Image>();
		// The rect matches the 128x128 size requested, with the pivot at the bottom left.
		UserAvatar.sprite = Sprite.Create(result.Texture, new Rect(0,0,128,128), new Vector2(0,0));
	}
	void DealWithUserName(FBResult result){
		if(result.Error != null){
			Debug.Log("problem with getting profile picture");
			return;
		}
		//result.Text = id+first name
		profile = Util.DeserializeJSONProfile(result.Text);
		Text UserName = UIFBUserName.GetComponent<Text>();
		UserName.text = "Hello, "+profile["first_name"];
	}
	public void ShareWithFriends(){
		string caption = "Best score: "+Data.highscore;
		FB.Feed(
			toId: string.Empty,
			link: "http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
			linkName: "https://play.google.com/store/apps/details?id=com.dravenex.jumpandjump",
			linkCaption: caption,
			linkDescription: string.Empty,
			picture: "http://i.imgur.com/3E90rxB.png",
			mediaSource: string.Empty,
			actionName: string.Empty,
			actionLink: string.Empty,
			reference: string.Empty,
			properties: null,
			callback: null
			);
	}
	public void InviteFriends(){
		FB.AppRequest(
			message: "This game is awesome, join me. now.",
			title: "Invite your friends to join you",
			callback: null
			);
			
	}
	//Below code is sample to query score from friend,and submit your score to
	//your circles
	public void QueryScores(){
		// Returns score and user for at most 30 entries.
		FB.API("/app/scores?fields=score,user.limit(30)", HttpMethod.GET, ScoresCallback);
	}
	void ScoresCallback(FBResult result)
	{
		//result contains both "score" and "user.name", uses MiniJSON parse it.
		Debug.Log("Scores callback: " + result.Text);
		scoresList = Util.DeserializeScores(result.Text);
		
		//clear the old scroller if any.
		foreach(Transform child in ScoreScrollList.transform){
			// Destroy is deferred to the end of the frame, so removing children while looping over
			// them is fine.
			GameObject.Destroy(child.gameObject);
		}
		
		//fill scroller with name/rank and avatar
		foreach(object obj in scoresList)
		{
			// Each entry must be a dictionary with "user" (id, name) and "score"; any other shape
			// makes the cast throw.
			var entry = (Dictionary<string,object>) obj;
			var user = (Dictionary<string,object>) entry["user"];
			
			/************Update name and rank*************/
			//instantiate the entry UI
			GameObject scorePanel = Instantiate(ScoreEntryPanel);
			//parent it to the Scroll view
			scorePanel.transform.parent = ScoreScrollList.transform;
			//retrieve name/rank children UI and initial them.
			Transform nameTransform = scorePanel.transform.Find("FriendName");
			Transform scoreTransform = scorePanel.transform.Find("FriendScore");
			Text nameText = nameTransform.GetComponent<Text>(); 
			Text scoreText = scoreTransform.GetComponent<Text>(); 
			//fill the texts
			nameText.text = user["name"].ToString();
			scoreText.text = entry["score"].ToString();
			
			/************Update avatar at Async*************/
			Transform avatarTransform = scorePanel.transform.Find("FriendAvatar");
			// Captured per entry, so each async callback fills its own row.
			Image UserAvatar = avatarTransform.GetComponent<Image>();
			FB.API(Util.GetPictureURL(user["id"].ToString(), 128, 128), HttpMethod.GET, delegate(FBResult pictureResult){
				//make sure everything is alright
				if(pictureResult.Error != null)
				{
					Debug.Log(pictureResult.Error);
				}
				else
				{
					//initial UIImage
					UserAvatar.sprite = Sprite.Create(pictureResult.Texture, new Rect(0,0,128,128), new Vector2(0,0));
				}
			});
		
		}//foreach
	}
	//you can use this method to set score to FB
	public void SetScore()
	{
		Dictionary<string,string> scoreData = new Dictionary<string, string>();
		// Int Range excludes the max, so this sends a random 10 to 199, not Data.highscore.
		scoreData["score"] = UnityEngine.Random.Range(10, 200).ToString();
		
		FB.API("/me/scores", HttpMethod.POST, delegate(FBResult result)
		{
			Debug.Log("Score submit result: " + result.Text);
		}, scoreData);
	}
}
