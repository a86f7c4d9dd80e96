using UnityEngine;

public class Test : Behaviour {
	private float t = 0;
	// Use this for initialization
	void Start () {
	
		foreach(Transform t in GameObject.FindGameObjectWithTag("aaa").transform)
		{

		}
	}
}
