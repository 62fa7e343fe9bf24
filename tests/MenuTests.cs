/*
 * Drives the menus through scripted input and checks what results. Each test calls Begin, which
 * can seed the saved gold. It then feeds Run steps such as "click X", "key Escape" or "wait N".
 * The asserts cover found objects, texts, sprites, Time.timeScale, the sounds playing, and the
 * shared Data and PlayerPrefs values. Play is reached either through Play or through the Play, Go
 * and YesHow clicks, and the how-to screen is expected only on the first Go.
 */
using UnityEngine;
using Xunit;

/// <summary>The start, the shop and upgrades, settings, credits and help, pause, menu, retry.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void Start_shows_the_start_panel_with_time_frozen_and_music()
	{
		Begin();
		Assert.NotNull(Find("StartPanel"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("BACKGROUND", Playing());
	}

	[Fact]
	public void Play_opens_the_shop_and_Go_starts_the_run_after_the_how_to_screen_once()
	{
		// The seeded 120 shows in the shop's AllGoldTxt, so Begin's gold is the saved total, not
		// the run's gold.
		Begin(gold: 120);
		Run("click Play");
		Assert.Equal("120", Text("AllGoldTxt"));
		Run("click BackShop");
		Assert.Null(Find("AllGoldTxt"));
		Run("click Play", "click Go");
		Assert.Null(Find("StartPanel"));
		// Go alone hides the start panel, but time stays frozen until YesHow dismisses the how-to
		// screen.
		Assert.Equal(0f, Time.timeScale);
		Run("click YesHow");
		Assert.Equal(1f, Time.timeScale);

		// After MenuYes reloads, a second Go starts at full speed with no YesHow, so the how-to
		// screen is shown only once.
		Run("click btPause", "click Menu", "click MenuYes", "click Play", "click Go");
		Assert.Null(Find("YesHow"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Upgrades_are_charged_from_the_saved_gold_and_take_effect_in_play()
	{
		// 700 is exactly 200 + 100 + 150 + 250, the four prices in the theory below, so buying all
		// four leaves 0 on screen and in allgold.
		Begin(gold: 700);
		Run("click Play", "click PriceBT1", "click PriceBT2", "click PriceBT3", "click PriceBT4");
		Assert.Equal(2, Data.revive);
		Assert.NotNull(Find("Health50"));
		Assert.Equal("0", Text("AllGoldTxt"));
		Assert.Equal(0, PlayerPrefs.GetInt("allgold"));
		Run("click Go", "click YesHow");
		// With all four bought, play begins with the hoa chao meter empty and the darts meter
		// ready within 1.6 seconds instead of about five.
		Assert.Equal(0f, HoaChaoIm.cooldown1.fillAmount);
		Assert.True(PlayerController.checkhoachao);
		Run("wait 1.6");
		Assert.True(PlayerController.clickdarts);
	}

	[Fact]
	public void Too_little_gold_buys_nothing()
	{
		// 99 is one below the cheapest price, 100 for PriceBT2, so every click is refused and the
		// gold is unchanged everywhere.
		Begin(gold: 99);
		Run("click Play", "click PriceBT1", "click PriceBT2", "click PriceBT3", "click PriceBT4");
		Assert.Equal(1, Data.revive);
		Assert.Null(Find("Health50"));
		Assert.False(Data.checkshuriken || Data.checkfulldevil);
		Assert.Equal("99", Text("AllGoldTxt"));
		Assert.Equal(99, PlayerPrefs.GetInt("allgold"));
	}

	[Theory]
	[InlineData("PriceBT1", 200)]
	[InlineData("PriceBT2", 100)]
	[InlineData("PriceBT3", 150)]
	[InlineData("PriceBT4", 250)]
	public void An_upgrade_is_charged_once(string button, int price)
	{
		Begin(gold: 500);
		// The second click must not charge again; for PriceBT3 the 500 drops to 350 and stays
		// there.
		Run("click Play", "click " + button, "click " + button);
		Assert.Equal(500 - price, Data.goldsave);
		Assert.Equal((500 - price).ToString(), Text("AllGoldTxt"));
		Assert.Equal(500 - price, PlayerPrefs.GetInt("allgold"));
	}

	[Fact]
	public void Settings_toggle_music_and_effects_and_go_back()
	{
		Begin();
		Run("click Settings", "click Musicc");
		Assert.DoesNotContain("BACKGROUND", Playing());
		// The sprite follows the mute state: changmute while muted, changsound while on.
		Assert.Equal("changmute", Image("Musicc").sprite.name);
		Run("click Musicc");
		Assert.Contains("BACKGROUND", Playing());
		Assert.Equal("changsound", Image("Musicc").sprite.name);

		Run("click Soundd");
		Assert.Equal("changmute", Image("Soundd").sprite.name);
		Run("click BackSetting");
		// Soundd muted the effects, so the back button plays no CLICK.
		Assert.DoesNotContain("CLICK", Playing());
		Assert.Null(Find("Musicc"));
		Assert.Equal(0, Data.status);
	}

	[Fact]
	public void Credits_and_help_go_back_to_settings_with_the_right_icons()
	{
		Begin();
		Run("click Settings", "click Musicc", "click Credits");
		Assert.Null(Find("Musicc"));
		Run("click BackCredits");
		// The icons are rebuilt from the current state on return, so the music mute set before
		// Credits still shows.
		Assert.Equal("changmute", Image("Musicc").sprite.name);
		Assert.Equal("changsound", Image("Soundd").sprite.name);
		Run("click Help");
		Assert.NotNull(Find("BackHelp"));
		// Escape leaves Help for settings, with status 2.
		Run("key Escape");
		Assert.NotNull(Find("Musicc"));
		Assert.Equal(2, Data.status);
	}

	[Fact]
	public void Pause_shows_the_run_and_Resume_goes_on_after_a_tenth_of_a_second()
	{
		Begin();
		Play();
		Run("wait 1");
		Run("click btPause");
		Assert.Equal(0f, Time.timeScale);
		// The pause panel's score may trail the live Data.score by one point.
		Assert.InRange(int.Parse(Text("Scorenumber")), Data.score - 1, Data.score);
		Assert.Equal("0", Text("BestScoreNb"));
		Assert.Equal("0", Text("KillNb"));
		Run("click Resume");
		Assert.NotNull(Find("Resume"));
		// Resume keeps the panel up, and time restarts only after 0.1 seconds.
		Run("wait 0.1");
		Assert.Null(Find("Resume"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Escape_backs_out_of_each_menu_and_pauses_and_resumes_play()
	{
		Begin();
		// Each Escape closes the top menu: the shop, settings, credits back to settings, then
		// settings back to the start panel.
		Run("click Play", "key Escape");
		Assert.Null(Find("AllGoldTxt"));
		Run("click Settings", "key Escape");
		Assert.Null(Find("Musicc"));
		Run("click Settings", "click Credits", "key Escape");
		Assert.NotNull(Find("Musicc"));
		Run("key Escape");
		Assert.Null(Find("Musicc"));
		Assert.Equal(0, Data.status);

		Play();
		// In play, Escape pauses (status 5), a second Escape resumes after the short delay (status
		// 7), and a third pauses again.
		Run("key Escape");
		Assert.Equal(5, Data.status);
		Assert.NotNull(Find("Resume"));
		Run("key Escape", "wait 0.2");
		Assert.Equal(7, Data.status);
		Assert.Null(Find("Resume"));
		Run("key Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Find("Resume"));
	}

	[Fact]
	public void Menu_asks_and_its_Yes_reloads_to_the_start_panel()
	{
		Begin();
		Play();
		// Menu and Retry each ask for confirmation; No only closes the prompt.
		Run("click btPause", "click Menu");
		Assert.NotNull(Find("MenuYes"));
		Run("click MenuNo");
		Assert.Null(Find("MenuYes"));
		Run("click Menu", "click MenuYes");
		Assert.NotNull(Find("StartPanel"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void Retry_asks_and_its_Yes_reloads_straight_into_play()
	{
		Begin();
		Play();
		Run("click btPause", "click Retry");
		Assert.NotNull(Find("RetryYes"));
		Run("click RetryNo");
		Assert.Null(Find("RetryYes"));
		// RetryYes reloads without the start panel, at full speed, with the score reset to 0.
		Run("click Retry", "click RetryYes");
		Assert.Null(Find("StartPanel"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Data.score);
	}
}
