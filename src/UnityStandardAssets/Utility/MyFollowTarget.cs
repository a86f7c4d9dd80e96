/*
 * Follows GameManager's Gun child vertically. It uses yMax as the highest target height reached
 * and reports it with the elapsed time to GameManager, and it calls GameOver once the target falls
 * 800 units below this object.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class MyFollowTarget : MonoBehaviour
    {
        // The target we are following
        public Transform target;
        private  float yMax;
        private float tempY;
        private Vector3 offset = new Vector3 (0,0,0);
        public float speed = 10;
        float t;
        
        void Start()
        {
            target = GameManager._instance.transform.Find("Gun").transform;
            yMax = target.localPosition.y;
        }
 
        void FixedUpdate()
        {
            t += Time.deltaTime;
            // Following happens only within two bands. For example, with yMax 1000 it follows
            // between 1000 and 1640, or between 660 and 880; outside them it holds still.
            if ((target.localPosition.y > yMax && target.localPosition.y < yMax + 640) ||
                (target.localPosition.y > (yMax - 340) && target.localPosition.y < (yMax - 120)) )
            {
                if (target.localPosition.y > yMax)
                {
                    yMax = target.localPosition.y;
                }

                GameManager._instance.AddMaximumHeight(yMax, t);
                // Lerp eases this object toward the target's y at a rate of deltaTime * speed per
                // step. x and z are forced to 0.
                tempY = Mathf.Lerp(transform.localPosition.y, target.localPosition.y - offset.y, Time.deltaTime * speed);
                transform.localPosition = new Vector3(0, tempY, 0);

            }
            // This check runs on every step, whether or not the object moved this step.
            if(target.localPosition.y <= transform.localPosition.y -800)
            {
                GameManager._instance.GameOver();
            }
        }
    }
}
