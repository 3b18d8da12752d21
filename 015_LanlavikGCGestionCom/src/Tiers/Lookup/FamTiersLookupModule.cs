using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Input;
using System.Windows;
using Lanlavik.GC.Common;
using static Lanlavik.Windows.Controls.Lookup;
using static Lanlavik.Wait;
using System.Windows.Input;
using Lanlavik.GC.Lookup;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.ClientServices;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Lookup of customer families filtered by Params.Entity.TypeTiers, with an entry form that
    /// opens through OuvrirSaisieCommand.
    /// </summary>
    public class FamTiersLookupModule : UICustomLookupModule<FamTiersLookupModule, FamilleTiers, Guid, FamTiersLookupFilter>
    {
        #region Commands
        /// <summary>
        /// The owner type given here is TitreLookupModule, not this class; the binding itself is
        /// added through NeedCommandBindings.
        /// </summary>
        public static readonly RoutedCommand OuvrirSaisieCommand = new RoutedCommand("OuvrirSaisie", typeof(TitreLookupModuleGC));
        #endregion Commands

        public FamTiersLookupModule()
        {
            this.Manager.NeedCommandBindings += Manager_NeedCommandBindings;
        }

        /// <summary>
        /// Associer les commands aux évènements hooklookroutedcommands ne fonctionne pas dans ce cas
        /// car les commandBindings appelés sont ceux du niveau en cours puis celui du parent direct et pas 
        /// les commandbindings des niveaux inférieures
        /// </summary>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            e.CommandBindings.Add(new CommandBinding(OuvrirSaisieCommand, OuvrirSaisie));
        }

        private TiersDataProvider _tiersDataProvider
        {
            get
            {
                return this.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
            }
        }

        #region Override Lookup
        protected override IEnumerable<FamilleTiers> LoadEntities()
        {
            // The wait status is turned off before CheckBusinessResult so a failing result cannot
            // leave it on.
            WaitingUserContext.EnableWaitStatus();
            BusinessResult<IEnumerable<FamilleTiers>> result = _tiersDataProvider.FamilleUIService.DonnerListeFiltre(Params.Entity.TypeTiers);
            WaitingUserContext.DisableWaitStatus();
            CheckBusinessResult(result);
            // Sorted by code so the display order does not depend on the order the service
            // returns.
            return result.Value.OrderBy(x => x.Code);
        }

        protected override FamilleTiers KeyToEntity(Guid key)
        {
            BusinessResult result;
            var fac = _tiersDataProvider.FamilleUIService.DonnerElement(key, out result);
            ThrowBusinessResult(result);
            return fac;
        }

        protected override string ViewToText(EntityViewBase<FamilleTiers> view)
        {
            Requires.NotNull(view, "view");
            return view.Entity.Code;
        }
        #endregion Override Lookup


        /// <summary>
        /// Opération à faire après l'ajout
        /// </summary>
        private void OuvrirSaisie(object sender, ExecutedRoutedEventArgs e)
        {
            SaisieFamilleTiersFormProxy saisieFormProxy = new SaisieFamilleTiersFormProxy();
            IdentifiantLookup fam = new IdentifiantLookup();
            LookupManagerBase manager = ((ILookupModule)this).CurrentManager;
            // The form writes the created family's id into fam.Identifiant, which is then used to
            // find the new row after the reload.
            DialogResult result = saisieFormProxy.ShowDialog(fam);

            switch (result)
            {
                case DialogResult.Ok:
                    // The reload runs on Ok and on Annuler alike; on Ok, the new family is
                    // selected and every other row is deselected so that only one row is selected.
                    LoadItems(false, null);
                    foreach (var view in Items)
                    {
                        if (GuidHelper.IsEqual(fam.Identifiant, view.Entity.Id))
                        {
                            view.IsSelected = true;
                        }
                        else if (view.IsSelected)
                        {
                            view.IsSelected = false;
                        }
                    }
                    break;
                case DialogResult.Annuler:
                    LoadItems(false, null);
                    break;
            }
            
            // sélectionner l'élément nouvellement crée
            CommitSelectionCommand.Execute(manager);
        }

        /// <summary>
        /// The entry command is hidden outside a central site, when the family depends on a
        /// connector setup, or when the autonomous cellar register module is active.
        /// </summary>
        public Visibility VisibiliteOuvrirSaisieCommand
        {
            get
            {
                //si la famille de tiers est liée à un paramétrage connecteur, que l'on n'est pas 
                //sur un dossier central et que le module registre de caves autonomes n'est pas activé aucun
                //ajout de famille n'est possible
                //la saisie est désactivée si le module autonome de crav est activé aussi
                if (!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral || Params.Entity.EstSurParametrageConnecteur || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }       
    }
}
