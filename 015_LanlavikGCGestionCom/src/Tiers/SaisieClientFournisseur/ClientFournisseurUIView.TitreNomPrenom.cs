/*
 * Keeps the title, last name and first name entered on the client/supplier view in step with the
 * underlying records, sending each value to the company description or to the natural-person
 * record according to the view's denomination type. RenseignerEntrepriseDescription reconciles the
 * company's Nom and Denomination when the type changes. Each change handler opens an edit on its
 * target before writing, if none is open yet. Country changes are passed on to the billing
 * information, and a lookup initializer passes the tiers type as a filter parameter.
 */
using System;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Tiers.Entite;
using Lanlavik.CFGIP.General.Tiers.Lookup;
using Lanlavik.CFGIP.General.Tiers.RestrictiveView;
using Lanlavik.GC.GestionCom.Articles;
using Lanlavik.GC.GestionCom.Tiers.RestrictiveView;
using Lanlavik.Windows.Core;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.CFGIP.General.Lookup;
using Lanlavik.GC.GestionCom.Tiers.SuiviRelance;
using Lanlavik.GC.GestionCom.Tiers.SuiviRelance.RestrictiveView;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public partial class ClientFournisseurUIView
    {
        /// <summary>
        /// First sets the company description's type from the view's TypeDenomination, then moves
        /// the name across. Switching to Denomination copies Nom into Denomination and clears the
        /// first name on the description, on PersonnePhysique and on the view. Any other value
        /// copies Denomination back into Nom on both the description and the view.
        /// </summary>
        private static void RenseignerEntrepriseDescription(UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, TypeDenomination> e )
        {
            e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.TypeEntreprise = e.EntityView.TypeDenomination;
             if (e.CurrentValue ==TypeDenomination.Denomination)
             {
                 e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Denomination = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Nom;
                   e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Prenom = null;
                   e.EntityView.PersonnePhysique.Prenom = null;
                   e.EntityView.Prenom =  null;
             }
             else
             {
                 e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Nom = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Denomination;
                 e.EntityView.Nom = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Denomination;
             }
             // Runs after the names have been moved, so the type-dependent cleanup works on the
             // reconciled values.
             EntrepriseDescriptionViewUIRules.NettoyerEntrepriseDescriptionSelonType(e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description);

        }

        /// <summary>
        /// Writes the title only to the record matching the view's type. For any other type the
        /// value stays on the view alone.
        /// </summary>
        private static void TitreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, Guid?> e)
        {
            if (e.EntityView.TypeDenomination == TypeDenomination.Entreprise)
            {
                // BeginEdit is called only when no edit is open, so an edit already in progress is
                // reused rather than started again.
                if (!e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.IsEditing)
                    e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.BeginEdit();
                e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Titre = e.CurrentValue;
            }
            else if (e.EntityView.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                if (!e.EntityView.PersonnePhysique.Description.IsEditing)
                    e.EntityView.PersonnePhysique.Description.BeginEdit();
                e.EntityView.PersonnePhysique.Description.Titre = e.CurrentValue;
            }
        }

        /// <summary>
        /// The view's Nom maps to Nom for a company but to NomUsage for a natural person.
        /// </summary>
        private static void NomProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, string> e)
        {
            if (e.EntityView.TypeDenomination == TypeDenomination.Entreprise)
            {
                if (!e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.IsEditing)
                    e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.BeginEdit();
                e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Nom = e.CurrentValue;
            }
            else if (e.EntityView.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                if (!e.EntityView.PersonnePhysique.Description.IsEditing)
                    e.EntityView.PersonnePhysique.Description.BeginEdit();
                e.EntityView.PersonnePhysique.Description.NomUsage = e.CurrentValue;
            }
        }

        private static void PrenomProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, string> e)
        {
            if (e.EntityView.TypeDenomination == TypeDenomination.Entreprise)
            {
                if (!e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.IsEditing)
                    e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.BeginEdit();
                e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Prenom = e.CurrentValue;
            }
            else if (e.EntityView.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                // For a natural person the first name is stored on PersonnePhysique itself, not on
                // its Description, so the edit state is checked on that object.
                if (!e.EntityView.PersonnePhysique.IsEditing)
                    e.EntityView.PersonnePhysique.BeginEdit();
                e.EntityView.PersonnePhysique.Prenom = e.CurrentValue;
            }
        }

        void PaysProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<CFGIP.General.Tiers.Adresse, CFGIP.General.Tiers.AdresseView, string> e)
        {
            // Billing information is refreshed from this view before the country is written, so
            // the taxation country lands on the current billing record.
            RecupererInformationFacturation(this);
            if (!InformationsFacturation.IsEditing)
                InformationsFacturation.BeginEdit();
            InformationsFacturation.PaysTaxationId = e.CurrentValue;
        }
        private void ClientFournisseurUIView_Initialize(object sender, InitializeLookupModuleEventArgs<FamTiersLookupFilter> e)
        {
            // Copies this view's TypeTiers into the lookup parameters so the family lookup is
            // filtered by the tiers type.
            e.Params.TypeTiers = TypeTiers;
        }
    }
}
