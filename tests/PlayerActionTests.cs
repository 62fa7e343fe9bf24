/*
 * Checks the player's meters and attacks: the hoa chao form, darts, the special skill, the sword,
 * and Enemy5's arrows. A meter runs down over time and then enables its touch box. A tap on that
 * box acts; a tap on a box whose meter is not empty only logs that the box is off. ChaoForm is the
 * shared start for the tests that need the form already on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The hoa chao form, darts, the special skill, the sword and Enemy5's arrows.</summary>
public class PlayerActionTests : GameTest
{
	/// <summary>The full-devil upgrade empties the hoa chao meter at play; the tap starts the chao form.</summary>
	void ChaoForm()
	{
		// 250 is PriceBT4's full price, so no other upgrade is bought.
		Begin(gold: 250);
		Run("click Play", "click PriceBT4", "click Go", "click YesHow", "tap HoachaoControl");
	}

	[Fact]
	public void An_empty_hoa_chao_meter_enables_its_box_and_a_tap_starts_the_chao_form_for_15_seconds()
	{
		Begin(gold: 250);
		Run("click Play", "click PriceBT4", "click Go", "click YesHow");
		Assert.True(Find("HoachaoControl").GetComponent<Button>().enabled);
		Assert.NotNull(Find("Ef_Hoachao"));
		Run("tap HoachaoControl");
		Assert.True(PlayerController.checkhoachaoup);
		Assert.False(HoachaoControl.hoachaobox.enabled);
		Assert.NotNull(Find("nendenChao"));
		Assert.Contains("HOACHAO", Playing());
		// Shortly after the tap the avatar changes to the chao face.
		Run("wait 0.4");
		Assert.Equal("avachar2", Image("AvatarImage").sprite.name);
		// The form is still on at 14.4 seconds and off by 15.4. Then the avatar, the effect and
		// checkanim return to normal.
		Run("wait 14");
		Assert.True(PlayerController.checkhoachaoup);
		Run("wait 1");
		Assert.False(PlayerController.checkhoachaoup);
		Assert.Null(Find("nendenChao"));
		Assert.Equal("avachar1", Image("AvatarImage").sprite.name);
		Assert.Equal(1, PlayerController.checkanim);
	}

	[Fact]
	public void Taps_do_nothing_while_their_meters_are_not_empty()
	{
		Begin();
		Play();
		Run("tap HoachaoControl", "tap DartsControl");
		// Each refused tap logs the off message once, so two taps give two.
		Assert.Equal(2, output.ToString().Split("its touch box is off").Length - 1);
		Assert.False(PlayerController.checkhoachaoup);
		Assert.Null(Find("Darts(Clone)"));
	}

	[Fact]
	public void The_darts_meter_empties_in_five_seconds_and_a_tap_throws_a_dart_to_the_right()
	{
		Begin();
		Play();
		// At 1.6 seconds the darts meter is not ready; by 5.1 seconds it is.
		Run("wait 1.6");
		Assert.False(PlayerController.clickdarts);
		Run("wait 3.5");
		Assert.True(DartsControl.boxdarts.enabled);
		Run("tap DartsControl");
		var dart = Find("Darts(Clone)").transform;
		Assert.Contains("DARTS", Playing());
		Assert.False(DartsControl.boxdarts.enabled);
		// Right after the throw the meter refills to nearly full.
		Assert.InRange(Image("DartsIm").fillAmount, 0.95f, 1f);
		float x = dart.position.x;
		Run("wait 0.2");
		// The dart moves right by more than 3 units in 0.2 seconds and is gone within about 1.2
		// seconds.
		Assert.True(dart.position.x > x + 3f);
		Run("wait 1");
		Assert.False(dart.gameObject.activeInHierarchy);
	}

	[Fact]
	public void The_darts_meter_empties_in_a_second_and_a_half_in_chao_form()
	{
		ChaoForm();
		Run("wait 1.6");
		Assert.True(PlayerController.clickdarts);
	}

	[Fact]
	public void In_chao_form_the_special_meter_empties_and_a_tap_makes_the_skill_box_kill()
	{
		ChaoForm();
		// In chao form the special meter is ready after about 3 seconds.
		Run("wait 3.1");
		Assert.True(SpecialControl.sphSpecial.enabled);
		var enemy = WaitFor("Enemy3(Clone)");
		Run("tap SpecialControl");
		Assert.Equal(14, PlayerController.checkanim);
		Assert.Equal(1f, Image("SpecialIm").fillAmount);
		// The Skill box kills like the sword, paying Enemy3's 2 gold, and the skill animation ends
		// within 0.5 seconds.
		Run("touch Enemy3(Clone) Skill");
		Assert.Equal(2, Data.gold);
		Assert.Equal("Dead3", enemy.GetComponent<Animator>().state);
		Run("wait 0.5");
		Assert.Equal(1, PlayerController.checkanim);
		Assert.False(PlayerController.checkskillspecial);
	}

	[Fact]
	public void The_special_meter_stays_full_outside_chao_form()
	{
		Begin();
		Play();
		// Outside chao form, a tap after 3.5 seconds changes nothing.
		Run("wait 3.5", "tap SpecialControl");
		Assert.Equal(1f, Image("SpecialIm").fillAmount);
		Assert.NotEqual(14, PlayerController.checkanim);
	}

	[Fact]
	public void An_enemy_in_the_hit_zone_makes_the_player_slash_with_the_sword_for_a_moment()
	{
		Begin();
		Play();
		WaitFor("Enemy3(Clone)");
		// The sword's collider is on only while the slash lasts, about 0.3 seconds.
		Run("touch Enemy3(Clone) HitZone");
		Assert.Equal(12, PlayerController.checkanim);
		Assert.True(Find("Sword").GetComponent<BoxCollider2D>().enabled);
		Assert.Contains("SLASH", Playing());
		Run("wait 0.3");
		Assert.False(Find("Sword").GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(1, PlayerController.checkanim);
	}

	[Fact]
	public void In_chao_form_the_slash_is_the_chao_sword_with_its_effect()
	{
		ChaoForm();
		WaitFor("Enemy3(Clone)");
		Run("touch Enemy3(Clone) HitZone");
		Assert.Equal(10, PlayerController.checkanim);
		Assert.NotNull(Find("Slashchao(Clone)"));
		// In chao form SwordChao is the box that kills.
		Run("touch Enemy3(Clone) SwordChao");
		Assert.Equal(2, Data.gold);
		Run("wait 0.3");
		Assert.Equal(1, PlayerController.checkanim);
		Assert.Null(Find("Slashchao(Clone)"));
		Assert.False(Find("SwordChao").GetComponent<PolygonCollider2D>().enabled);
	}

	[Fact]
	public void Enemy5_shoots_an_arrow_that_hurts_the_player_and_that_a_dart_breaks_with_a_spark()
	{
		Begin();
		Play();
		WaitFor("Enemy5(Clone)");
		Run("touch Enemy5(Clone) ArrowZone");
		var arrow = Find("Arrow(Clone)").transform;
		Assert.Contains("ENEMYDAME", Playing());
		float x = arrow.position.x;
		Run("wait 0.5");
		// The arrow flies left, more than 2 units in 0.5 seconds.
		Assert.True(arrow.position.x < x - 2f);
		Run("touch Arrow(Clone) Player");
		Assert.Equal(0.9f, HealthIm.cooldown.fillAmount, 4);
		Assert.Contains("HITARROW", Playing());
		Assert.Equal("avachar1kill", Image("AvatarImage").sprite.name);
		Assert.False(arrow.gameObject.activeInHierarchy);

		Run("touch Enemy5(Clone) ArrowZone");
		Throw();
		// While a dart keeps touching the arrow the spark shows; a plain touch removes the arrow.
		Run("touch Darts(Clone) Arrow(Clone) stay");
		Assert.NotNull(Find("slashardarts"));
		Run("touch Darts(Clone) Arrow(Clone)");
		Assert.Null(Find("Arrow(Clone)"));
	}
}
