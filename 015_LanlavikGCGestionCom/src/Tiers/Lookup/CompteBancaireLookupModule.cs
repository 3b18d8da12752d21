/*
 * Supplies a lookup over the bank accounts held by the params entity. Keys, the candidate list and
 * the display text all come from that in-memory list, with no service call.
 */
using System.Linq;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public class CompteBancaireLookupModule : UICustomLookupModule<CompteBancaireLookupModule, CompteBancaireUI, System.Guid, CompteBancaireUILookupFilterUI>
    {
        protected override CompteBancaireUI KeyToEntity(System.Guid key)
        {
            // Returns null when no account in the list matches the key, since FirstOrDefault gives
            // the default on no match.
            return Params.Entity.ListeComptesBancairesUI.Where(compteBancaire => GuidHelper.IsEqual(compteBancaire.Id, key)).FirstOrDefault();
        }

        protected override System.Collections.Generic.IEnumerable<CompteBancaireUI> LoadEntities()
        {
            // When AfficherClotures is false, only accounts flagged Actif are offered. Otherwise
            // the whole list is offered, inactive accounts included.
            return Params.Entity.AfficherClotures ? Params.Entity.ListeComptesBancairesUI : Params.Entity.ListeComptesBancairesUI.Where(compteBancaire => compteBancaire.Actif);
        }

        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<CompteBancaireUI> view)
        {
            // The display text joins domiciliation, IBAN and BIC, each value preceded by its
            // localized label from the application resources.
            return view.Entity.CompteBancaireCFGIP.Domiciliation + ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieClientForm.IBAN") + view.Entity.CompteBancaireCFGIP.Iban + ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieClientForm.BIC") + view.Entity.CompteBancaireCFGIP.CodeBic;
        }
    }
}
