/*
 * Declares a class that holds a running flag, start and stop values, and a frequency.
 */
namespace UtilitiesGui
{
    public class PerformanceTimer
    {
        private bool mRunning;
        private long mStartTime;
        private long mStopTime;
        private long mFreq;
    }
}
