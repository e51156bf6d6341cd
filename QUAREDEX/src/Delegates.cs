/*
 * Declares callback signatures for disconnect notification and monitor pausing.
 */
namespace QUAREDEX
{
    public delegate void DisconnectedHandler();

    public delegate void monitorControlHandler(bool pauseMonitor);
}
