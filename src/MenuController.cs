/*
 * Runs the gun-selection menu. Start caches child transforms by name and reads the best height,
 * coin balance and saved gun index from PlayerPrefs. It then points the scroll view's SpringPanel
 * at that gun and calls LoadGunData, which parses the gun's row from the GunData text asset and
 * shows either the play button or the purchase buttons. ScrollViewController reports each snapped
 * index through SetGunID, which saves the index and reloads the row. MenuRetract tweens the menu
 * away before the setting view opens or PlayGame starts loading the main scene. The coin balance
 * lives in coinNum and is written back to PlayerPrefs only on a purchase or on play.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
public class MenuController : MonoBehaviour {
    /// <summary>
    /// Assigned in Start. ScrollViewController calls SetGunID through it, so the menu's Start must
    /// have run before the first snap.
    /// </summary>
    public static MenuController _instance;
    /// <summary>
    /// Index of the selected scroll-view cell. LoadGunData also uses it to pick the data line gunID
    /// + 1.
    /// </summary>
    int gunID;
    public float v;
    Transform objScrollView;
    Transform objSettingView;
    Transform objCoinLabel;
    Transform objTitle;
    Transform objGunNameLabel;
    Transform objBestScoreLabel;
    Transform objSettingBtn;
    Transform objAwardBtn;
    Transform objTopBtn;
    Transform objShopBtn;
    Transform objSetMealBtn;
    Transform objDiamondBtn;
    Transform objPlayBtn;
    Transform objPriceBtn;
    Transform objMoneyBtn;
    Transform objVideoBtn;
    Transform objAvaulableBtn;
    Transform objChallengesBtn;
    Transform objADSBtn;
    Transform objCircleBG;
    /// <summary>
    /// Duration in seconds of every retract tween. It is also the delay before the setting view
    /// opens and the length of the spin in StartRotateGun, so changing it keeps all three in step.
    /// </summary>
    float animaTimeSize = 0.23f;
    /// <summary>
    /// Holds the row for the current gunID. It is replaced by a new object on each LoadGunData
    /// call.
    /// </summary>
    GunData gunData;
    /// <summary>
    /// Coin balance in memory. It reaches PlayerPrefs only in PriceBuy and PlayGame, so other
    /// changes are lost on a scene reload.
    /// </summary>
    int coinNum;
    /// <summary>
    /// These three flags start false, so the first click on each setting button switches its label
    /// to ON.
    /// </summary>
    bool isSounds;
    bool isVibration;
    bool isRestore;

    ShopCtrl shopCtrl;
    private void Start()
    {
        _instance = this;
        // Each lookup matches an exact child name directly under this object. A renamed child
        // gives null here and a NullReferenceException at its first use.
        objScrollView = transform.Find("ScrollView");
        objSettingView = transform.Find("SettingView");
        objCircleBG = transform.Find("CircleBG");
        objTitle = transform.Find("Title");
        objGunNameLabel = transform.Find("GunNameLabel");
        objSettingBtn = transform.Find("SettingBtn");
        objAwardBtn = transform.Find("AwardBtn");
        objTopBtn = transform.Find("TopBtn");
        objShopBtn = transform.Find("ShopBtn");
        objSetMealBtn = transform.Find("SetMealBtn");
        objDiamondBtn = transform.Find("DiamondBtn");
        objPlayBtn = transform.Find("PlayBtn");
        objPriceBtn = transform.Find("PriceBtn");
        objMoneyBtn = transform.Find("MoneyBtn");
        objVideoBtn = transform.Find("VideoBtn");
        objAvaulableBtn = transform.Find("AvaulableBtn");
        objChallengesBtn = transform.Find("ChallengesBtn");
        objADSBtn = transform.Find("ADSBtn");
        objBestScoreLabel = transform.Find("BestScoreLabel");
        shopCtrl = transform.Find("ShopCtrl").GetComponent<ShopCtrl>();
        // The key maxHeight reads as 0 when it has never been saved.
        objBestScoreLabel.GetComponent<UILabel>().text = "Best : " + PlayerPrefs.GetInt("maxHeight");
        // When no balance has been saved, the balance starts at 8000000.
        coinNum = PlayerPrefs.GetInt("coinNum",8000000);
        ShowCoinLabel();
        // An unsaved index reads as 0, the first gun.
        gunID = PlayerPrefs.GetInt("gunNum");
        Debug.Log("  gunid +++=  " + gunID);

        // The selected cell sits at x = -gunID * cellWidth, the same rule ScrollViewController
        // uses when it snaps.
        // Example: gunID 3 with cellWidth 200 gives target.x = -600.
        objScrollView.GetComponent<SpringPanel>().target.x = -gunID * objScrollView.GetComponent<UIGrid>().cellWidth;
        // Enabling the SpringPanel makes it animate the panel toward the target just set.
        objScrollView.GetComponent<SpringPanel>().enabled = true;
        
        // This must come after the transforms above are cached, because LoadGunData writes the
        // name label and toggles the buttons.
        LoadGunData();
    }
    /// <summary>
    /// 显示金钱
    /// </summary>
    public void ShowCoinLabel()
    {
        // The label is rebuilt from coinNum, so call this after every change to the balance.
        transform.Find("CoinLabel").GetComponent<UILabel>().text = coinNum.ToString();
    }

    /// <summary>
    /// 加载枪的属性
    /// </summary>
    public void LoadGunData()
    {
        // A fresh object resets isContinueFire to false, so only the check below can turn it on
        // for the new gun.
        gunData = new GunData();
        string[] strs = Resources.Load("GunData", typeof(TextAsset)).ToString().Split('\n');
        string[] strs2 = strs[this.gunID + 1].Split(',');
        //id
        gunData.id = int.Parse(strs2[0]);
        //name
        gunData.name = strs2[1];
        objGunNameLabel.GetComponent<UILabel>().text = gunData.name;
        // Rows with id 1001 or 1009 count as owned without a purchase. The flag is stored under
        // the gun's name, so the PlayerPrefs check below sees it too.
        if (gunData.id == 1001 || gunData.id == 1009)
        {
            gunData.isHave = true;
            PlayerPrefs.SetInt(gunData.name, 1);

        }
        else if (PlayerPrefs.GetInt(gunData.name) == 1)
        {
            gunData.isHave = true;
        }
        else
        {
            gunData.isHave = false;
        }

        //射速
        gunData.firingRate = float.Parse(strs2[3], CultureInfo.InvariantCulture);
        //速度
        gunData.speed = float.Parse(strs2[4], CultureInfo.InvariantCulture);
        //重力
        gunData.gravity = float.Parse(strs2[5], CultureInfo.InvariantCulture);
        //转动速度
        gunData.whirlingTime = float.Parse(strs2[8], CultureInfo.InvariantCulture);
        //弹夹大小
        gunData.clipSize = int.Parse(strs2[9]);
        //价格
        gunData.price = int.Parse(strs2[10]);
        //播放广告次数
        gunData.playADNum = int.Parse(strs2[11]);
        //订阅
        gunData.Subscribe = int.Parse(strs2[12]);
        //钻石会员
        gunData.Diamond_Membership = int.Parse(strs2[13]);
        //money 购买
        gunData.Money_Buy = int.Parse(strs2[14]);
        //邀请好友数量
        gunData.Invite_Friends_Num = int.Parse(strs2[15]);
        //登录每日礼包
        gunData.Daily_Gift = int.Parse(strs2[16]);
        //title type
        gunData.title_type = int.Parse(strs2[17]);




        // This is an exact float comparison. A column such as "0.1" or "0.10" parses to the same
        // float as 0.1f and enables continuous fire; "0.11" does not.
        if (gunData.firingRate == 0.1f)
        {
            gunData.isContinueFire = true;
        }
        // An owned gun shows only the play button. Otherwise the play button is hidden and each
        // purchase button is set from its column.
        if (gunData.isHave)
        {
            objPlayBtn.gameObject.SetActive(true);
            CloseOtherBtn();
        }
        else
        {
            objPlayBtn.gameObject.SetActive(false);
            UpdateButton();
        }




    }
    /// <summary>
    /// 关闭其他价钱换购按钮
    /// </summary>
    public void CloseOtherBtn()
    {
        // Hides all three purchase buttons, for a gun that is already owned.
        objPriceBtn.gameObject.SetActive(false);
        objMoneyBtn.gameObject.SetActive(false);
        objVideoBtn.gameObject.SetActive(false);
    }
    /// <summary>
    /// 更新价格按钮
    /// </summary>
    public void UpdateButton()
    {
        //Price_Buy
        if (gunData.price != 0)
        {
            // Each purchase button appears only when its column is nonzero, so a row can offer any
            // mix of coin, money and video unlocks.
            objPriceBtn.gameObject.SetActive(true);
            objPriceBtn.GetComponentInChildren<UILabel>().text = gunData.price.ToString();
        }
        else
        {
            objPriceBtn.gameObject.SetActive(false);

        }

        //Money_Buy
        if (gunData.Money_Buy != 0)
        {
            objMoneyBtn.gameObject.SetActive(true);
            objMoneyBtn.GetComponentInChildren<UILabel>().text ="$ " + gunData.Money_Buy.ToString();
        }
        else
        {
            objMoneyBtn.gameObject.SetActive(false);
        }
        //playADNum
        if (gunData.playADNum != 0)
        {
            objVideoBtn.gameObject.SetActive(true);
            // The label shows the saved watch count over the required count; for example 2 watched
            // of 5 gives "2/5".
            objVideoBtn.GetComponentInChildren<UILabel>().text = PlayerPrefs.GetInt("PlayVideoNum") + "/" + gunData.playADNum.ToString();
        }
        else
        {
            objVideoBtn.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// 设置界面 ---------------------------start
    /// </summary>
    /// 

    public void SettingSounds()
    {
        // Flips the flag and rewrites the button label to match the new state.
        if (isSounds)
        {
            objSettingView.Find("SoundsBtn").GetComponentInChildren<UILabel>().text = "Sounds:OFF";
            isSounds = false;
        }
        else
        {
            objSettingView.Find("SoundsBtn").GetComponentInChildren<UILabel>().text = "Sounds:ON";
            isSounds = true;
        }
    }
    public void SettingVibration()
    {
        if (isVibration)
        {
            objSettingView.Find("VibrationBtn").GetComponentInChildren<UILabel>().text = "Vibration:OFF";
            isVibration = false;
        }
        else
        {
            objSettingView.Find("VibrationBtn").GetComponentInChildren<UILabel>().text = "Vibration:ON";
            isVibration = true;
        }
    }
    public void SettingRestore()
    {
        if (isRestore)
        {
            objSettingView.Find("RestoreBtn").GetComponentInChildren<UILabel>().text = "Restore:OFF";
            isRestore = false;
        }
        else
        {
            objSettingView.Find("RestoreBtn").GetComponentInChildren<UILabel>().text = "Restore:ON";
            isRestore = true;
        }
    }
    public void OpenSettingView()
    {
        // The menu tweens out first, and the setting view is shown only after animaTimeSize, once
        // the tweens have had their full duration.
        MenuRetract();
        Invoke("StartOpenSettingView",animaTimeSize);

    }
    void StartOpenSettingView()
    {
        transform.Find("SettingView").gameObject.SetActive(true);
        // The scroll view is hidden so that its cells do not show behind the setting view.
        objScrollView.gameObject.SetActive(false);

    }

    public void CloseSettingView()
    {
        // Closing reloads the menu scene instead of reversing the tweens, so every field is reset
        // and reread from PlayerPrefs.
        SceneManager.LoadScene("menu");
    }

    /// <summary>
    /// 设置界面 ---------------------------end
    /// </summary>


    public void SetGunID(int _gunid)
    {
        // Negative indexes become 0. The upper bound is left to the caller; ScrollViewController
        // clamps to childCount - 1.
        if (_gunid < 0)
        {
            _gunid = 0;
        }

        gunID = _gunid;
        // The index is saved at once, so a scene reload restores the same selection.
        PlayerPrefs.SetInt("gunNum", gunID);
        LoadGunData();
    }
    public int GetGunID()
    {
        return gunID;
    }
    /// <summary>
    /// 普通按钮点击 start --------------
    /// </summary>
    /// 

    public void PlayVideo()
    {

    }
    public void GoDiamondView()
    {

    }
    public void PriceBuy()
    {
        // A price equal to the balance is allowed; for example price 500 with 500 coins leaves 0.
        // A shortfall opens the shop instead.
        if (gunData.price <= coinNum)
        {
            coinNum -= gunData.price;
            PlayerPrefs.SetInt("coinNum", coinNum);
            ShowCoinLabel();
            gunData.isHave = true;
            // This is the ownership key that LoadGunData reads back by gun name.
            PlayerPrefs.SetInt(gunData.name, 1);
            Handheld.Vibrate();
        }
        else
        {
            Debug.Log("打开商店");
            shopCtrl.GoShopView();
        }
    }
    public void CloseShopView()
    {
        SceneManager.LoadScene("menu");
    }
    public void MoneyBuy()
    {

    }


    /// <summary>
    /// 普通按钮点击 end ---------------
    /// </summary>

    //缩小消失
    public void MenuRetract()
    {
        // The background circle shrinks to zero while every element fades to alpha 0. Top items
        // rise 100, bottom buttons drop 50, the best-score label drops 100, and the two side
        // buttons slide out 100 to their own sides.
        TweenScale.Begin(objCircleBG.gameObject, animaTimeSize, Vector3.zero);
        TweenAlpha.Begin(objGunNameLabel.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objGunNameLabel.gameObject, animaTimeSize, objGunNameLabel.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objTitle.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objTitle.gameObject, animaTimeSize, objTitle.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objSettingBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objSettingBtn.gameObject, animaTimeSize, objSettingBtn.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objAwardBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objAwardBtn.gameObject, animaTimeSize, objAwardBtn.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objTopBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objTopBtn.gameObject, animaTimeSize, objTopBtn.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objShopBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objShopBtn.gameObject, animaTimeSize, objShopBtn.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objADSBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objADSBtn.gameObject, animaTimeSize, objADSBtn.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objSetMealBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objSetMealBtn.gameObject, animaTimeSize, objSetMealBtn.transform.localPosition + Vector3.down * 50);
        TweenAlpha.Begin(objVideoBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objVideoBtn.gameObject, animaTimeSize, objVideoBtn.transform.localPosition + Vector3.down * 50);
        TweenAlpha.Begin(objPlayBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objPlayBtn.gameObject, animaTimeSize, objPlayBtn.transform.localPosition + Vector3.down * 50);
        TweenAlpha.Begin(objPriceBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objPriceBtn.gameObject, animaTimeSize, objPriceBtn.transform.localPosition + Vector3.down * 50);
        TweenAlpha.Begin(objBestScoreLabel.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objBestScoreLabel.gameObject, animaTimeSize, objBestScoreLabel.transform.localPosition + Vector3.down * 100);
        TweenAlpha.Begin(objAvaulableBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objAvaulableBtn.gameObject, animaTimeSize, objAvaulableBtn.transform.localPosition + Vector3.left * 100);
        TweenAlpha.Begin(objChallengesBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objChallengesBtn.gameObject, animaTimeSize, objChallengesBtn.transform.localPosition + Vector3.right * 100);

        // Every cell except the selected one fades out. Cells with world x above 0 move right and
        // the rest move left, so the chosen gun stays in place for StartRotateGun to spin.
        for (int i = 0; i < objScrollView.childCount; i++)
        {
            if (i != gunID)
            {
                if (objScrollView.GetChild(i).transform.position.x > 0)
                {
                    TweenAlpha.Begin(objScrollView.GetChild(i).gameObject, animaTimeSize, 0, 0);
                    TweenPosition.Begin(objScrollView.GetChild(i).gameObject, animaTimeSize, objScrollView.GetChild(i).transform.localPosition + Vector3.right * 100);
                }
                else
                {
                    TweenAlpha.Begin(objScrollView.GetChild(i).gameObject, animaTimeSize, 0, 0);
                    TweenPosition.Begin(objScrollView.GetChild(i).gameObject, animaTimeSize, objScrollView.GetChild(i).transform.localPosition + Vector3.left * 100);
                }
            }
        }
    }
    //消失但不改背景
    public void InMenuMenuRetract()
    {
        // Runs the same tweens as MenuRetract, but the scroll loop below has no index check and
        // moves the selected cell too.
        TweenScale.Begin(objCircleBG.gameObject, animaTimeSize, Vector3.zero);
        TweenAlpha.Begin(objGunNameLabel.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objGunNameLabel.gameObject, animaTimeSize, objGunNameLabel.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objTitle.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objTitle.gameObject, animaTimeSize, objTitle.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objSettingBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objSettingBtn.gameObject, animaTimeSize, objSettingBtn.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objAwardBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objAwardBtn.gameObject, animaTimeSize, objAwardBtn.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objTopBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objTopBtn.gameObject, animaTimeSize, objTopBtn.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objShopBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objShopBtn.gameObject, animaTimeSize, objShopBtn.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objADSBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objADSBtn.gameObject, animaTimeSize, objADSBtn.transform.localPosition + Vector3.up * 100);
        TweenAlpha.Begin(objSetMealBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objSetMealBtn.gameObject, animaTimeSize, objSetMealBtn.transform.localPosition + Vector3.down * 50);
        TweenAlpha.Begin(objVideoBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objVideoBtn.gameObject, animaTimeSize, objVideoBtn.transform.localPosition + Vector3.down * 50);
        TweenAlpha.Begin(objPlayBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objPlayBtn.gameObject, animaTimeSize, objPlayBtn.transform.localPosition + Vector3.down * 50);
        TweenAlpha.Begin(objPriceBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objPriceBtn.gameObject, animaTimeSize, objPriceBtn.transform.localPosition + Vector3.down * 50);
        TweenAlpha.Begin(objBestScoreLabel.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objBestScoreLabel.gameObject, animaTimeSize, objBestScoreLabel.transform.localPosition + Vector3.down * 100);
        TweenAlpha.Begin(objAvaulableBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objAvaulableBtn.gameObject, animaTimeSize, objAvaulableBtn.transform.localPosition + Vector3.left * 100);
        TweenAlpha.Begin(objChallengesBtn.gameObject, animaTimeSize, 0, 0);
        TweenPosition.Begin(objChallengesBtn.gameObject, animaTimeSize, objChallengesBtn.transform.localPosition + Vector3.right * 100);
        
        for (int i = 0; i < objScrollView.childCount; i++)
        {
            if (objScrollView.GetChild(i).transform.position.x > 0)
            {
                TweenAlpha.Begin(objScrollView.GetChild(i).gameObject, animaTimeSize, 0, 0);
                TweenPosition.Begin(objScrollView.GetChild(i).gameObject, animaTimeSize, objScrollView.GetChild(i).transform.localPosition + Vector3.right * 100);
            }
            else
            {
                TweenAlpha.Begin(objScrollView.GetChild(i).gameObject, animaTimeSize, 0, 0);
                TweenPosition.Begin(objScrollView.GetChild(i).gameObject, animaTimeSize, objScrollView.GetChild(i).transform.localPosition + Vector3.left * 100);

            }
        }

    }

    public void PlayGame()
    {
        MenuRetract();
        // The index and balance are saved before the scene load starts, so the main scene can read
        // them.
        PlayerPrefs.SetInt("gunNum",gunID);
        PlayerPrefs.SetInt("coinNum", coinNum);
        // The coroutine is started by its string name, so stopping it needs the same string.
        StartCoroutine("StartRotateGun");

    }
    IEnumerator StartRotateGun()
    {
        float t = 0;
        // The load starts immediately and proceeds while the loop below spins the cell.
        SceneManager.LoadSceneAsync("main");
        while (true)
        {
            t += Time.deltaTime;
            // Each frame turns the cell by deltaTime / animaTimeSize * 125 degrees about -z. Over
            // animaTimeSize seconds that totals about 125 degrees, with the last frame possibly
            // going slightly past.
            objScrollView.GetChild(gunID).transform.Rotate(-Vector3.forward * Time.deltaTime / animaTimeSize * 125);
            if (t >= animaTimeSize)
            {
                // Once the spin time has passed, the object tagged Root is destroyed and the
                // coroutine ends.
                Destroy(GameObject.FindGameObjectWithTag("Root"));
                break;
            }
            yield return null;
        }
    }
    
}
