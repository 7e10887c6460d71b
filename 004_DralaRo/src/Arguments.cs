using System.Collections.Generic;
using CommandLine.OptParse;

namespace DralaRo
{
    /// <summary>
    /// The program's command line, filled by the option parser in App.AppStartup. The Send To
    /// extension starts the program as DralaRo.exe -f "list.mpl".
    /// </summary>
    public class Arguments
    {
        [OptDef(OptValType.MultValue), ShortOptionName('f'), LongOptionName("file")]
        public List<string> Files = new List<string>();

        [OptDef(OptValType.Flag), ShortOptionName('s'), LongOptionName("autosearch")]
        public bool AutoSearch;

        [OptDef(OptValType.Flag), ShortOptionName('a'), LongOptionName("alwaysadd")]
        public bool AlwaysAddFile;
    }
}
