using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
public class ScrollViewController : MonoBehaviour
{
    public static ScrollViewController _instance;
    /// <summary>
    /// Holds one entry per data line, in file order.
    /// </summary>
    List<GunData> gunObject = new List<GunData>();

	// Use this for initialization
	void Start ()
    {
        _instance = this;
        LoadGunData();
    }
    public void Test()
    {
        Debug.Log(" press");
    }
    public void Test1()
    {
        Debug.Log("release");
    }
    void LoadGunData()
    {
        string[] strs = Resources.Load("GunData", typeof(TextAsset)).ToString().Split('\n');
        // Each line from index 1 needs at least 18 comma-separated fields. A shorter or empty line
        // makes the parse throw, which stops Start.
        for (int i = 1; i < strs.Length; i++)
        {
            GunData gun = new GunData();
            string[] strs2 = strs[i].Split(',');
            gun.id = int.Parse(strs2[0]);
            gun.name = strs2[1];
            //射速
            gun.firingRate = float.Parse(strs2[3], CultureInfo.InvariantCulture);
            //速度
            gun.speed = float.Parse(strs2[4], CultureInfo.InvariantCulture);
            //重力
            gun.gravity = float.Parse(strs2[5], CultureInfo.InvariantCulture);
            //转动速度
            gun.whirlingTime = float.Parse(strs2[8], CultureInfo.InvariantCulture);
            //弹夹大小
            gun.clipSize = int.Parse(strs2[9]);
            //价格
            gun.price = int.Parse(strs2[10]);
            //播放广告次数
            gun.playADNum = int.Parse(strs2[11]);
            //订阅
            gun.Subscribe = int.Parse(strs2[12]);
            //钻石会员
            gun.Diamond_Membership = int.Parse(strs2[13]);
            //money 购买
            gun.Money_Buy = int.Parse(strs2[14]);
            //邀请好友数量
            gun.Invite_Friends_Num = int.Parse(strs2[15]);
            //登录每日礼包
            gun.Daily_Gift = int.Parse(strs2[16]);
            //title type
            gun.title_type = int.Parse(strs2[17]);
            gunObject.Add(gun);

        }

    }
    void Update()
    {
        // A release anywhere on screen triggers a snap, not just a release over the grid.
        if (Input.GetMouseButtonUp(0))
        {
            transform.GetComponent<UIPanel>().clipping = UIDrawCall.Clipping.None;
            StartCoroutine("SettingSpringPanel");
        }
    }
    
    IEnumerator SettingSpringPanel()
    {
        // The position is read only after 0.1 s of scaled time has passed since the release.
        float t = 0;
        while(true)
        {
            t += Time.deltaTime;
            if(t>=0.1f)
            {

                // A positive x means the grid is dragged past the first cell, so it snaps to index
                // 0.
                if (transform.localPosition.x > 0)
                {
                    transform.GetComponent<SpringPanel>().target.x = 0;
                    MenuController._instance.SetGunID(0);
                }
                else if(transform.localPosition.x < -(transform.GetComponent<UIGrid>().cellWidth * (transform.childCount-1)))
                {
                    transform.GetComponent<SpringPanel>().target.x = -(transform.GetComponent<UIGrid>().cellWidth * (transform.childCount - 1));
                    MenuController._instance.SetGunID(transform.childCount-1);
                }
                else
                {
                    // For example, x = -530 with cellWidth 200 gives -2.65. The index rounds to 3
                    // and the target to -600, the same cell.
                    MenuController._instance.SetGunID(-Mathf.RoundToInt(transform.localPosition.x / transform.GetComponent<UIGrid>().cellWidth));
                    transform.GetComponent<SpringPanel>().target.x = Mathf.Round(transform.localPosition.x / transform.GetComponent<UIGrid>().cellWidth) * transform.GetComponent<UIGrid>().cellWidth;

                }
                // Enabling the SpringPanel starts its animation toward the target set above.
                transform.GetComponent<SpringPanel>().enabled = true;
                break;
            }
            yield return null;
        }

    }
}
