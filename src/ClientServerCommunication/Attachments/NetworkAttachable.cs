public class NetworkAttachable : Helpers.Attachable<NetworkAttachments>
{
}
