namespace GooglePlayGames
{
    /// <summary>
    /// The versions are const, so their values are copied into calling assemblies at compile time.
    /// </summary>
    public class PluginVersion
    {
        public const int VersionInt = 2320;
        public const string VersionString = "0.9.10";
        public const long MinGmsCoreVersionCode = 6111000;
    }
}
