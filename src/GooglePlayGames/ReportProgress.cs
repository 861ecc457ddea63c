using System;
using GooglePlayGames.Native;
using GooglePlayGames;

namespace GooglePlayGames
{
    /// <summary>
    /// Method that resolves a call to the Native<c> ReportAchievementProgress</c>.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
