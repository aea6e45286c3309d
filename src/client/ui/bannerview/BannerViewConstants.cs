/*
 * Banner actions start at 1, with bannerView 1 and bannerClick 2; zero has no name.
 */
namespace Elroria.Core.Tracking
{
    public enum BannerActionType
    {
        bannerView = 1,
        bannerClick = 2
    }
}
