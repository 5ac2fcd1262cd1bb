namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// A set of response codes for UI requests.
	/// </summary>
	public enum ResponseStatus
	{
		///<summary>A response code indicating that the request was successful.
		///This value will be hit frequently when online.</summary>
		Success = 1,
		
		///<summary>A response code indicating that the request was successful,
		///but the data may be stale.</summary>
		SuccessWithStale = 2,
		
		///<summary>A response indicating that an authorized client is required,
		/// yet the current call was invoked by an unauthorized client.</summary>
		NotAuthorized = -3,
		
		/// <summary>A response code indicating that there was a timeout waiting for callback
		/// after which the request is not satisfied.</summary>
		Timeout = -5,
		
		///<summary>A response code indicating that the API version on the client does not
		///support the request being made.</summary>
		VersionUpdateRequired = -4,

		///<summary>A response code indicating that the license check failed for the current user.</summary>
		LicenseCheckFailed = -1,

		///<summary>A response code that indicates that an internal error occurred when
		///processing the request.  This should not occur during normal program operation.</summary>
		InternalError = -2
    }
}
