namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Status for Android native UI operations.
    /// </summary>
    public enum UIStatus
    {
        /// <summary>
        /// The UI element is valid to be displayed.
        /// </summary>
        Valid = 1,

        /// <summary>
        /// The user pressed Cancel on the UI element.
        /// </summary>
        UserClosedUI = -6,

		/// <summary>
		/// There is another UI dialog already showing.
		/// </summary>
		UiBusy = -12,

		/// <summary>
		/// The action timed-out.
		/// </summary>
		Timeout = -5,

		/// <summary>
		/// The api requested does not support this UI action.
		/// </summary>
		VersionUpdateRequired = -4,

		/// <summary>
		/// The user is not authenticated.
		/// </summary>
		NotAuthorized = -3,

		/// <summary>
		/// There is an internal error processing the UI request.
		/// </summary>
		InternalError = -2
    }
}
