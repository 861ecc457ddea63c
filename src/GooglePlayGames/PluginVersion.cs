namespace GooglePlayGames
{
    public class PluginVersion
    {
        /// <summary>
        /// These are const, so their values are copied into calling assemblies at compile time.
        /// </summary>
        public const int VersionInt = 2320;
        public const string VersionString = "0.9.10";
        public const long MinGmsCoreVersionCode = 6111000;
    }
}
