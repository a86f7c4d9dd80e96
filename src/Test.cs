using UnityEngine;
using System.Collections.Generic;

public class Test : Behaviour {
	private float t = 0;
	// Use this for initialization
	void Start () {
	
		List<GameObject> list = new List<GameObject>();
		foreach(Transform t in GameObject.FindGameObjectWithTag("aaa").transform)
		{

		}
	}
}
