/*
 * Tiers run LOW=0 to HIGH=2, so numeric comparison follows the tier order.
 */
namespace Elroria.Core.Tracking
{
    public enum DevicePerformanceCategory
    {
        LOW = 0,
        MEDIUM = 1,
        HIGH = 2
    }


}
