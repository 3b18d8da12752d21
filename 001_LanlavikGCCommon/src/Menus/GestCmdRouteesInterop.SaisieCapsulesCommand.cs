// Missing from the first commit, written from its caller (part 015's dressing entry, whose "capsule record" command opens
// the native capsule entry): a command routed to the native world, which opens its screen through the native menu
// manager (MenuInterop); the native managers are not available here, so the call refuses.
// Chosen (no file shows it): the command name (the method's name).
using System;

namespace Lanlavik.GC.Menus
{
    public static partial class GestCmdRouteesInterop
    {
        /// <summary>Opens the native capsule entry.</summary>
        public static readonly CommandeRouteeInterop SaisieCapsulesCommand = new CommandeRouteeInterop(menu => menu.OuvrirSaisieCapsules());
    }

    /// <summary>A command whose screen the native menu manager opens.</summary>
    public sealed class CommandeRouteeInterop
    {
        private readonly Action<MenuInterop> _ouvrir;

        public CommandeRouteeInterop(Action<MenuInterop> ouvrir)
        {
            _ouvrir = ouvrir;
        }

        /// <param name="sender">the element that asks</param>
        /// <param name="parametre">the command's parameter (none for the screens opened so far)</param>
        public void Execute(object sender, object parametre)
        {
            using (var menu = new MenuInterop(true))
                _ouvrir(menu);
        }
    }

    public partial class MenuInterop
    {
        public void OuvrirSaisieCapsules()
        {
            Envoyer("OuvrirSaisieCapsules", new ParametresMenuInterop());
        }
    }
}
