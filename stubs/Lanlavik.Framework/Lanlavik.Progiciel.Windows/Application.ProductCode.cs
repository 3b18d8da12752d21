// Stands in for the maker's application shell (Lanlavik.Progiciel.Windows.Application): the code of the product the
// shell runs (the wine/alcohol record and the wine families compare it with ProductCode.SuiviCuve), set by the shell
// that starts; and the shell's own application becoming the current one (the GC's, GCApplication, part 001).
namespace Lanlavik.Progiciel.Windows
{
    public partial class Application
    {
        /// <summary>The code of the running product; 0 until the shell that starts sets it.</summary>
        public int ProductCode { get; set; }

        /// <summary>Makes this application the one Current gives.</summary>
        protected void MakeCurrent()
        {
            _current = this;
        }
    }
}
