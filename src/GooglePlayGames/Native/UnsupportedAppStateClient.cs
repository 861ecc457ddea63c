/*
 * Implements the app state client for platforms without the feature. LoadState and UpdateState
 * both throw NotImplementedException, so callers get an exception and the listener is never
 * called.
 */
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Native
{
    internal class UnsupportedAppStateClient : AppStateClient
    {
        public UnsupportedAppStateClient()
        {
        }

        public void LoadState(int slot, OnStateLoadedListener listener)
        {
            throw new NotImplementedException("App State is not supported on this platform.");
        }

        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
        {
            throw new NotImplementedException("App State is not supported on this platform.");
        }
    }
}
