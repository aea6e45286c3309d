using UnityEngine;
using com.elroria.ggLog;
using Facebook.MiniJSON;
using Com.ElroRia.CasualUI;

public class LivesManager
{
    public const string OfflineLifeRegenEndTime = "offlineLifeRegenEndTime";

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    [PostConstruct]
    public void Init()
    {
    }
}
