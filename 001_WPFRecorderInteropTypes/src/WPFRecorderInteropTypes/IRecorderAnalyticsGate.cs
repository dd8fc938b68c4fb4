/*
 * Usage-tracking contract with an Initialize step and a Track call taking one category and one
 * event.
 */
using CamtasiaGeneration.Analytics;

namespace WPFRecorderInteropTypes
{
    public interface IRecorderAnalyticsGate
    {
        void Initialize();
        void Track(AnalyticsCategoryTypes analyticsCategory, AnalyticsEventTypes analyticsEvent);
    }
}
