namespace AnimationOrTween
{
	/// <summary>
	/// When to disable the object after the animation finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Disable the object after reverse animation finishes.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not disable the object after animation finishes.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the object after forward animation finishes.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// Direction of the tween.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The numeric values let a direction be used as a sign, with Toggle as 0.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do when on enable conditions are met
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing comes first, so it is the default value.
		/// </summary>
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// Which Unity event will trigger the tween
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The values are explicit, so any setting saved as a number keeps its meaning as long as
		/// they are not renumbered.
		/// </summary>
		OnClick = 0,
		OnHover = 1,

		OnPress = 2,
		OnHoverTrue = 3,
		OnHoverFalse = 4,

		OnPressTrue = 5,
		OnPressFalse = 6,
		OnActivate = 7,
		OnActivateTrue = 8,

		OnActivateFalse = 9,
		OnDoubleClick = 10,
		OnSelect = 11,
		OnSelectTrue = 12,

		OnSelectFalse = 13,
	}
}
