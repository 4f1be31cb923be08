using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Device.Configurator.Lib
{
    /// <summary>
    /// Loads the core library from the library folder of the user settings.
    /// </summary>
    internal static class lib
    {
        private const string CoreDll = "MO10UCF1.dll";

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string fileName);

        public static void LoadCoreDLL(string directory)
        {
            LoadLibrary(Path.Combine(directory, CoreDll));
        }
    }
}
