namespace AnimationOrTween
{
	/// <summary>
	/// Which direction the tween should animate.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		/// <summary>
		/// Toggle flips the current direction instead of fixing one.
		/// </summary>
		Toggle = 0,
		Forward = 1,
	}
}
