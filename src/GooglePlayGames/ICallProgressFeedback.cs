namespace GooglePlayGames
{
	using System;

	/// <summary>
	/// Platform interface for the report progress function.
	/// </summary>
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
