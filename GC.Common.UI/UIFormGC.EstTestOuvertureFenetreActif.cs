namespace Lanlavik.GC.Common
{
    public partial class UIFormGC
    {
        /// <summary>Set by a screen's [UIFormProxyOpenerInitializeMethod] when the window-opening test opens it:
        /// the screen then loads an empty parameter instead of the one it is given.</summary>
        protected bool EstTestOuvertureFenetreActif { get; set; }
    }
}
