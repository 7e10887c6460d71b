/*
 * Defines three values, implicitly 0 to 2, naming what starts an additional search.
 */
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows;
using System.Windows.Threading;

namespace DralaRo
{
    public enum AdditionalSearchType
    {
        FromFullSearch,
        FromGoogleSearchPrompt,
        FromGlobeButton
    }
}
