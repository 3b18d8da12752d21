// Written from its caller (part 015's silent year closing): tells the native shell not to show its backup dialog
// (the closing then shuts the application without it), a command of the native menu manager like the others; the
// native managers are not available here, so the call refuses.
namespace Lanlavik.GC.Menus
{
    public partial class MenuInterop
    {
        /// <summary>Asks the native shell not to show its backup dialog when the application closes.</summary>
        public void NePasAfficherBoiteSauvegarde()
        {
            Envoyer("NePasAfficherBoiteSauvegarde", new ParametresMenuInterop());
        }
    }
}
