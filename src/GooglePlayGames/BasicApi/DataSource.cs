namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Data source.
	/// </summary>
	public enum DataSource
    {
		/// <summary>
		/// Indicates to read from the cache, or the network if not cached.
		/// </summary>
		ReadCacheOrNetwork = 0,
		/// <summary>
		/// Indicates to always fetch the latest information from the network.  
		/// This option will use more data.
		/// </summary>
		ReadNetworkOnly = 1
	}
}
