namespace DralaRo
{
    /// <summary>
    /// Compiled only while the main window is out of the build (DralaRo.csproj): the member of
    /// Window1 that A.H uses, so the rest of the program builds as a library.
    /// </summary>
    public class Window1 : WindowBase
    {
        internal System.Windows.FrameworkElement iiCanvas = null;
    }
}
