using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;
using System.ComponentModel;

namespace Infralution.Licensing
{
    /// <summary>
    /// Indicates the possible text encodings for the License
    /// </summary>
    public enum TextEncoding
    {
        /// <summary>
        /// The license is encoded with base 16 (hex) encoding (upper-case) - For example: 2B1E0B5C
        /// </summary>
        Hex,

        /// <summary>
        /// The license is encoded with base 32 encoding - For example: 3MIAI-SPBTZ-G4AJF-EC3ZH-007AL
        /// </summary>
        Base32
    }
}
