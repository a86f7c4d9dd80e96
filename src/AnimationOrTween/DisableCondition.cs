namespace AnimationOrTween
{
	/// <summary>
	/// What actions should the UIPlayTween be taking when it gets disabled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Do not disable the game object after reverse is finished.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the game object after reverse is finished.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Disable the game object after forward is finished.
		/// </summary>

		DisableAfterForward = 1,
	}
}
