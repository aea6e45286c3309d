/*
 * Android store choice; default(AndroidPlatform) is GooglePlay, since None is 2.
 */
namespace Core.Payment
{
    public enum AndroidPlatform
    {
        GooglePlay = 0,
        Amazon = 1,
        None = 2
    }
}
