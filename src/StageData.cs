using UnityEngine;

public class StageData
{
	public int id;				//索引
	public int stageNum;		//单层总数
	public string idName;		//预制体名字
	/// <summary>
	/// startHeight and endHeight bound the height range for this stage.
	/// </summary>
	public int startHeight;		//起始高度
	public int endHeight;		//终点结束高度
	public int Chance;			//创建概率
	public int sumChance;		//概率总百分比
}
