namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Listener interface for when save state is loaded, conflicted, or saved.
    /// </summary>
    public interface OnStateLoadedListener
    {
        /// <summary>
        /// Handle data loaded from the cloud save.
        /// </summary>
        /// <param name="success">If set to <c>true</c> success.</param>
        /// <param name="slot">Slot.</param>
        /// <param name="data">Data.</param>
        void OnStateLoaded(bool success, int slot, byte[] data);

        /// <summary>
        /// Raised when a conflict between local data and the given server data is
        /// reported.
        /// </summary>
        /// <param name="slot">Slot.</param>
        /// <param name="localData">Local data.</param>
        /// <param name="serverData">Server data.</param>
        /// <returns>byte[] return the data to be used for resolving the
        /// conflict.</returns>
        byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);

        /// <summary>
        /// Handle a result from writing the state to the cloud.
        /// </summary>
        /// <param name="success">If set to <c>true</c> success.</param>
        /// <param name="slot">Slot.</param>
        void OnStateSaved(bool success, int slot);
    }
}
