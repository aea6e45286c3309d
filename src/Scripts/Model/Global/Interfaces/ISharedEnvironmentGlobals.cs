
/**
 * Interface for globals which need to be shared
 */
public interface ISharedEnvironmentGlobals
{
    /// <summary>
    /// Read-only address parts, game identity and version strings for the running build.
    /// </summary>
    string Protocol { get; }
    string CDNSubDomain { get; set; }
    string Domain { get; }
    /// <summary>
    /// This is a write-only setter, and the interface offers no way to read the value back.
    /// </summary>
    string CustomCDNAbbreviation { set; }
    int GameId { get; }
    string GameTitle { get; }
    string GameFilename { get; }
    string GameVersion { get; }
    string FormattedGameVersion { get; }
    int NetworkId { get; }
    string VersionText { get; }
    int GameVersionDate { get; }

    bool IsNewAccount { get; set; }

    /// <summary>
    /// Versions of the balancing XML data sets, which can be set at runtime.
    /// </summary>
    string LevelMapBalancingXmlVersion { get; set; }
    string CreaturesBalancingXmlVersion { get; set; }
    string MonetizationBalancingXmlVersion { get; set; }
}
