namespace AnimationOrTween
{
	/// <summary>
	/// How should tweened objects behave when the object gets activated?
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// UIPlayTween will do nothing if the associated object is inactive.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// The associated object will be activated if needed.
		/// </summary>

		EnableThenPlay = 1,

		/// <summary>
		/// UIPlayTween will not check if the associated object is active or not.
		/// </summary>

		IgnoreDisabledState = 2,
	}
}
