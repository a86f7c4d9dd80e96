/*
 * Plays a four-frame sprite animation (coin, bullet or speed-up) on this object's UISprite, then
 * destroys the object. Each public starter first calls Init, which caches the sprite and moves the
 * object under GameManager's transform, and then starts the matching coroutine by name. All three
 * coroutines share one scheme: a frame named Prefix_i is set whenever t is 0, and t returns to 0
 * after 0.05 seconds. Once Prefix_4 has been set, the object is destroyed in the same step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class PropAnimaCtrl : MonoBehaviour
{
    UISprite uis;

    private void Init()
    {
        uis = transform.GetComponent<UISprite>();
        // Reparenting under GameManager means the effect follows that object's transform for its
        // short life.
        transform.parent = GameManager._instance.transform;
    }
    public void StartCoinAnimation()
    {
        Init();
        StartCoroutine("StartCoinAnima");
    }

    public void StartBulletAnimation()
    {
        Init();
        StartCoroutine("StartBulletAnima");
    }
    public void StartSpeedUpAnimation()
    {
        Init();
        StartCoroutine("StartSpeedUpAnima");
    }

    IEnumerator StartSpeedUpAnima()
    {
        float t = 0;
        int i = 1;
        while(true)
        {
            // The exact zero test works because t is reset to exactly 0 below, so each frame is
            // set once per 0.05 s cycle.
            if (t == 0)
            {
                uis.spriteName = "SpeedUpAnima_" + i;
                uis.MakePixelPerfect();
                // Frame 4 is assigned and the object destroyed in the same iteration, so frames 1
                // to 3 each stay up for one full cycle.
                if (i == 4)
                {
                    Destroy(uis.gameObject);
                    break;
                }
                i += 1;
            } 
            t += Time.deltaTime;
            if (t >= 0.05f)
            {
                t = 0;
            }
           
            yield return null;
        }
    }


    IEnumerator StartBulletAnima()
    {
        float t = 0;
        int i = 1;
        while (true)
        {
            if (t == 0)
            {
                uis.spriteName = "BulletAnima_" + i;
                uis.MakePixelPerfect();
                if (i == 4)
                {
                    Destroy(uis.gameObject);
                    break;
                }
                i += 1;
            }
          
            t += Time.deltaTime;
            if (t >= 0.05f)
            {
                t = 0;
            }
            
            yield return null;
        }
    }
    IEnumerator StartCoinAnima()
    {
        float t = 0;
        int i = 1;
        while (true)
        {

            if (t == 0)
            {
                uis.spriteName = "CoinAnima_" + i;
                uis.MakePixelPerfect();
                if (i == 4)
                {
                    Destroy(uis.gameObject);
                    break;
                }
                i += 1;
            }
            
            t += Time.deltaTime;
            if (t >= 0.05f)
            {
                t = 0;
            }
           
            yield return null;
        }
    }
}
