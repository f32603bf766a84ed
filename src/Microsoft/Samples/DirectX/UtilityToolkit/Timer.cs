/*
 * Defines a timer callback taking an event id, and per-timer timeout, countdown and enabled state.
 */
namespace Microsoft.Samples.DirectX.UtilityToolkit
{
    public delegate void TimerCallback(uint eventId);

    public struct TimerData
    {
        public TimerCallback callback;
        public float TimeoutInSecs;
        public float Countdown;
        public bool IsEnabled;
    }
}
#pragma warning restore 1591
