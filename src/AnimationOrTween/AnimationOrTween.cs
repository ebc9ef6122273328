namespace AnimationOrTween
{
	/// <summary>
	/// Animation play condition.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values are signed so that Reverse and Forward are opposites.
		/// </summary>
		Reverse = -1,
		/// <summary>
		/// Zero sits between them and means no fixed direction.
		/// </summary>
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// When an animation finishes, whether the game object gets disabled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Animation will be disabled if it's playing in reverse.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Game object will never be automatically disabled.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Animation will be disabled if it's playing in a forward direction.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do if the object is disabled when it's time to play the animation.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing if the game object is disabled.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Primes the object as if it was playing the animation before enabling it.
		/// </summary>

		EnableThenPlay = 1,
	}
}
