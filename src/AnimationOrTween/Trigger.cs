namespace AnimationOrTween
{
	/// <summary>
	/// Determines how the tween should be activated
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Play the tween when the object is clicked.
		/// </summary>

		OnClick,

		/// <summary>
		/// Play the tween when the mouse hovers over the collider.
		/// </summary>

		OnHover,

		/// <summary>
		/// Play the tween when the mouse gets pressed on this object.
		/// </summary>

		OnPress,

		/// <summary>
		/// Play the tween when the mouse hovers over the collider.
		/// </summary>

		OnHoverTrue,

		/// <summary>
		/// Play the tween when the mouse stops hovering on the collider.
		/// </summary>

		OnHoverFalse,

		/// <summary>
		/// Play the tween when the mouse gets pressed on this object.
		/// </summary>

		OnPressTrue,

		/// <summary>
		/// Play the tween when the mouse gets released.
		/// </summary>

		OnPressFalse,

		/// <summary>
		/// Play the tween when the object gets activated.
		/// </summary>

		OnActivate,

		/// <summary>
		/// Play the tween when the object gets activated.
		/// </summary>

		OnActivateTrue,

		/// <summary>
		/// Play the tween when the object gets deactivated.
		/// </summary>

		OnActivateFalse,

		/// <summary>
		/// Play the tween when the object gets double clicked on.
		/// </summary>

		OnDoubleClick,

		/// <summary>
		/// Play the tween when the object gets selected.
		/// </summary>

		OnSelect,

		/// <summary>
		/// Play the tween when the object gets selected and is true.
		/// </summary>

		OnSelectTrue,

		/// <summary>
		/// Play the tween when the object gets selected and is false.
		/// </summary>

		OnSelectFalse,
	}
}
