/// <summary>
/// Supplies fixed environment values: a protocol, a domain, network and game ids, and a fixed
/// version date integer, while title, filename and version strings are empty. Balancing versions,
/// CDN settings and campaign variables are freely settable. IsNewAccount latches: once set to true,
/// later attempts to set it false are ignored.
/// </summary>
public class BasicSharedEnvironmentGlobals : ISharedEnvironmentGlobals
{
	private bool isNewAccount;

	public string Protocol
	{
		get
		{
			return "https://";
		}
	}

	public string CDNSubDomain { get; set; }

	public string Domain
	{
		get
		{
			return "elroria.com";
		}
	}

	public int NetworkId
	{
		get
		{
			return 1;
		}
	}

	public int GameId
	{
		get
		{
			return 28;
		}
	}

	public string GameTitle
	{
		get
		{
			return string.Empty;
		}
	}

	public string GameFilename
	{
		get
		{
			return string.Empty;
		}
	}

	public string GameVersion
	{
		get
		{
			return string.Empty;
		}
	}

	public string FormattedGameVersion
	{
		get
		{
			return string.Empty;
		}
	}

	public string VersionText
	{
		get
		{
			return string.Empty;
		}
	}

	public int GameVersionDate
	{
		get
		{
			return 1230764400;
		}
	}

	public bool IsNewAccount
	{
		get
		{
			return isNewAccount;
		}
		set
		{
			if (!isNewAccount)
			{
				isNewAccount = value;
			}
		}
	}

	public string LevelMapBalancingXmlVersion { get; set; }

	public string CreaturesBalancingXmlVersion { get; set; }

	public string MonetizationBalancingXmlVersion { get; set; }

	public string CustomCDNAbbreviation { get; set; }

	public CampaignVars CampaignVars { get; set; }

	public BasicSharedEnvironmentGlobals()
	{
	}
}
