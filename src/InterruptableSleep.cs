/*
 * Provides awaitable sleeps that run Thread.Sleep in a thread-pool task. Two variants sleep in
 * slices and check a CancellationToken between them; once they see cancellation they return
 * normally instead of throwing.
 */
using System.Threading;
using System.Threading.Tasks;

namespace QUAVIVIA
{
    public static class InterruptableSleep
    {
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA InterruptableSleep";

            public static string[] historyLines = new string[]
            {
            "Version: 1.1 -- 2023-09-20",
            "  added async, but not interruptable sleep",
            "Version: 1 -- 2023-08-30",
            "  added 'sleepTill'",
            "Version: 0 -- 2023-07-04",
            "  original version",
            /////////////////////////////////////
            ""
            };
        }

        /// <summary>
        /// same as using 'Thread.Sleep()', but dropping out quickly if the token is canceled
        /// before the specified time is sleeped. Alternatively could call 'sleepTill' below
        /// </summary>
        public static async Task sleep(CancellationToken cancelToken, int totalSleepTimeMs, int interruptionCheckPeriodMs)
        {
            int totalSleepDoneMs = 0;
            // Each slice is at most interruptionCheckPeriodMs, so cancellation is noticed within
            // one period; for example, 2500 ms with a 1000 ms period sleeps 1000, 1000, then 500.
            int nextSleepMs = System.Math.Min(interruptionCheckPeriodMs, totalSleepTimeMs - totalSleepDoneMs);
            if (cancelToken.IsCancellationRequested) nextSleepMs = 0;

            // A total or period of zero or less leaves nextSleepMs at zero or below, so the loop
            // never runs and the task completes at once.
            while (nextSleepMs > 0)
            {
                // The sleep blocks a pool thread, not the caller.
                await Task.Run(() => Thread.Sleep(nextSleepMs));
                totalSleepDoneMs += nextSleepMs;
                nextSleepMs = System.Math.Min(interruptionCheckPeriodMs, totalSleepTimeMs - totalSleepDoneMs);
                if (cancelToken.IsCancellationRequested) nextSleepMs = 0;
            }
        }

        /// <summary>
        /// sleep normally, NOT interruptable, but await-able. Could use 'sleepTill' below instead since it is interruptable
        /// </summary>
        public static async Task sleep(int totalSleepTimeMs)
        {
            await Task.Run(() => Thread.Sleep(totalSleepTimeMs));
        }

        public static async Task sleepTill(CancellationToken cancelToken, 
                                           System.DateTime sleepTillUTC,
                                           int interruptionCheckPeriodMs)
        {
            // The remaining time is recomputed from the clock on each pass, clamped to int range
            // before the cast and floored at zero, so a target already past ends at once.
            // sleepTillUTC is compared with UtcNow, so it is expected in UTC.
            int nextSleepMs = System.Math.Min(interruptionCheckPeriodMs, 
                              System.Math.Max(0, (int)System.Math.Min(int.MaxValue, (sleepTillUTC - System.DateTime.UtcNow).TotalMilliseconds)));
            if (cancelToken.IsCancellationRequested) nextSleepMs = 0;

            while (nextSleepMs > 0)
            {
                await Task.Run(() => Thread.Sleep(nextSleepMs));
                nextSleepMs = System.Math.Min(interruptionCheckPeriodMs,
                              System.Math.Max(0, (int)System.Math.Min(int.MaxValue, (sleepTillUTC - System.DateTime.UtcNow).TotalMilliseconds)));
                if (cancelToken.IsCancellationRequested) nextSleepMs = 0;
            }
        }

    }
}
