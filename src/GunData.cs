/// <summary>
/// One gun, a row of Resources/GunData: how it fires and how it can be bought.
/// </summary>
public class GunData
{
	public int id;					//索引
	public string name;				//名字
	public bool isHave;				//已拥有
	public float firingRate;		//射速
	public float speed;				//速度
	public float gravity;			//重力
	public float whirlingTime;		//转动速度
	public int clipSize;			//弹夹大小
	public int price;				//价格
	public int playADNum;			//播放广告次数
	public int Subscribe;			//订阅
	public int Diamond_Membership;	//钻石会员
	public int Money_Buy;			//money 购买
	public int Invite_Friends_Num;	//邀请好友数量
	public int Daily_Gift;			//登录每日礼包
	public int title_type;			//title type
	public bool isContinueFire;		//连发
}
