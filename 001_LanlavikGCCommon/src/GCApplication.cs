// Missing from the first commit, written from its callers (the INAO list's help, the Spanish register exports, the bottling
// declaration): the GC's application, which the shell makes the current one, with its interop folder (the folder of the
// files exchanged with other programs and of the help sheets): "Interop" beside the program, as no file shows where it lies.
using System;
using System.IO;

namespace Lanlavik.GC.Common
{
    public class GCApplication : Lanlavik.Progiciel.Windows.Application
    {
        public GCApplication()
        {
            MakeCurrent();
        }

        public string InteropPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Interop"); }
        }
    }
}
