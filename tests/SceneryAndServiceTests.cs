/*
 * Checks the scenery, the online services and the fit to the screen. Service calls are checked
 * through the text they write to the test output. Untils.IsDayTime decides whether each run
 * expects the day or the night sprites and prefabs.
 */
using System.Linq;
using Facebook;
using UnityEngine;
using Xunit;

/// <summary>Scenery, the leaderboard, Facebook, the rewarded video, the character switch and the screen fit.</summary>
public class SceneryAndServiceTests : GameTest
{
	[Fact]
	public void Scenery_follows_day_or_night_scrolls_in_play_and_is_removed_past_the_camera()
	{
		Begin();
		// The prefix picks the names: dayBack1 and dayScene(Clone) by day, for example.
		string time = Untils.IsDayTime() ? "day" : "night";
		Assert.Equal(time + "Back1", Image("Bground1").sprite.name);
		Assert.NotNull(Find(time + "Scene(Clone)"));
		var baner = Find("Baner").transform;
		float x = baner.position.x;
		Run("wait 1");
		// Before play nothing scrolls.
		Assert.Equal(x, baner.position.x);

		Play();
		var tree = WaitFor(time + "Tree(Clone)").transform;
		x = baner.position.x;
		float treeX = tree.position.x;
		Run("wait 1");
		// In play Baner moves about 5.5 units a second and the tree about 1, each within a small
		// tolerance.
		Assert.InRange(baner.position.x, x - 5.7f, x - 5.3f);
		Assert.InRange(tree.position.x, treeX - 1.1f, treeX - 0.9f);
		Run("wait 6");
		Assert.False(baner.gameObject.activeInHierarchy);

		var home = Find("Bighome");
		var newBaner = Find("Baner");
		// Each touch deactivates the first-named piece: Bighome on meeting Baner, then Baner on
		// meeting Banersmall.
		Run("touch Bighome Baner");
		Assert.False(home.activeInHierarchy);
		Assert.True(newBaner.activeInHierarchy);
		Run("touch Baner Banersmall");
		Assert.False(newBaner.activeInHierarchy);
	}

	[Fact]
	public void Rank_signs_in_reports_the_best_score_and_shows_the_board()
	{
		PlayerPrefs.SetInt("highScorekey", 42);
		Begin();
		Run("click Rank");
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: 1. local player 42", output.ToString());
	}

	[Fact]
	public void Facebook_login_greets_posts_the_best_score_and_lists_and_submits_scores()
	{
		PlayerPrefs.SetInt("highScorekey", 7);
		Begin();
		Run("click Facebook");
		Assert.NotNull(Find("FBLoggedIn"));
		Assert.Equal("Hello, Local", Text("FBUserName"));
		Assert.Equal("me/picture", Image("FBAvatar").sprite.name);
		// The feed post carries the stored best score, 7.
		Assert.Matches(@"Facebook feed: Your best score: 7 https://play\.google\.com/store/apps/details\?id=[a-z.]+&challenge_brag=1", output.ToString());

		Run("click FBSetScore", "click FBQueryScores");
		Assert.Equal("Local Player", Text("FriendName"));
		Assert.InRange(int.Parse(Text("FriendScore")), 10, 199);
		Assert.NotNull(Image("FriendAvatar").sprite);
		Run("click FBQueryScores");
		// A second query replaces the list rather than adding to it, so one entry remains.
		Assert.Single(Find("FBScores").transform.Cast<Transform>());

		Run("click FBShare", "click FBInvite");
		Assert.Contains("Facebook feed: Best score: 7", output.ToString());
		Assert.Contains("Facebook request: Invite your friends to join you", output.ToString());
		Run("click FBLogout");
		Assert.False(FB.IsLoggedIn);
		Assert.Null(Find("FBLoggedIn"));
	}

	[Fact]
	public void The_save_me_video_adds_twenty_to_the_saved_gold_once_while_its_meter_runs_down()
	{
		Begin(gold: 30);
		Play();
		Hurt();
		// The video adds 20 to the 30 saved, making 50, and is logged once; a second click while
		// its meter runs gives nothing.
		Run("wait 1.6", "click SaveMe");
		Assert.Equal(50, PlayerPrefs.GetInt("allgold"));
		Assert.Equal(1, output.ToString().Split("Ads: video").Length - 1);
		Assert.InRange(Image("SaveIm").fillAmount, 0.6f, 0.75f);
		Run("click SaveMe");
		Assert.Equal(50, PlayerPrefs.GetInt("allgold"));
	}

	[Fact]
	public void Switch_changes_the_character()
	{
		Begin();
		Assert.NotNull(Find("Character1(Clone)"));
		Run("click Switch");
		Assert.Null(Find("Character1(Clone)"));
		Assert.NotNull(Find("Character2(Clone)"));
	}

	/// <summary>The cube narrows by the ratio's offset from 0.562, times 1.08 past 0.4, 0.95 past 0.1, else 1.</summary>
	[Theory]
	[InlineData(1000, 1000, 1.08f)]
	[InlineData(1280, 960, 0.95f)]
	[InlineData(1280, 800, 1f)]
	public void The_cube_fits_the_screen_ratio(int width, int height, float factor)
	{
		Screen.width = width;
		Screen.height = height;
		Begin();
		// For 1000 by 1000 the ratio 1 is 0.4379 above the base; times 1.08 that is 0.4730, so the
		// scale is 0.5270. For 1280 by 800 the ratio is 0.625, the offset 0.0629, and the scale
		// about 0.9371.
		Assert.Equal(1f - ((float)height / width - 0.5620609f) * factor, Find("Cube").transform.localScale.x, 4);
	}
}
