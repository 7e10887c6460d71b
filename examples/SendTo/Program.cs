// Plays Explorer's part in "Send To": hands the paths on the command line to the extension and drops them.
using System.Windows.Forms;
using DralaRo.ShellExtensions;

static class Program
{
    static int Main(string[] args)
    {
        var extension = new SendToDralaRo();
        if (extension.DragEnter(args) == DragDropEffects.None)
            return 1;
        extension.Drop();
        return 0;
    }
}
