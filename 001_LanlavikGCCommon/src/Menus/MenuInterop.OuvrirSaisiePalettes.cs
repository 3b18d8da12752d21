// Written from its caller (part 015's shipment entry, which opens the native pallet entry when no pallet type exists): a
// menu manager opened with the native shell's splash screen while the native screen opens (modal like the others), and the
// command that opens the pallet entry; the native managers are not available here, so the call refuses.
// Chosen (no file shows it): the command name (the method's name).
namespace Lanlavik.GC.Menus
{
    public partial class MenuInterop
    {
        /// <param name="withSplash">named by its caller: the native splash screen shows while the screen opens</param>
        /// <param name="modal">the native screen opens over the calling one</param>
        public MenuInterop(bool withSplash, bool modal = true)
            : this(modal)
        {
            AvecSplash = withSplash;
        }

        public bool AvecSplash { get; private set; }

        public void OuvrirSaisiePalettes()
        {
            Envoyer("OuvrirSaisiePalettes", new ParametresMenuInterop());
        }
    }
}
