/*
 * Collects the full paths of files whose extension is listed in SearchExtensions, starting from a
 * mixed list of directories, single files and shell library paths. SearchList walks each entry,
 * recurses into subdirectories when Recursive is true and into the folders of a shell library, and
 * appends each recursive result to its own list. The BackgroundWorker is polled for cancellation
 * before each path, file and subdirectory, so a cancelled search returns the paths found so far.
 * Failures are caught per entry and passed to A.H.LogError, and the walk goes on.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Microsoft.WindowsAPICodePack.Shell;
using NLog;

namespace DralaRo
{
    public class FileSearch
    {
        /// <summary>
        /// The constructor sets a recursive search with no extensions, so nothing matches until
        /// callers add to SearchExtensions.
        /// </summary>
        private bool mRecursive;
        private List<string> mSearchExtensions;

        public FileSearch()
        {
            this.mSearchExtensions = new List<string>();
            this.mRecursive = true;
        }

        /// <summary>
        /// A read-only reference, so callers fill the same list. Entries are compared with
        /// FileInfo.Extension, which includes the leading dot (for example '.mp3'), and case is
        /// ignored.
        /// </summary>
        public List<string> SearchExtensions
        {
            get
            {
                return this.mSearchExtensions;
            }
        }

        public bool Recursive
        {
            get
            {
                return this.mRecursive;
            }
            set
            {
                this.mRecursive = value;
            }
        }

        public List<String> SearchList(List<string> paths, BackgroundWorker worker)
        {
            List<String> filesToAdd = new List<String>();

            foreach (string path in paths)
            {
                try
                {
                    // Cancellation here stops the outer loop and returns what was collected. The
                    // inner loops below break only themselves, and each deeper call checks again.
                    if (worker.CancellationPending)
                    {
                        break;
                    }
                    
                    if (Directory.Exists(path))
                    {
                        try
                        {
                            DirectoryInfo directory = new DirectoryInfo(path);
                            FileInfo[] fiArr = directory.GetFiles();

                            for (int i = 0; i < fiArr.Length; ++i)
                            {
                                FileInfo fiFile = fiArr[i];
                                if (worker.CancellationPending)
                                {
                                    break;
                                }

                                // The duplicate check covers only this call's list. Files returned
                                // by recursive calls are appended by AddRange without that check.
                                if (this.mSearchExtensions.Contains(fiFile.Extension, StringComparer.InvariantCultureIgnoreCase)
                                    && !filesToAdd.Exists(t => t == fiFile.FullName))
                                {
                                    filesToAdd.Add(fiFile.FullName);
                                }
                            }

                            if (this.mRecursive) 
                            {
                                // This has its own try block, so a failure while listing
                                // subdirectories keeps the files already added from this
                                // directory.
                                try
                                {
                                    DirectoryInfo[] diArr = directory.GetDirectories();

                                    for (int i = 0; i < diArr.Length; ++i)
                                    {
                                        DirectoryInfo diDir = diArr[i];
                                        if (worker.CancellationPending)
                                        {
                                            break;
                                        }

                                        // Each subdirectory is searched through a one-entry list
                                        // in a fresh call, which builds and returns its own result
                                        // list.
                                        List<string> subfolderPaths = new List<string>();
                                        subfolderPaths.Add(diDir.FullName);
                                        filesToAdd.AddRange(this.SearchList(subfolderPaths, worker));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    A.H.LogError("Error trying to search for directories.", ex);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            A.H.LogError("Error trying to search for files.", ex);
                        }
                    }
                    else if (File.Exists(path))
                    {
                        FileInfo fiFile = new FileInfo(path);
                        if (this.mSearchExtensions.Contains(fiFile.Extension, StringComparer.InvariantCultureIgnoreCase)
                            && !filesToAdd.Exists(t => t == fiFile.FullName))
                        {
                            filesToAdd.Add(fiFile.FullName);
                        }
                    }
                    else if (DralaRo.ShellExtensions.OSInfo.Is7 && path.StartsWith(@"::{1cf1260c-4dd0-4ebb-811f-33c572699fde}"))
                    {
                        List<string> libraryFolders = new List<string>();
                        ShellLibrary library = ShellLibrary.Load(KnownFolderHelper.FromParsingName(path), true);
                    
                        // Each library member is cast to ShellFileSystemFolder, and its file
                        // system path is searched like any other directory, recursing according to
                        // Recursive.
                        foreach (ShellFileSystemFolder item in library)
                        {
                            libraryFolders.Add(item.Path);
                        }

                        filesToAdd.AddRange(this.SearchList(libraryFolders, worker));
                    }
                }
                catch (Exception ex)
                {
                    A.H.LogError("Error file searching files.", ex);
                }
            }

            return filesToAdd;
        }
    }
}
