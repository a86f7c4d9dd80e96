/*
 * Drives a round end to end: each test starts from wiped saved values and normal time and plays
 * from the menu's PlayBtn. It then mixes text commands with direct writes to the gun's position
 * and fields, and asserts on GunController, PlayerPrefs and the scene's objects.
 */
using UnityEngine;
using Xunit;
using static MenuTests;

/// <summary>A round started from the menu's PlayBtn.</summary>
public class GameTests
{
	readonly Transform gun;

	public GameTests()
	{
		// PlayerPrefs and Time.timeScale are static, so a saved best or a pause would otherwise
		// carry into the next test.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Program.Start();
		Run("click PlayBtn", "wait 0.6");
		gun = Program.Find("Gun").transform;
	}

	static GunController Gun => GunController._instance;

	[Fact]
	public void ATapFiresOneBulletAndKicksTheGunUp()
	{
		float y = gun.localPosition.y;
		Run("click Tap");
		// After DeleteAll gunNum is 0, and that gun's clip of 8 leaves 7 after one shot.
		Assert.Equal(7, Gun.bulletNum);
		Run("wait 0.25");
		Assert.True(gun.localPosition.y > y + 100);
		Assert.True(gun.localEulerAngles.z < -90);
		Run("wait 0.6");
		Assert.True(Gun.velocity < 0);
	}

	[Fact]
	public void NoShotWithAnEmptyClipTooSoonOrWhilePaused()
	{
		// The second tap comes a frame after the first, before fireTime has grown back to
		// firingRate, so it fires nothing.
		Run("click Tap", "click Tap");
		Assert.Equal(7, Gun.bulletNum);
		Gun.bulletNum = 0;
		Run("wait 0.4");
		float velocity = Gun.velocity;
		Run("click Tap");
		Assert.True(Gun.velocity < velocity);
		Gun.bulletNum = 5;
		Run("click PauseBtn", "click Tap");
		Assert.Equal(5, Gun.bulletNum);
	}

	[Fact]
	public void AFallEndsTheRoundAndTheMenuShowsTheBest()
	{
		Run("click Tap", "wait 0.2");
		Assert.NotEqual("0", Program.Find("HeightLabel").GetComponent<UILabel>().text);
		Run("wait 4");
		int best = PlayerPrefs.GetInt("maxHeight");
		Assert.True(best > 200);
		Assert.Equal("Best : " + best, Text("BestScoreLabel"));
	}

	[Fact]
	public void TheBestIsSavedOnlyWhenHigher()
	{
		PlayerPrefs.SetInt("maxHeight", 99999);
		Run("click Tap", "wait 4");
		Assert.True(Shown("Menu"));
		Assert.Equal(99999, PlayerPrefs.GetInt("maxHeight"));
	}

	[Fact]
	public void StagePiecesShowNearTheGunAndGoOnForever()
	{
		Run("wait 0.3");
		Transform coins = Program.Find("CoinStage").transform;
		Assert.Equal(600, coins.localPosition.y);
		Assert.Equal("CoinLight", coins.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName);
		Transform infinite = Program.Find("GameManager").transform.Find("InfiniteStage");
		Assert.Equal(4000, infinite.localPosition.y);
		Assert.False(infinite.GetChild(0).gameObject.activeSelf);
		gun.localPosition = new Vector3(0, 6700, 0);
		Gun.velocity = 0;
		Run("wait 0.35");
		// The engine detaches objects destroyed in a frame at that frame's end, and a detached
		// object's parent is null.
		Assert.Null(infinite.parent);
		Assert.Null(coins.parent);
		// StartInfiniteGame adds the gun's height to each offset, so the new InfiniteStage lies
		// above 10000 rather than at 4000.
		Assert.True(Program.Find("InfiniteStage").transform.localPosition.y > 10000);
	}

	[Fact]
	public void PropsAreTakenOnceByTheirTag()
	{
		gun.localPosition = new Vector3(0, 3000, 0);
		Run("wait 0.35");
		Transform infinite = Program.Find("InfiniteStage").transform;
		Transform coin = infinite.Find("Coin"), bullet = infinite.Find("Bullet"), speedUp = infinite.Find("SpeedUp");
		int coins = PlayerPrefs.GetInt("coinNum");
		Gun.bulletNum = 0;
		// Props stand 150 apart, beyond the 100 that GunController reaches, so each placement
		// takes only the prop under the gun.
		foreach (Transform prop in new[] { coin, bullet, speedUp })
		{
			gun.localPosition = prop.position;
			Gun.velocity = 0;
			Run("wait 0.05");
		}
		Assert.Equal(coins + 1, PlayerPrefs.GetInt("coinNum"));
		Assert.Equal(8, Gun.bulletNum);
		Assert.True(Gun.velocity > 700);
		Assert.Equal(GameManager._instance.transform, coin.parent);
		Assert.StartsWith("SpeedUpAnima_", speedUp.GetComponent<UISprite>().spriteName);
		Run("wait 0.3");
		Assert.Null(coin.parent);
		// The taken coin's PropItem stays disabled, so GunController skips it and the coin is not
		// counted again.
		Assert.Equal(coins + 1, PlayerPrefs.GetInt("coinNum"));
	}

	[Fact]
	public void PauseStopsTimeAndContinueRampsItBack()
	{
		Run("click PauseBtn");
		float y = gun.localPosition.y;
		Assert.True(GameManager._instance.isPause);
		Run("wait 0.5");
		// While paused, deltaTime is 0, yet wait still runs its 30 frames, so the gun stays
		// exactly where it was.
		Assert.Equal(y, gun.localPosition.y);
		Run("click ContinueBtn");
		Assert.False(Shown("PauseView"));
		Assert.Equal(0.5f, Time.timeScale);
		Run("wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("Pause"));
		Assert.False(GameManager._instance.isPause);
	}

	[Fact]
	public void HomeGoesBackToTheMenuAtNormalSpeed()
	{
		Run("click PauseBtn", "click HomeBtn", "wait 0.1");
		Assert.True(Shown("Menu"));
		Assert.Equal(1, Time.timeScale);
	}
}
