using UnityEngine;
using Xunit;

// One short test for each tool's step, through the scripts as the scene joins them.
public class JobTests {
	[Fact]
	public void Scan_ShowsEachSpot_ThenFadesThemAndHandsOnAt3s() {
		Spa_Control control = Scene.Begin("nhac_kinhlup", "nhac_truocbangbo");
		GameObject a = Scene.Spot("xq", 0), b = Scene.Spot("xq", 2);
		xquang scan = Scene.Step<xquang>("mouse1", "xq", 2);
		scan.intImage = 4;
		Assert.Equal(0f, Scene.Opacity(a));
		Scene.Touch(scan, a);
		Assert.Equal(1f, Scene.Opacity(a));
		Assert.Equal(1, Scene.Played("nhac_kinhlup"));
		Scene.Touch(scan, b);
		Engine.Run(2.9f);
		Assert.InRange(Scene.Opacity(a), 0.01f, 0.99f);
		Assert.Equal(0, control.intMouse);
		Assert.Equal(0, Scene.Played("nhac_truocbangbo"));
		Engine.Run(0.2f);
		Assert.Equal(2, control.intMouse);
		Assert.Equal(4, control.intImage);
		Assert.Equal(1, Scene.Played("nhac_truocbangbo"));
		Scene.NextStepKeeps(control);
		Assert.Equal(1, Scene.Played("nhac_truocbangbo"));
		Engine.Run(4f);
		Assert.Equal(0f, Scene.Opacity(b));
	}

	[Fact]
	public void SecondScan_HandsOnAndOpensTheIndexFinger() {
		Spa_Control control = Scene.Begin("nhac_kinhlup");
		GameObject finger = Scene.Obj("Tong/BanTay/taysap/bantaysap/collider_ngontro", false);
		GameObject spot = Scene.Spot("xq1", 0);
		xquang1_vacham scan = Scene.Step<xquang1_vacham>("mouse17", "xq1", 0);
		scan.intMuiten = 5;
		Scene.Touch(scan, spot);
		Engine.Run(3.1f);
		Assert.Equal(5, control.intMuiten);
		Assert.True(finger.collider2D.enabled);
	}

	[Fact]
	public void Bandage_ShowsOnContact_ThenFadesAndHidesItsStagesWounds() {
		Spa_Control control = Scene.Begin("nhac_danbang");
		GameObject wound0 = Scene.Obj("bantay/rachda_0"), wound1 = Scene.Obj("bantay/rachda_1"), other = Scene.Obj("bantay/ngontaytham_1");
		GameObject a = Scene.Spot("bang", 0), b = Scene.Spot("bang", 2);
		banggian_vacham bandage = Scene.Step<banggian_vacham>("mouse7", "bang", 8);
		Scene.Touch(bandage, a);
		Assert.Equal(1f, Scene.Opacity(a));
		Assert.Equal(1, Scene.Played("nhac_danbang"));
		Scene.Touch(bandage, b);
		Engine.Run(2.9f);
		Assert.False(wound0.activeSelf || wound1.activeSelf);
		Assert.True(other.activeSelf);
		Assert.Equal(0, control.intMouse);
		Engine.Run(0.2f);
		Assert.Equal(8, control.intMouse);
		Scene.NextStepKeeps(control);
		Engine.Run(4f);
		Assert.Equal(0f, Scene.Opacity(a));
	}

	[Fact]
	public void Ice_UnderMouse8_HidesTheBruisedFingers() {
		Spa_Control control = Scene.Begin("nhac_chuomda");
		GameObject bruise1 = Scene.Obj("bantay/ngontaytham_1"), bruise2 = Scene.Obj("bantay/ngontaytham_2");
		GameObject spot = Scene.Spot("da", 0);
		da_vacham ice = Scene.Step<da_vacham>("mouse8", "da", 10);
		Scene.Touch(ice, spot);
		Assert.Equal(1f, Scene.Opacity(spot));
		Engine.Run(3.1f);
		Assert.False(bruise1.activeSelf || bruise2.activeSelf);
		Assert.Equal(10, control.intMouse);
		Scene.NextStepKeeps(control);
	}

	[Fact]
	public void Cream_HandsOnAt1Point1s() {
		Spa_Control control = Scene.Begin("nhac_xoathuoc");
		GameObject spot = Scene.Spot("kem", 0);
		kem_vacham cream = Scene.Step<kem_vacham>("mouse28", "kem", 31);
		Scene.Touch(cream, spot);
		Scene.HandsOnAt(control, 1.1f, 31);
	}

	[Fact]
	public void Scissors_CutEachSpot_LeaveADamCopyAndDestroyTheSpots() {
		Spa_Control control = Scene.Begin("nhac_keocat");
		GameObject dam = new GameObject("dam");
		GameObject a = Scene.Spot("keo", 0), b = Scene.Spot("keo", 2);
		keo_vacham scissors = Scene.Step<keo_vacham>("mouse20", "keo", 21);
		scissors.dam = dam;
		Scene.Touch(scissors, a);
		Assert.Equal(0f, Scene.Opacity(a));
		Assert.Equal("keo", Scene.Animation(scissors));
		Assert.Equal(1, Scene.Played("nhac_keocat"));
		Assert.Equal(a.transform.position.x, GameObject.Find("dam(Clone)").transform.position.x);
		Engine.Run(1f);
		Scene.Touch(scissors, b);
		Assert.Null(GameObject.Find("keo0"));
		Scene.HandsOnAt(control, 1f, 21);
	}

	[Fact]
	public void CuttingTheWound_FadesTheMaskOneStepACut() {
		Spa_Control control = Scene.Begin("nhac_keocat");
		GameObject mask = Scene.Spot("mask", 0);
		cat_vetthuong cut = Scene.Tool<cat_vetthuong>("mouse27");
		cut.maskObj = mask;
		cut.countCollision = 4;
		cut.fromToFade = new Vector2(1f, 0.2f);
		cut.intMouse = 28;
		cut.intMask = 2;
		Engine.Frame();
		Scene.Touch(cut, mask);
		Scene.Touch(cut, mask);
		Engine.Run(1f);
		Assert.Equal(0.6f, Scene.Opacity(mask), 3);
		Assert.Equal(0, control.intMouse);
		Scene.Touch(cut, mask);
		Scene.Touch(cut, mask);
		Assert.False(mask.collider2D.enabled);
		Assert.Equal(28, control.intMouse);
		Assert.Equal(2, control.intMask);
		Engine.Run(1f);
		Assert.Equal(0.2f, Scene.Opacity(mask), 3);
	}

	[Fact]
	public void Spray_FadesTheMask_ThenReturnsToTheHandAndOpensTheMiddleFinger() {
		Spa_Control control = Scene.Begin("nhac_binhxit");
		GameObject tong = Scene.Obj("Tong"), exit = Scene.Obj("Tong2/button/btn_exit", false), ngontro = Scene.Obj("Tong2/ngontro");
		GameObject finger = Scene.Obj("Tong/BanTay/taysap/bantaysap/collider_ngongiua", false);
		tong.transform.localScale = new Vector3(0f, 0f, 0f);
		GameObject mask = Scene.Spot("mask", 0);
		xitkhuan_vacham spray = Scene.Tool<xitkhuan_vacham>("mouse26");
		spray.maskObj = mask;
		spray.countCollision = 2;
		spray.fromToFade = new Vector2(1f, 0f);
		spray.intMuiten = 4;
		spray.intMask = 3;
		Engine.Frame();
		Scene.Touch(spray, mask);
		Assert.Equal("xitkhuan", Scene.Animation(spray));
		Scene.Touch(spray, mask);
		Assert.True(exit.collider2D.enabled);
		Assert.Equal(4, control.intMuiten);
		Assert.Equal(3, control.intMask);
		Engine.Run(2f);
		Assert.Equal(1f, tong.transform.localScale.x);
		Assert.False(ngontro.activeSelf);
		Assert.True(finger.collider2D.enabled);
		Assert.Equal(9, control.intMuiten);
		Assert.Equal(101, control.intImage);
	}

	[Fact]
	public void Wiping_ClearsOneSpotAtATime_2sAfterContact() {
		Spa_Control control = Scene.Begin("nhac_khanlau");
		GameObject a = Scene.Spot("khan", 0), b = Scene.Spot("khan", 2);
		khanlau_vacham wipe = Scene.Step<khanlau_vacham>("mouse2", "khan", 3);
		Scene.Touch(wipe, a);
		Scene.Touch(wipe, b);
		Assert.True(b.collider2D.enabled);
		Engine.Run(1.9f);
		Assert.Equal(2, wipe.count);
		Engine.Run(0.2f);
		Assert.Equal(1, wipe.count);
		Assert.True(Scene.Opacity(a) < 1f);
		Scene.Touch(wipe, b);
		Engine.Run(2.1f);
		Assert.Equal(3, control.intMouse);
		Assert.Null(GameObject.Find("khan2"));
	}

	[Fact]
	public void Medicine_PlaysThuocAndPassesTheMask() {
		Spa_Control control = Scene.Begin("nhac_racbot");
		GameObject spot = Scene.Spot("thuoc", 0);
		thuoc_vacham medicine = Scene.Step<thuoc_vacham>("mouse3", "thuoc", 7);
		medicine.intMask = 1;
		Scene.Touch(medicine, spot);
		Assert.Equal("thuoc", Scene.Animation(medicine));
		Assert.Equal(1, Scene.Played("nhac_racbot"));
		Scene.HandsOnAt(control, 2f, 7);
		Assert.Equal(1, control.intMask);
		Assert.Equal("Idle", Scene.Animation(medicine));
	}

	[Fact]
	public void Syringe_SwapsTheHandAt1s_AndHandsOnAt2Point5s() {
		Spa_Control control = Scene.Begin("nhac_xilanh");
		GameObject bantay = Scene.Obj("bantay"), bantaysap = Scene.Obj("taysap/bantaysap");
		Animator animator = bantaysap.AddComponent<Animator>();
		animator.enabled = false;
		GameObject spot = Scene.Spot("kim", 0);
		kimtiem_vacham syringe = Scene.Step<kimtiem_vacham>("mouse10", "kim", 16);
		Scene.Touch(syringe, spot);
		Assert.Equal("tiem", Scene.Animation(syringe));
		Engine.Run(0.9f);
		Assert.True(bantay.activeSelf);
		Engine.Run(0.2f);
		Assert.False(bantay.activeSelf);
		Assert.True(animator.enabled);
		Scene.HandsOnAt(control, 1.4f, 16);
	}

	[Fact]
	public void Injection_FadesEachSpotOver1Point5s_AndHandsOnAt1Point5s() {
		Spa_Control control = Scene.Begin("nhac_xilanh");
		GameObject a = Scene.Spot("tiem", 0), b = Scene.Spot("tiem", 2);
		tiem_vacham injection = Scene.Step<tiem_vacham>("mouse22", "tiem", 25);
		Scene.Touch(injection, a);
		Engine.Run(0.7f);
		Assert.InRange(Scene.Opacity(a), 0.4f, 0.6f);
		Engine.Run(0.8f);
		Assert.Equal(0f, Scene.Opacity(a));
		Scene.Touch(injection, b);
		Scene.HandsOnAt(control, 1.5f, 25);
	}

	[Fact]
	public void Tweezers_LeaveDamCopies_ThenSwapTheFace() {
		Spa_Control control = Scene.Begin("nhac_nhogai", "nhac_saunhogai");
		GameObject mat = Scene.Obj("anim_tong/anim_mat"), matnham = Scene.Obj("anim_tong/anim_matnham");
		matnham.SetActive(false);
		GameObject dam = new GameObject("dam");
		dam.tag = "dam";
		GameObject a = Scene.Spot("nhip", 0), b = Scene.Spot("nhip", 2);
		nhip_vacham tweezers = Scene.Step<nhip_vacham>("mouse21", "nhip", 22);
		tweezers.dam = dam;
		Scene.Touch(tweezers, a);
		Assert.Equal("nhip", Scene.Animation(tweezers));
		Engine.Run(1f);
		Scene.Touch(tweezers, b);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("dam").Length);
		Assert.Equal(22, control.intMouse);
		Assert.Equal(1, Scene.Played("nhac_saunhogai"));
		Assert.False(mat.activeSelf);
		Assert.True(matnham.activeSelf);
	}

	[Fact]
	public void PaperRoll_NeedsBothFingers_AndEachShowsItsOwnList() {
		Spa_Control control = Scene.Begin("nhac_danbang");
		GameObject paper1 = Scene.Spot("giay1", 10), paper2 = Scene.Spot("giay2", 12);
		GameObject index = Scene.Spot("ngontro", 0), ring = Scene.Spot("ngonaput", 2);
		cuongiay_vacham roll = Scene.Tool<cuongiay_vacham>("mouse12");
		roll.collisionName1 = "giay1";
		roll.collisionName2 = "giay2";
		roll.intMouse = 17;
		Engine.Frame();
		Engine.Run(0.5f);
		Scene.Touch(roll, index);
		Engine.Run(5f);
		Assert.Equal(1f, Scene.Opacity(paper1));
		Assert.Equal(0f, Scene.Opacity(paper2));
		Assert.Equal(0, control.intMouse);
		Scene.Touch(roll, ring);
		Engine.Run(0.6f);
		Assert.Equal(1f, Scene.Opacity(paper2));
		Engine.Run(2.5f);
		Assert.Equal(17, control.intMouse);
		Scene.Touch(roll, paper1);
		Assert.Equal(17, control.intMouse);
		Scene.NextStepKeeps(control);
	}

	[Fact]
	public void ClickOnTheIndexFinger_HidesTheHandAndShowsTheFinger() {
		Spa_Control control = Scene.Begin();
		GameObject tong = Scene.Obj("Tong"), ngontro = Scene.Obj("Tong2/ngontro");
		ngontro.SetActive(false);
		GameObject finger = Scene.Obj("Tong/BanTay/taysap/bantaysap/collider_ngontro", true);
		click_ngontay click = finger.AddComponent<click_ngontay>();
		click.intMouse = 20;
		Engine.Frame();
		Engine.Click(finger);
		Assert.Equal(0f, tong.transform.localScale.x);
		Assert.True(ngontro.activeSelf);
		Assert.Equal(20, control.intMouse);
	}
}
