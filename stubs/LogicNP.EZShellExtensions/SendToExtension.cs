// Stands for LogicNP EZShellExtensions' "Send To" extension base: Explorer hands an extension the selected files
// through DragEnter and Drop; RegisterExtension, RegisterDefaultIcon and UnRegisterExtension record the extension
// in the registry (HKCR\CLSID\{guid} and the shell's approved-extensions list) and remove it.
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LogicNP.EZShellExtensions
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SendToDescriptionAttribute : Attribute
    {
        public SendToDescriptionAttribute(string description)
        {
            Description = description;
        }

        /// <summary>
        /// The text of the extension's entry in the "Send To" menu.
        /// </summary>
        public string Description { get; private set; }
    }

    public class DragDropEventArgs : EventArgs
    {
    }

    public abstract class SendToExtension
    {
        const string Approved = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Shell Extensions\Approved";

        /// <summary>
        /// Full paths of the items sent to the extension.
        /// </summary>
        public string[] Files { get; private set; } = new string[0];

        protected abstract DragDropEffects OnDragEnter(DragDropEventArgs e);

        protected abstract DragDropEffects OnDragDrop(DragDropEventArgs e);

        /// <summary>
        /// Explorer's side: the user chose the extension for these files; returns whether it takes them.
        /// </summary>
        public DragDropEffects DragEnter(string[] files)
        {
            Files = files;
            return OnDragEnter(new DragDropEventArgs());
        }

        /// <summary>
        /// Explorer's side: drops the files handed to DragEnter, once the extension has taken them.
        /// </summary>
        public DragDropEffects Drop()
        {
            return OnDragDrop(new DragDropEventArgs());
        }

        static string ClassKey(Type t)
        {
            return @"CLSID\" + t.GUID.ToString("B").ToUpperInvariant();
        }

        protected static void RegisterExtension(Type t)
        {
            string description = ((SendToDescriptionAttribute)Attribute.GetCustomAttribute(t, typeof(SendToDescriptionAttribute))).Description;
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(ClassKey(t)))
                key.SetValue(null, description);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Approved))
                key.SetValue(t.GUID.ToString("B").ToUpperInvariant(), description);
        }

        protected static void RegisterDefaultIcon(Type t, string iconPath, int iconIndex)
        {
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(ClassKey(t) + @"\DefaultIcon"))
                key.SetValue(null, iconPath + "," + iconIndex);
        }

        protected static void UnRegisterExtension(Type t)
        {
            Registry.ClassesRoot.DeleteSubKeyTree(ClassKey(t), false);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Approved, true))
                key?.DeleteValue(t.GUID.ToString("B").ToUpperInvariant(), false);
        }
    }
}
