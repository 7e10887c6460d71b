using System;
using System.Diagnostics;

namespace DralaRo
{
    /// <summary>
    /// Times the block it is created for (using) and logs the name and the elapsed time when
    /// disposed.
    /// </summary>
    public sealed class PerformanceTester : IDisposable
    {
        private readonly string name;
        private readonly Stopwatch watch = Stopwatch.StartNew();

        public PerformanceTester(string name)
        {
            this.name = name;
        }

        public void Dispose()
        {
            watch.Stop();
            A.H.LogMessage(name + ": " + watch.ElapsedMilliseconds + " ms");
        }
    }
}
