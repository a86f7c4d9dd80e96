// Replaces the NGUI kit, not its code: the scroll list's panel, grid and spring.
using UnityEngine;

public class UIDrawCall
{
	public enum Clipping
	{
		None,
		SoftClip,
	}
}

public class UIPanel : MonoBehaviour
{
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.SoftClip;
}

/// <summary>Places its children cellWidth apart in a row when it starts.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200;

	void Start()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0, 0);
		}
	}
}

/// <summary>While enabled, eases its object toward target and disables itself there.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 13;

	void Update()
	{
		Vector3 d = target - transform.localPosition;
		if (Mathf.Abs(d.x) + Mathf.Abs(d.y) < 1)
		{
			transform.localPosition = target;
			enabled = false;
		}
		else
		{
			transform.localPosition += d * Mathf.Min(1, strength * Time.deltaTime);
		}
	}
}
