using UnityEngine;

public class PlayerBtnClick : MonoBehaviour {
    int ID;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// NGUI click handler that forwards a screen tap to GunController.
    /// </summary>
    void OnClick()
    {
        GunController._instance.ClickScreen();
    }
}
