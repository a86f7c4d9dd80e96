// Replaces the NGUI kit, not its code: the widgets that the game's scripts use. There is no
// renderer, so a widget only keeps what it would draw.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
	public int depth;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISprite : UIWidget
{
	public string spriteName;

	/// <summary>There is no art to take a size from, so there is nothing to size.</summary>
	public void MakePixelPerfect()
	{
	}
}
