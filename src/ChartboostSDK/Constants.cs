namespace ChartboostSDK
{
	/// <summary>
	/// An endpoint for errors emitted by ChartboostSDK.
	/// </summary>
	public enum CBClickError
	{
		/// <summary>A generic identifier for internal circumstances.</summary>
		Internal = 3,

		/// <summary>Invalid URI.</summary>
		UriInvalid = 0,

		/// <summary>URI scheme was not recognized.</summary>
		UriUnrecognized = 1,

		/// <summary>Age gate failure.</summary>
		AgeGateFailure = 2
	}

	/// <summary>
	/// Numbering starts at 1 with no zero member, so default(CBLevelType) is not a named value.
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>The highest level reached in the game.</summary>
		HIGHEST_LEVEL_REACHED = 1,

		/// <summary>The area code pertaining to the world or zone the player is in.</summary>
		CURRENT_AREA = 2,

		/// <summary>The level of the user's character.</summary>
		CHARACTER_LEVEL = 3,

		/// <summary>Sequential level corresponding to user's progress. No hard constraints.</summary>
		OTHER_SEQUENTIAL = 4,

 		/// <summary>Non-sequential level corresponding to user's progress.</summary>
		OTHER_NONSEQUENTIAL = 5,
	};

	/// <summary>
	/// Ignore is 0, so an unset field of this type means Ignore.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>Status bar is always hidden and does not re-appear due to user input.</summary>
    	Ignore = 0,

  		/// <summary>
  		/// Status bar is initially hidden, but appears (and remains available to the user) if a button within the status
  		/// bar is tapped. After a short delay, the status bar autmoatically disappears (but API users can re-instate the
  		/// status bar through use of the public interface).
  		/// </summary>
    	RespectButtons = 1,

  		/// <summary>
	  	/// Status bar is initially hidden, but appears (and remains available to the user) if any part of it is tapped
  		/// (whether a button or background area). After a short delay, the status bar automatically disappears (but API
  		/// users can re-instate the status bar through use of the public interface).
	  	/// </summary>
    	Respect = 2,
	};
}
