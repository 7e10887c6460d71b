/*
 * Three values, None being -1, each carrying display text in a Description attribute.
 */
using System.ComponentModel;

namespace DralaRo
{
    public enum AuthenticationType
    {
        [Description("None")]
        None = -1,
        [Description("Base64")]
        Base64 = 0,
        [Description("Plain")]
        Plain = 1,
    }
}
