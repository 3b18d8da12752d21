/*
 * Lookup over fiscal representatives: it loads the visible ones, resolves a key to an entity and
 * shows NomPrenom as text. An OuvrirSaisie command, added through the manager's
 * NeedCommandBindings event, opens an entry form for a new representative. After Ok the list is
 * reloaded, the new entity is selected and the selection is committed. After Annuler the list is
 * only reloaded and nothing is committed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.List;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.GC.GestionCom.Tiers.SaisieRepresentantsFiscaux;
using Lanlavik.GC.GestionCom.Tiers;
using System.Runtime.Serialization;
using Lanlavik.Windows.Input;
using System.Windows;
using System.Windows.Input;
using Lanlavik.GC.Common;
using static Lanlavik.Windows.Controls.Lookup;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Filter type holding a single Code value; DataContract makes it serializable with the lookup
    /// parameters.
    /// </summary>
    [DataContract]
    public class RepreFiscLookupFilter
    {
        [DataMember]
        public string Code { get; set; }
    }

    public class RepreFiscLookupModule : UICustomLookupModule<RepreFiscLookupModule, RepresentantFiscal, RepresentantFiscalView, Guid, RepreFiscLookupFilter>
    {
        public static readonly RoutedCommand OuvrirSaisieCommand = new RoutedCommand("OuvrirSaisie", typeof(RepreFiscLookupModule));

        public RepreFiscLookupModule()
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

        #region Override Lookup
        protected override IEnumerable<RepresentantFiscal> LoadEntities()
        {
            BusinessResult result;
            // ToList materializes the sequence before the business result is checked, so the
            // returned list does not query the service again.
            List<RepresentantFiscal> repreFisc = this.InstanceFor<RepreFiscUIService>(RepreFiscUIService.DefaultDescription).DonnerListeVisible(out result).ToList();
            this.ThrowBusinessResult(result);
            return repreFisc;
        }

        protected override RepresentantFiscal KeyToEntity(Guid key)
        {
            BusinessResult result;
            var fac = this.InstanceFor<RepreFiscUIService>(RepreFiscUIService.DefaultDescription).DonnerElement(key, out result);
            this.ThrowBusinessResult(result);
            return fac;
        }

        protected override string ViewToText(RepresentantFiscalView view)
        {
            return view.NomPrenom;
        }
        #endregion Override Lookup

        /// <summary>
        /// The new RepresentantFiscal given to the dialog is matched by Id against the reloaded
        /// views, so after Ok it must carry the Id of the saved entity.
        /// </summary>
        protected void OuvrirSaisie(object sender, ExecutedRoutedEventArgs e)
        {
            SaisieRepresentantsFiscauxFormProxy saisieFormProxy = new SaisieRepresentantsFiscauxFormProxy();
            RepresentantFiscal repreFisc = new RepresentantFiscal();
            // The manager is captured before the dialog opens, and the commit below uses this
            // captured manager.
            LookupManagerBase manager = ((ILookupModule)this).CurrentManager;
            DialogResult result = saisieFormProxy.ShowDialog(repreFisc);

            switch (result)
            {
                case DialogResult.Ok:
                    LoadItems(false, null);
                    // Leaves exactly the matching view selected and clears the others; if no view
                    // matches, nothing stays selected and the commit has no selection.
                    foreach (var view in Items)
                    {
                        if (view.Entity.Id.IsEqual(repreFisc.Id))
                        {
                            view.IsSelected = true;
                        }
                        else if (view.IsSelected)
                        {
                            view.IsSelected = false;
                        }
                    }
                    break;
                // A cancel still reloads, so any change made in the form is reflected; dialog
                // results other than Ok and Annuler neither reload nor commit.
                case DialogResult.Annuler:
                    LoadItems(false, null);
                    break;
            }

            // sélectionner l'élément nouvellement crée (rien n'est validé sur Annuler)
            if (result == DialogResult.Ok)
                CommitSelectionCommand.Execute(manager);
        }        
    }
}
