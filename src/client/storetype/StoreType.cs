namespace Elroria.Core.Tracking
{
    public enum StoreType
    {
        GOOGLEPLAY = 0,
        ITUNES = 1
    }
}
