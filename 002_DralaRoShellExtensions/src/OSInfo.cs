/*
 * Answers questions about the running Windows version and bitness from environment variables, the
 * paths of loaded assemblies and Environment.OSVersion. No state is kept, so each call reads them
 * again. Is64BitOS decides which registry key Utility reads for the install path.
 */
using System;
using System.Reflection;


namespace DralaRo.ShellExtensions
{
    public class OSInfo
    {
        public static bool Is64BitOS()
        {
            bool is64BitOS = false;
            // 64-bit Windows defines ProgramFiles(x86) for both 32-bit and 64-bit processes, so a
            // non-empty value settles the answer at once.
            if (!string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
            {
                is64BitOS = true;
            }

            if (!is64BitOS)
            {
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    // Fallback: a file-backed assembly under a framework64 folder means a 64-bit
                    // runtime is loaded. Dynamic assemblies are skipped before their Location is
                    // read.
                    if (!asm.IsDynamic && asm.Location.ToLower().Contains("framework64"))
                    {
                        is64BitOS = true;
                        break;
                    }
                }
            }

            return is64BitOS;
        }

        public static bool IsVista
        {
            get
            {
                if (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor == 0)
                {
                    return true;
                }
                return false;
            }
        }

        public static bool Is7
        {
            get
            {
                // Version 6.1 and later count, e.g. 6.0 gives false, 6.1 true, and 10.0 true
                // through Major > 6.
                if (System.Environment.OSVersion.Version.Major > 6 || (System.Environment.OSVersion.Version.Major >= 6 && System.Environment.OSVersion.Version.Minor >= 1))
                {
                    return true;
                }
                return false;
            }
        }

        public static bool IsXP
        {
            get
            {
                if (System.Environment.OSVersion.Version.Major == 5)
                {
                    return true;
                }
                return false;
            }
        }

    }
}
