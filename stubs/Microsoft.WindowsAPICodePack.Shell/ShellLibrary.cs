// Stand-in for the Windows API Code Pack's shell libraries and known folders (assembly
// Microsoft.WindowsAPICodePack.Shell), which no package registry serves. There is no Windows shell here: the one
// shell folder the program names, the Music folder (::{1cf1260c-4dd0-4ebb-811f-33c572699fde}), is the user's music
// folder, and a library holds the folder it was loaded from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.WindowsAPICodePack.Shell
{
    /// <summary>A folder of the file system, as a library lists it.</summary>
    public class ShellFileSystemFolder
    {
        internal ShellFileSystemFolder(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    public static class KnownFolderHelper
    {
        private const string MusicFolder = "::{1cf1260c-4dd0-4ebb-811f-33c572699fde}";

        /// <summary>The known folder that a shell parsing name (or a folder path) names.</summary>
        public static ShellFileSystemFolder FromParsingName(string parsingName)
        {
            string path = parsingName;
            if (parsingName.StartsWith(MusicFolder, StringComparison.OrdinalIgnoreCase))
                path = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic) + parsingName.Substring(MusicFolder.Length);
            if (!Directory.Exists(path))
                throw new ArgumentException("No known folder is named " + parsingName, "parsingName");
            return new ShellFileSystemFolder(path);
        }
    }

    /// <summary>A shell library: the folders it joins.</summary>
    public class ShellLibrary : IEnumerable<ShellFileSystemFolder>
    {
        private readonly List<ShellFileSystemFolder> _folders = new List<ShellFileSystemFolder>();

        public static ShellLibrary Load(ShellFileSystemFolder sourceKnownFolder, bool isReadOnly)
        {
            ShellLibrary library = new ShellLibrary();
            library._folders.Add(new ShellFileSystemFolder(sourceKnownFolder.Path));
            return library;
        }

        public IEnumerator<ShellFileSystemFolder> GetEnumerator()
        {
            return _folders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
