using System.Globalization;
using UnityEngine;

/// <summary>
/// The gun of a round: a tap fires it and the recoil kicks it up and spins it, gravity pulls it
/// down, and reaching a shown prop picks the prop up.
/// </summary>
public class GunController : MonoBehaviour {

	public static GunController _instance;
	public GameObject gunObject;
	public int bulletNum;		//弹夹剩余子弹
	public float velocity;		//竖直速度
	float firingRate;
	float speed;
	float gravity;
	float whirlingTime;
	int clipSize;
	float fireTime;
	float whirling;

	void Awake () {
		_instance = this;
		gunObject = gameObject;
	}

	void Start () {
		// Line 0 of GunData is a header, so gun N is read from line N + 1.
		string[] strs = Resources.Load("GunData", typeof(TextAsset)).ToString().Split('\n');
		string[] strs2 = strs[PlayerPrefs.GetInt("gunNum") + 1].Split(',');
		firingRate = float.Parse(strs2[3], CultureInfo.InvariantCulture);
		speed = float.Parse(strs2[4], CultureInfo.InvariantCulture);
		gravity = float.Parse(strs2[5], CultureInfo.InvariantCulture);
		whirlingTime = float.Parse(strs2[8], CultureInfo.InvariantCulture);
		clipSize = int.Parse(strs2[9]);
		bulletNum = clipSize;
		fireTime = firingRate;
	}

	/// <summary>
	/// Fires one bullet: nothing while paused, with an empty clip, or sooner than firingRate
	/// after the last shot.
	/// </summary>
	public void ClickScreen () {
		if (GameManager._instance.isPause || bulletNum <= 0 || fireTime < firingRate)
		{
			return;
		}
		bulletNum -= 1;
		fireTime = 0;
		Kick();
	}

	/// <summary>
	/// Sets the gun moving up at its speed and starts one full turn over whirlingTime.
	/// </summary>
	void Kick () {
		velocity = speed;
		whirling = whirlingTime;
	}

	void Update () {
		fireTime += Time.deltaTime;
		velocity -= gravity * Time.deltaTime;
		transform.localPosition += Vector3.up * velocity * Time.deltaTime;
		if (whirling > 0)
		{
			float dt = Mathf.Min(whirling, Time.deltaTime);
			whirling -= dt;
			transform.Rotate(-Vector3.forward * 360 * dt / whirlingTime);
		}
		foreach (PropItem prop in GameManager._instance.GetComponentsInChildren<PropItem>())
		{
			Vector3 d = prop.transform.position - transform.position;
			// A prop is taken once: its marker is switched off when the gun reaches it.
			if (!prop.enabled || Mathf.Abs(d.x) > 100 || Mathf.Abs(d.y) > 100)
			{
				continue;
			}
			prop.enabled = false;
			PropAnimaCtrl anima = prop.GetComponent<PropAnimaCtrl>();
			if (prop.tag == "Coin")
			{
				PlayerPrefs.SetInt("coinNum", PlayerPrefs.GetInt("coinNum") + 1);
				anima.StartCoinAnimation();
			}
			else if (prop.tag == "Bullet")
			{
				bulletNum = clipSize;
				anima.StartBulletAnimation();
			}
			else if (prop.tag == "SpeedUp")
			{
				Kick();
				anima.StartSpeedUpAnimation();
			}
		}
	}
}
