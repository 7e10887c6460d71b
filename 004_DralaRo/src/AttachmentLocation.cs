/*
 * Two values whose Description attributes give display text for attachment placement.
 */
using System.ComponentModel;

namespace DralaRo
{
    public enum AttachmentLocation
    {
        [Description("As an attachment")]
        Attachment = 0,
        [Description("Inline with message")]
        Inline = 1
    }
}
