// The start: it plays the host's part that the Unity engine and the game's scenes play. It
// registers the scenes "menu" and "main" and the prefabs, with the objects the scripts look up
// and the clicks a scene would wire, loads "menu", and reads typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;

/// <summary>The handler that a scene wires to a button; it gets the button's transform.</summary>
public class ClickHandler : MonoBehaviour
{
	public Action<Transform> onClick;

	void OnClick()
	{
		onClick(transform);
	}
}

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	/// <summary>
	/// Registers the scenes and prefabs and loads "menu": the load is made at the end of a first
	/// frame, then the menu's first frame runs.
	/// </summary>
	public static void Start()
	{
		Screen.height = 1280;
		SceneManager.scenes["menu"] = MenuScene;
		SceneManager.scenes["main"] = MainScene;
		Resources.prefabs["Prefabs/PropLight"] = () => Sprite(null, "PropLight", 0, 0).gameObject;
		Resources.prefabs["Prefabs/Pause"] = Pause;
		Resources.prefabs["Prefabs/CoinStage"] = () => Stage("CoinStage", "Untagged", "Coin", "Coin", "Coin");
		Resources.prefabs["Prefabs/BulletStage"] = () => Stage("BulletStage", "Untagged", "Bullet");
		Resources.prefabs["Prefabs/SpeedUpStage"] = () => Stage("SpeedUpStage", "Untagged", "SpeedUp");
		Resources.prefabs["Prefabs/InfiniteStage"] = () => Stage("InfiniteStage", "InfiniteTag", "Coin", "Bullet", "SpeedUp");
		SceneManager.LoadScene("menu");
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>click NAME, drag DX, wait S or show.</summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		bool number = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float n);
		GameObject go = Find(words[0] == "drag" ? "ScrollView" : arg);
		if (words[0] == "click" && go != null)
		{
			go.SendMessage("OnClick");
			Release();
		}
		else if (words[0] == "drag" && go != null && number)
		{
			// A press on NGUI's scroll view stops its spring before the drag moves it.
			go.GetComponent<SpringPanel>().enabled = false;
			go.transform.localPosition += Vector3.right * n;
			Release();
		}
		else if (words[0] == "wait" && number)
		{
			for (int i = 0; i < Mathf.RoundToInt(n * 60); i++)
			{
				Engine.Frame();
			}
		}
		else if (words[0] == "show")
		{
			foreach (GameObject g in Engine.Active())
			{
				int depth = 0;
				for (Transform t = g.transform.parent; t != null; t = t.parent)
				{
					depth++;
				}
				Vector3 p = g.transform.localPosition;
				string text = g.GetComponent<UILabel>()?.text ?? g.GetComponent<UISprite>()?.spriteName;
				Console.WriteLine($"{new string(' ', 2 * depth)}{g.name} ({p.x:0}, {p.y:0}) {text}");
			}
		}
		else
		{
			Console.WriteLine("unknown command or name: " + line);
		}
	}

	public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);

	/// <summary>The touch ends: the mouse button goes up in this frame, as on a phone.</summary>
	static void Release()
	{
		Input.buttonUp = true;
		Engine.Frame();
	}

	static GameObject Obj(Transform parent, string name, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static void Label(Transform parent, string name, float x, float y, string text)
	{
		Obj(parent, name, x, y).AddComponent<UILabel>().text = text;
	}

	/// <summary>A sprite named after its object; a click runs onClick, a child label holds text.</summary>
	static Transform Sprite(Transform parent, string name, float x, float y, Action<Transform> onClick = null, string text = null)
	{
		GameObject go = Obj(parent, name, x, y);
		go.AddComponent<UISprite>().spriteName = name;
		if (onClick != null)
		{
			go.AddComponent<ClickHandler>().onClick = onClick;
		}
		if (text != null)
		{
			Label(go.transform, "Label", 0, 0, text);
		}
		return go.transform;
	}

	static Transform Hidden(Transform parent, string name)
	{
		GameObject go = Obj(parent, name, 0, 0);
		go.SetActive(false);
		return go.transform;
	}

	static void MenuScene()
	{
		GameObject root = Obj(null, "UI Root", 0, 0);
		root.tag = "Root";
		Transform m = Obj(root.transform, "Menu", 0, 0).transform;
		MenuController menu = m.gameObject.AddComponent<MenuController>();
		GameObject list = Obj(m, "ScrollView", 0, 0);
		list.AddComponent<UIPanel>();
		list.AddComponent<UIGrid>().cellWidth = 200;
		list.AddComponent<SpringPanel>().enabled = false;
		list.AddComponent<ScrollViewController>();
		foreach (string row in Resources.Load("GunData", typeof(TextAsset)).ToString().Split('\n').Skip(1))
		{
			Sprite(list.transform, "Gun" + row.Split(',')[0], 0, 0);
		}
		Label(m, "Title", 0, 520, "Title");
		Label(m, "BestScoreLabel", 0, 440, "");
		Label(m, "CoinLabel", 250, 580, "");
		Label(m, "GunNameLabel", 0, 250, "");
		Sprite(m, "CircleBG", 0, 0);
		Sprite(m, "SettingBtn", -300, 580, t => menu.OpenSettingView());
		Sprite(m, "AwardBtn", -200, 580);
		Sprite(m, "TopBtn", -100, 580);
		Sprite(m, "ADSBtn", -300, 450);
		Sprite(m, "AvaulableBtn", -300, -150);
		Sprite(m, "ChallengesBtn", 300, -150);
		Sprite(m, "PlayBtn", 0, -300, t => menu.PlayGame());
		Sprite(m, "PriceBtn", -200, -300, t => menu.PriceBuy(), "");
		Sprite(m, "MoneyBtn", 0, -300, t => menu.MoneyBuy(), "");
		Sprite(m, "VideoBtn", 200, -300, t => menu.PlayVideo(), "");
		Sprite(m, "SetMealBtn", 0, -450);
		Sprite(m, "DiamondBtn", 200, -450, t => menu.GoDiamondView());
		Transform settings = Hidden(m, "SettingView");
		Sprite(settings, "SoundsBtn", 0, 150, t => menu.SettingSounds(), "Sounds:OFF");
		Sprite(settings, "VibrationBtn", 0, 0, t => menu.SettingVibration(), "Vibration:OFF");
		Sprite(settings, "RestoreBtn", 0, -150, t => menu.SettingRestore(), "Restore:OFF");
		Sprite(settings, "CloseBtn", 300, 500, t => menu.CloseSettingView());
		ShopCtrl shop = Obj(m, "ShopCtrl", 0, 0).AddComponent<ShopCtrl>();
		Sprite(m, "ShopBtn", 100, 580, t => shop.GoShopView());
		Sprite(Hidden(shop.transform, "ShopView"), "CloseBtn", 300, 500, t => menu.CloseShopView());
	}

	static void MainScene()
	{
		Obj(null, "Camera", 0, 0).AddComponent<MyFollowTarget>();
		GameManager game = Obj(null, "GameManager", 0, 0).AddComponent<GameManager>();
		Transform gun = Sprite(game.transform, "Gun", 0, 0);
		gun.gameObject.tag = "Gun";
		gun.gameObject.AddComponent<GunController>();
		Label(game.transform, "HeightLabel", 0, 580, "0");
		Obj(game.transform, "Tap", 0, 0).AddComponent<PlayerBtnClick>();
		Sprite(game.transform, "PauseBtn", 300, 580, t => game.Pause());
	}

	static GameObject Pause()
	{
		GameObject pause = Obj(null, "Pause", 0, 0);
		pause.AddComponent<PauseCtrl>();
		Transform view = Obj(pause.transform, "PauseView", 0, 0).transform;
		Sprite(view, "ContinueBtn", 0, 100, t => t.parent.parent.GetComponent<PauseCtrl>().StartGame());
		Sprite(view, "HomeBtn", 0, -100, t => t.parent.parent.GetComponent<PauseCtrl>().ToHome());
		return pause;
	}

	/// <summary>A stage piece whose props stand 150 apart where the climbing gun passes.</summary>
	static GameObject Stage(string name, string tag, params string[] props)
	{
		GameObject stage = Obj(null, name, 0, 0);
		stage.tag = tag;
		stage.AddComponent<StageItem>();
		for (int i = 0; i < props.Length; i++)
		{
			GameObject prop = Sprite(stage.transform, props[i], 0, 150 * i).gameObject;
			prop.tag = props[i];
			prop.AddComponent<PropItem>();
			prop.AddComponent<PropAnimaCtrl>();
		}
		return stage;
	}
}
