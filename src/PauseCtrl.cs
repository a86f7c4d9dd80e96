/*
 * Handles the pause menu's two buttons. Resume clears GameManager's pause flag, hides PauseView
 * and runs at half speed briefly before restoring normal speed and destroying this object. Home
 * loads the menu scene and resets timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class PauseCtrl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// 继续
    /// </summary>
    public void StartGame ()
    {
        GameManager._instance.isPause = false;
        transform.Find("PauseView").gameObject.SetActive(false);
        Time.timeScale = 0.5f;
        StartCoroutine("StartGameNow");
	}
    IEnumerator StartGameNow()
    {
        float t=0;
        while(true)
        {
            t += Time.deltaTime;
            // deltaTime is scaled, so at timeScale 0.5 the 0.2 here takes about 0.4 real seconds.
            if(t>0.2f)
            {
                Time.timeScale = 1;
                Destroy(transform.gameObject);
                break;
            }
            yield return null;
        }
    }
    /// <summary>
    /// 结束游戏回到主界面
    /// </summary>
    public void ToHome()
    {
        SceneManager.LoadScene("menu");
        // timeScale is global and carries over scene loads, so it is reset here.
        Time.timeScale = 1;
    }
}
