/// <summary>
/// Plays UI sounds by id and names the sounds for opening and closing dialogs.
/// </summary>
public interface IUISoundSystem {

    void PlayUISound(string soundId);
    string SoundDialogOpen { get; }
    string SoundDialogClose { get; }
}
