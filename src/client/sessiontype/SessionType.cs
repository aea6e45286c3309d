namespace Elroria.Core.Tracking
{
    public enum SessionType
    {
    }
}
