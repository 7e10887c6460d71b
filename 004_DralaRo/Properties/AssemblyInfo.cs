using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("DralaRo")]
[assembly: AssemblyDescription("Finds and saves album art for the albums in your music folders.")]
[assembly: AssemblyCompany("TalvaBex")]
[assembly: AssemblyProduct("DralaRo")]
[assembly: AssemblyCopyright("Copyright © TalvaBex")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.9.1.0")]
[assembly: AssemblyFileVersion("1.9.1.0")]
[assembly: InternalsVisibleTo("DralaRo.Tests")]
