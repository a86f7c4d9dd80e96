/*
 * Drives the menu scene through typed commands against one shared static engine world, and checks
 * labels, shown buttons and saved preferences. Each test sets preferences, opens the menu on a
 * saved gun, runs click, drag and wait commands, then reads labels or looks objects up by name.
 * The constructor wipes the preferences and time scale first, so no test depends on what another
 * left behind. Waits are part of the expected behaviour: several asserts only pass after enough
 * seconds have been stepped.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The menu through the start's scenes and typed commands.</summary>
public class MenuTests
{
	public MenuTests()
	{
		// Every test starts from empty preferences and a time scale of one, so a value saved or a
		// pause left by an earlier test cannot change the next one.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
	}

	/// <summary>
	/// Commands run in the given order, so a "wait" only steps time after every command listed
	/// before it.
	/// </summary>
	internal static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Command(command);
		}
	}

	/// <summary>
	/// Reads the first label found under the named object, which is why button captions can be
	/// checked by the button's name.
	/// </summary>
	internal static string Text(string name) => Program.Find(name).transform.GetComponentInChildren<UILabel>().text;

	internal static bool Shown(string name) => Program.Find(name) != null;

	static void Open(int gunNum)
	{
		// The gun is saved before Start so the menu opens on that gun rather than on any earlier
		// selection.
		PlayerPrefs.SetInt("gunNum", gunNum);
		Program.Start();
	}

	[Fact]
	public void OpenShowsBestCoinsAndTheSavedGun()
	{
		PlayerPrefs.SetInt("maxHeight", 1234);
		Open(0);
		Assert.Equal("Best : 1234", Text("BestScoreLabel"));
		// With no coinNum saved, the menu is expected to show this starting balance.
		Assert.Equal("8000000", Text("CoinLabel"));
		Assert.Equal("Pistol", Text("GunNameLabel"));
		Assert.True(Shown("PlayBtn"));
		Assert.False(Shown("PriceBtn") || Shown("MoneyBtn") || Shown("VideoBtn"));
	}

	[Fact]
	public void AnyLocaleReadsTheGunDataAlike()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// French formatting uses a comma as the decimal mark, so gun data must give the same
		// result whatever the current culture is.
		CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
		try
		{
			Open(0);
			Assert.True(Shown("PlayBtn"));
			Run("click PlayBtn", "wait 0.6", "click Tap", "wait 0.35", "click Tap");
			Assert.Equal(6, GunController._instance.bulletNum);
		}
		finally
		{
			// Restoring the culture in finally keeps a failed assert from leaving French
			// formatting for later tests.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void AGunNotOwnedShowsOnlyItsNonzeroBuyButtons()
	{
		Open(6);
		Assert.False(Shown("PlayBtn") || Shown("VideoBtn"));
		Assert.Equal("30000", Text("PriceBtn"));
		Assert.Equal("$ 2", Text("MoneyBtn"));
		Open(7);
		Assert.False(Shown("PriceBtn"));
		Assert.Equal("0/10", Text("VideoBtn"));
	}

	[Fact]
	public void GunsAlwaysOwnedOrBoughtShowPlay()
	{
		Open(8);
		Assert.True(Shown("PlayBtn"));
		Assert.Equal(1, PlayerPrefs.GetInt("Golden Gun"));
		PlayerPrefs.SetInt("Revolver", 1);
		Open(1);
		Assert.True(Shown("PlayBtn"));
		Assert.False(Shown("PriceBtn"));
	}

	[Fact]
	public void DragSnapsToTheNearestGunAndSavesIt()
	{
		Open(0);
		Run("drag -430", "wait 0.5");
		// The asserts pair -400 with gun 2, so guns sit 200 apart and a drag to -430 snaps to the
		// nearer -400.
		Assert.Equal(-400, Program.Find("ScrollView").transform.localPosition.x);
		Assert.Equal(2, PlayerPrefs.GetInt("gunNum"));
		Assert.Equal("Shotgun", Text("GunNameLabel"));
		Assert.Equal("5000", Text("PriceBtn"));
	}

	[Fact]
	public void DragPastEitherEndSnapsToThatEnd()
	{
		Open(0);
		Run("drag -5000", "wait 1");
		// The drag goes far past the last gun, so the view is expected to stop at the end rather
		// than follow the drag.
		Assert.Equal(-1800, Program.Find("ScrollView").transform.localPosition.x);
		Assert.Equal("Rocket", Text("GunNameLabel"));
		Run("drag 5000", "wait 1");
		Assert.Equal(0, Program.Find("ScrollView").transform.localPosition.x);
		Assert.Equal(0, PlayerPrefs.GetInt("gunNum"));
	}

	[Fact]
	public void SettingsOpenToggleAndClose()
	{
		Open(0);
		Run("click SettingBtn", "wait 0.3");
		Assert.True(Shown("SettingView"));
		Assert.False(Shown("ScrollView"));
		Run("click SoundsBtn");
		Assert.Equal("Sounds:ON", Text("SoundsBtn"));
		Run("click SoundsBtn", "click VibrationBtn", "click RestoreBtn");
		Assert.Equal("Sounds:OFF", Text("SoundsBtn"));
		Assert.Equal("Vibration:ON", Text("VibrationBtn"));
		Assert.Equal("Restore:ON", Text("RestoreBtn"));
		Run("click CloseBtn", "wait 0.1");
		Assert.False(Shown("SettingView"));
		Assert.True(Shown("ScrollView"));
	}

	[Fact]
	public void PriceBuyTakesTheCoinsAndOwnsTheGun()
	{
		Open(2);
		Run("click PriceBtn");
		// 8000000 minus the 5000 price leaves 7995000, saved as soon as the button is clicked.
		Assert.Equal(7995000, PlayerPrefs.GetInt("coinNum"));
		Assert.Equal(1, PlayerPrefs.GetInt("Shotgun"));
		Run("wait 0.3");
		// The coin label only changes after the wait, even though the saved value is already
		// updated.
		Assert.Equal("7995000", Text("CoinLabel"));
		Assert.True(Shown("PlayBtn"));
		Assert.False(Shown("PriceBtn"));
	}

	[Fact]
	public void APriceEqualToTheCoinsLeavesNone()
	{
		PlayerPrefs.SetInt("coinNum", 5000);
		Open(2);
		Run("click PriceBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("coinNum"));
	}

	[Fact]
	public void TooFewCoinsOrShopBtnOpenTheShop()
	{
		Open(5);
		Run("click PriceBtn", "wait 0.2");
		// After 0.2 seconds the shop is still hidden; it only appears once 0.3 seconds have
		// passed.
		Assert.False(Shown("ShopView"));
		Run("wait 0.1");
		Assert.True(Shown("ShopView"));
		Assert.False(Shown("ScrollView"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sniper"));
		Run("click CloseBtn", "wait 0.1", "click ShopBtn", "wait 0.3");
		Assert.True(Shown("ShopView"));
		Assert.Equal("8000000", Text("CoinLabel"));
	}

	[Fact]
	public void PlaySpinsTheGunAndLoadsMain()
	{
		PlayerPrefs.SetInt("Revolver", 1);
		Open(1);
		Run("click PlayBtn", "wait 0.1");
		Assert.True(Program.Find("Gun1002").transform.localEulerAngles.z < 0);
		Assert.Equal(1, PlayerPrefs.GetInt("gunNum"));
		Assert.Equal(8000000, PlayerPrefs.GetInt("coinNum"));
		Run("wait 0.2");
		// The Root-tagged object is expected to be gone 0.3 seconds after Play, before the main
		// scene's objects appear.
		Assert.Null(GameObject.FindGameObjectWithTag("Root"));
		Run("wait 0.3");
		Assert.True(Shown("GameManager") && Shown("Gun"));
	}
}
