using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs a round: lays the stage pieces out from Resources/StageData, keeps the round's best
/// height, pauses, and ends the round.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager _instance;
	public bool isPause;
	float maxHeight;
	List<StageData> stageData = new List<StageData>();

	void Awake () {
		_instance = this;
	}

	void Start () {
		string[] strs = Resources.Load("StageData", typeof(TextAsset)).ToString().Split('\n');
		// Row 0 is the header and is skipped.
		for (int i = 1; i < strs.Length; i++)
		{
			string[] strs2 = strs[i].Split(',');
			StageData data = new StageData();
			data.id = int.Parse(strs2[0]);
			data.stageNum = int.Parse(strs2[1]);
			data.idName = strs2[2];
			data.startHeight = int.Parse(strs2[3]);
			data.endHeight = int.Parse(strs2[4]);
			data.Chance = int.Parse(strs2[5]);
			data.sumChance = int.Parse(strs2[6]);
			stageData.Add(data);
		}
		CreateStage(0);
	}

	/// <summary>
	/// Each row makes up to stageNum pieces, spread evenly from startHeight toward endHeight above
	/// baseHeight; each is made when Random.Range(0, sumChance) falls below Chance.
	/// </summary>
	void CreateStage (float baseHeight) {
		foreach (StageData data in stageData)
		{
			for (int i = 0; i < data.stageNum; i++)
			{
				if (Random.Range(0, data.sumChance) < data.Chance)
				{
					GameObject stage = Instantiate(Resources.Load<GameObject>("Prefabs/" + data.idName), transform);
					stage.transform.localPosition = new Vector3(0, baseHeight + data.startHeight + (data.endHeight - data.startHeight) * i / data.stageNum, 0);
				}
			}
		}
	}

	/// <summary>
	/// Lays the rows out again from the gun's height, so the level never ends.
	/// </summary>
	public void StartInfiniteGame () {
		CreateStage(transform.Find("Gun").localPosition.y);
	}

	public void AddMaximumHeight (float yMax, float t) {
		if (yMax > maxHeight)
		{
			maxHeight = yMax;
		}
		transform.Find("HeightLabel").GetComponent<UILabel>().text = ((int)maxHeight).ToString();
	}

	/// <summary>
	/// Saves the round's best height when it beats the saved one, then goes back to the menu.
	/// </summary>
	public void GameOver () {
		if ((int)maxHeight > PlayerPrefs.GetInt("maxHeight"))
		{
			PlayerPrefs.SetInt("maxHeight", (int)maxHeight);
		}
		SceneManager.LoadScene("menu");
	}

	public void Pause () {
		isPause = true;
		Time.timeScale = 0;
		Instantiate(Resources.Load<GameObject>("Prefabs/Pause"), transform);
	}
}
