/*
 * Internal result of local storage I/O; UNKNOWN is the zero default.
 */
namespace Core.Tracking.Persistence
{
    internal enum LocalStorageIOStatus
    {
        UNKNOWN = 0,
        OK = 1,
        IO_ERROR = 2
    }
}
