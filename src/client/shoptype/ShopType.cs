namespace Elroria.Core.Tracking
{
    public enum ShopType
    {
        Shop1 = 0
    }
}
