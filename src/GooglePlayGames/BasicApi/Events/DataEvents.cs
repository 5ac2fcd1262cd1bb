namespace GooglePlayGames.BasicApi.Events
{
	/// <summary>
	/// Interface for event values.
	/// </summary>
	public interface IEvent
	{
		/// <summary>
		/// Gets the event's ID.
		/// </summary>
		/// <value>The event's ID.</value>
        string Id { get; }

		/// <summary>
		/// Gets the name of the event.
		/// </summary>
		/// <value>The name of the event.</value>
        string Name {get;}

		/// <summary>
		/// Gets the description of the event.
		/// </summary>
		/// <value>The event's description.</value>
        string Description { get; }

		/// <summary>
		/// Gets the image URL of this event.
		/// </summary>
		/// <value>The image URL if available, otherwise null.</value>
        string ImageUrl { get; }

		/// <summary>
		/// Gets the current raw count of this event.
		/// </summary>
		/// <value>The raw count.</value>
        ulong CurrentCount { get; }

		/// <summary>
		/// Gets the visibility of this event: Hidden or Revealed.
		/// </summary>
		/// <value>The visibility state.</value>
        EventVisibility Visibility { get; }
    }

	/// <summary>
	/// The visibility state of an event: Hidden or revealed.
	/// </summary>
	public enum EventVisibility
    {
		/// <summary>
		/// The event is hidden from the user.
		/// </summary>
		Hidden = 1,

		/// <summary>
		/// The event is revealed to the user.
		/// </summary>
		Revealed = 2
    }
}
