// Missing from the first commit, written from its callers (part 015's shipment selection, planning dashboards,
// communication campaigns and works lists of customers and suppliers): the module of a window's filter ribbon, over
// the window's EtatFenetreManager. Each screen asks for its own (a new instance each time).
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.Common
{
    /// <summary>The saved filters of a window: the one chosen, whether it was edited, and the command that stores it.</summary>
    public class EtatFenetreManagerModule
    {
        public static readonly ObjectDescription<EtatFenetreManagerModule> Description = new ObjectDescription<EtatFenetreManagerModule>(ObjectScope.PerResolve);

        /// <summary>What InstanceFor gives: a new module for each screen.</summary>
        public static readonly ObjectDescription<EtatFenetreManagerModule> DefaultDescription = Description;

        private ViewCommand _sauverFiltreCommand;

        public EtatFenetreManagerModule()
        {
            GereModeEdition = true;
        }

        /// <summary>The manager of the window's states (null before <see cref="InitialiserModule"/>).</summary>
        public EtatFenetreManager EtatFenetreManager { get; private set; }

        /// <summary>Creates the window's state manager for the module that shows the window.</summary>
        public void InitialiserModule(object module, CommonCst.Fenetre fenetre, EtatFenetreModeSauvegarde modeSauvegarde, EtatFenetreContenuSauvegarde contenuSauvegarde, EtatFenetreCritere critere)
        {
            EtatFenetreManager = new EtatFenetreManager(module, fenetre, modeSauvegarde, contenuSauvegarde, critere);
        }

        public event EventHandler<EtatFenetreEventArgs> InitialiserFiltre
        {
            add { EtatFenetreManager.InitialiserFiltre += value; }
            remove { EtatFenetreManager.InitialiserFiltre -= value; }
        }

        public event EventHandler<EtatFenetreEventArgs> RenseignerDictionnaireSaisies
        {
            add { EtatFenetreManager.RenseignerDictionnaireSaisies += value; }
            remove { EtatFenetreManager.RenseignerDictionnaireSaisies -= value; }
        }

        public event EventHandler<EtatFenetreEventArgs> ApresChargementFiltre
        {
            add { EtatFenetreManager.ApresChargementFiltre += value; }
            remove { EtatFenetreManager.ApresChargementFiltre -= value; }
        }

        public event EventHandler<EtatFenetreEventArgs> ApresEffacementFiltre
        {
            add { EtatFenetreManager.ApresEffacementFiltre += value; }
            remove { EtatFenetreManager.ApresEffacementFiltre -= value; }
        }

        /// <summary>
        /// The stored filter chosen. Choosing another one loads it (its entries go to ApresChargementFiltre); null
        /// chooses none.
        /// </summary>
        public Guid? EtatFenetreId
        {
            get { return EtatFenetreManager.EtatFenetreId; }
            set
            {
                if (!value.HasValue)
                {
                    EtatFenetreManager.EtatFenetreId = null;
                }
                else if (!value.Value.IsEqual(EtatFenetreManager.EtatFenetreId))
                {
                    EtatFenetreManager.ChargerFiltre(value.Value);
                }
            }
        }

        /// <summary>Whether the filter shown was edited since it was loaded or stored.</summary>
        public bool EstEditeFiltre
        {
            get { return EtatFenetreManager.EstEditeFiltre; }
            set
            {
                EtatFenetreManager.EstEditeFiltre = value;
                SauverFiltreCommand.Refresh();
            }
        }

        /// <summary>When true (the default) the filter can be stored only once edited; when false, at any time.</summary>
        public bool GereModeEdition { get; set; }

        /// <summary>Stores the filter shown (see <see cref="Common.EtatFenetreManager.SauverFiltre"/>).</summary>
        public ViewCommand SauverFiltreCommand
        {
            get
            {
                return _sauverFiltreCommand ?? (_sauverFiltreCommand = new ViewCommand(
                    parametre => EtatFenetreManager.SauverFiltre(),
                    parametre => EtatFenetreManager != null && (!GereModeEdition || EtatFenetreManager.EstEditeFiltre)));
            }
        }

        /// <summary>The changes that follow are edits of the filter shown.</summary>
        public void BeginEdit()
        {
            EstEditeFiltre = true;
        }

        /// <summary>A screen kept in cache and shown again starts from its default filter.</summary>
        public void ReinitialiserManagerModuleEnCache()
        {
            EtatFenetreManager.ReinitialiserFormeEnCache();
            SauverFiltreCommand.Refresh();
        }
    }
}
