/*
 * Six values, implicitly 0 to 5, so Default is 4, not 0.
 */
using System;

namespace DralaRo
{
    public enum SearchStatus
    {
        Queued,
        Searching,
        CompletedWithoutResults,
        Downloading,
        Default,
        Exception,
    }
}
