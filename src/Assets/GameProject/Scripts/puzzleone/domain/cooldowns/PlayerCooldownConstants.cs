/// <summary>
/// Cooldown lengths in seconds: 72000 for invites, 86400 for the friend gate.
/// </summary>
public class PlayerCooldownConstants
{
    public const int InviteCooldownSeconds = 20 * 60 * 60; // 20 hours
    public const int FriendGateCooldownSeconds = 24 * 60 * 60; //24 hours
}
