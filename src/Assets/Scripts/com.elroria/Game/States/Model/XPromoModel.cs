/*
 * Persisted on/off flag for cross-promotion, gated by player level: IsActive is true only when the
 * stored flag is set and the current level is above 1. Setting it saves 1 or 0 under the "XPromo"
 * key and dispatches the gated value, so at level 1 setting true dispatches false. Init loads the
 * saved flag after injection, and without a saved key the flag stays false.
 */
using com.elroria.puzzlerone.common.preferences;

public class XPromoModel
{
    private const string preferencesKey = "XPromo";

    [Inject] public XPromoUpdatedSignal XPromoUpdatedSignal { get; set; }
    [Inject] public IPlayerDataModel PlayerDataModel { get; set; }

    private bool _isActive;
    public bool IsActive
    {
        get
        {
            return PlayerDataModel.GetCurrentLevel() > 1 && _isActive;
        }
        set
        {
            _isActive = value;
            Preferences.SetInt(preferencesKey, _isActive ? 1 : 0);
            Preferences.Save();
            XPromoUpdatedSignal.Dispatch(IsActive);
        }    
    }

    [PostConstruct]
    public void Init()
    {
        if (Preferences.HasKey(preferencesKey))
        {
            _isActive = Preferences.GetInt(preferencesKey) > 0 ? true : false; 
        }
    }
}
