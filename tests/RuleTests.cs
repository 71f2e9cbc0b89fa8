/*
 * Checks, through the Scene helpers and the Engine clock, how the tool scripts react to the spots
 * they touch. Each test begins a fresh scene with its sound clips and builds spots and a tool with
 * Scene.Step. It then drags the tool with Scene.Touch, advances time with Engine.Run, and asserts
 * on counters, colliders, animation state and the loaded level.
 */
using System;
using UnityEngine;
using Xunit;

// The rules and branches that the steps rest on.
public class RuleTests {
	[Fact]
	public void ASpotTouchedAgainCountsOnce_AndAnotherTagChangesNothing() {
		Scene.Begin("nhac_kinhlup");
		// Spots sit at x 0, 2 and 4, so each Touch reaches only the spot it moves the tool onto.
		GameObject a = Scene.Spot("xq", 0), b = Scene.Spot("xq", 2), other = Scene.Spot("bang", 4);
		xquang scan = Scene.Step<xquang>("mouse1", "xq", 0);
		Scene.Touch(scan, a);
		Scene.Touch(scan, a);
		Scene.Touch(scan, other);
		Assert.Equal(1, scan.count);
		Assert.Equal(1, Scene.Played("nhac_kinhlup"));
		Assert.True(other.collider2D.enabled);
		Assert.True(b.collider2D.enabled);
	}

	[Theory]
	[InlineData(typeof(keo_vacham), 1f)]
	[InlineData(typeof(nhip_vacham), 1f)]
	[InlineData(typeof(tiem_vacham), 0.5f)]
	[InlineData(typeof(kimtiem_vacham), 0.5f)]
	public void ToolsTakeNoSecondSpotUntilSetEnable(Type script, float wait) {
		Scene.Begin("nhac_keocat", "nhac_nhogai", "nhac_xilanh");
		GameObject a = Scene.Spot("s", 0), b = Scene.Spot("s", 2), c = Scene.Spot("s", 4);
		// Step is generic, so reflection closes it over the theory's script type; it is static,
		// hence the null target.
		MonoBehaviour tool = (MonoBehaviour)typeof(Scene).GetMethod("Step").MakeGenericMethod(script).Invoke(null, new object[] { "mouse5", "s", 0 });
		// Each tool script gets an object in its dam field before any touch.
		script.GetField("dam").SetValue(tool, new GameObject("dam"));
		Scene.Touch(tool, a);
		Scene.Touch(tool, b);
		Assert.True(b.collider2D.enabled);
		Assert.Equal(2, script.GetField("count").GetValue(tool));
		// The wait comes from InlineData: 1 s for two scripts, 0.5 s for the other two.
		Engine.Run(wait);
		Assert.Equal("Idle", Scene.Animation(tool));
		Scene.Touch(tool, b);
		// After the wait, touching b again counts afresh, so count reads 1 rather than 3.
		Assert.Equal(1, script.GetField("count").GetValue(tool));
	}

	[Fact]
	public void BandageUnderMouse31_OpensTheExitAndLaterTheLittleFinger() {
		Spa_Control control = Scene.Begin("nhac_danbang");
		GameObject tong = Scene.Obj("Tong"), exit1 = Scene.Obj("Tong2/button/btn_exit1", false);
		GameObject ngongiua = Scene.Obj("Tong2/ngongiua"), wound = Scene.Obj("Tong2/ngongiua/vt_5");
		GameObject finger = Scene.Obj("Tong/BanTay/taysap/bantaysap/collider_ngonut", false);
		// Tong starts at scale zero, so the later check shows it brought back to 1.
		tong.transform.localScale = Vector3.zero;
		GameObject spot = Scene.Spot("bang", 0);
		banggian_vacham bandage = Scene.Step<banggian_vacham>("mouse31", "bang", 0);
		Scene.Touch(bandage, spot);
		// At 2.6 s the exit is open but the finger collider is still off; it turns on within 3 s
		// more.
		Engine.Run(2.6f);
		Assert.True(exit1.collider2D.enabled);
		Assert.False(wound.activeSelf);
		Assert.False(finger.collider2D.enabled);
		Engine.Run(3f);
		Assert.Equal(1f, tong.transform.localScale.x);
		Assert.Equal(6.12f, ngongiua.transform.position.x);
		Assert.True(finger.collider2D.enabled);
		Assert.Equal(10, control.intMuiten);
		Assert.Equal(102, control.intImage);
	}

	[Fact]
	public void BandageUnderMouse34_AsksForLevelStep3At4s() {
		Scene.Begin("nhac_danbang");
		GameObject wound = Scene.Obj("ngonut/vt_8");
		GameObject spot = Scene.Spot("bang", 0);
		banggian_vacham bandage = Scene.Step<banggian_vacham>("mouse34", "bang", 0);
		Scene.Touch(bandage, spot);
		// 3.9 s and then 0.2 s bracket the 4 s mark at which step3 loads.
		Engine.Run(3.9f);
		Assert.False(wound.activeSelf);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("step3", Application.loadedLevelName);
	}
}
