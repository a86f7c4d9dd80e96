/*
 * Hides its child props at start, then every 0.3 seconds compares its height with the gun's:
 * within two screen heights it shows the props with glow sprites, and more than two screen heights
 * below the gun it destroys itself, first restarting the infinite game if tagged so.
 */
using UnityEngine;
using System.Collections;

public class StageItem : MonoBehaviour {

	private Transform gun;

	void Start () {

		StartCoroutine("StartCtrl");
		gun = GameObject.FindGameObjectWithTag("Gun").transform;
		foreach(Transform t in transform)
		{
			t.gameObject.SetActive(false);
		}
	}

	private IEnumerator StartCtrl()
	{
		float t = 0;
		float tSize = 0.3f;

		while (true) 
		{
			t += Time.deltaTime;
			if(t >= tSize)
			{
				t = 0;
				// Once every prop child has been removed, the item destroys itself and the loop
				// ends.
				if(transform.childCount == 0)
				{
					Destroy(transform.gameObject);
					break;
				}

				// Checking the first child's activeSelf makes the reveal and glow creation run
				// only once.
				if(Mathf.Abs(GunController._instance.gunObject.transform.localPosition.y - transform.localPosition.y) <= 2*Screen.height
				   && !transform.GetChild(0).gameObject.activeSelf)
				{
					foreach(Transform t2 in transform)
					{
						t2.gameObject.SetActive(true);
						t2.GetComponent<UISprite>().MakePixelPerfect();
						UISprite us = Instantiate(Resources.Load<UISprite>("Prefabs/PropLight"),t2);
						us.depth = -1;
						us.spriteName = t2.tag + "Light";
					}
				}
				else if(GunController._instance.gunObject.transform.localPosition.y - transform.localPosition.y > 2*Screen.height)
				{
					if(transform.tag == "InfiniteTag")
					{
						GameManager._instance.StartInfiniteGame();
					}
					Destroy(transform.gameObject);
				}
				
			}
			yield return null;
		}
	}
}
