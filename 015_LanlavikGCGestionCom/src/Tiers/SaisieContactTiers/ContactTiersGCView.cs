namespace Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers
{
    using System;

    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Vue utilisée dans le UI
    /// </summary>
    public partial class ContactTiersGCView
    {
        /// <summary>
        /// Constructeur de la classe ContactTiersGCView (par défaut)
        /// </summary>
        public ContactTiersGCView()
        {
            // The instance properties are static, so every construction adds these handlers to
            // shared objects, and each later creation raises them once per subscription.
            ContactTiersGCViewInstance.SetDefaultValues += this.ContactTiersGCViewInstance_SetDefaultValues;
            ContactTiersView.ContactTiersViewInstance.SetDefaultValues += this.ContactTiersViewInstance_SetDefaultValues;
            PersonnePhysiqueView.PersonnePhysiqueViewInstance.SetDefaultValues += this.PersonnePhysiqueViewInstance_SetDefaultValues;
            PersonnePhysiqueDescriptionView.PersonnePhysiqueDescriptionViewInstance.SetDefaultValues += this.PersonnePhysiqueDescriptionViewInstance_SetDefaultValues;
            AdresseView.AdresseViewInstance.SetDefaultValues += this.AdresseViewInstance_SetDefaultValues;
        }

        /// <summary>
        /// Réception de l'évenement de création du CFGIP Adresse
        /// </summary>
        /// <param name="sender">
        /// Evènement
        /// </param>
        /// <param name="e">
        /// Données liées à l'évènement
        /// </param>
        private void AdresseViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Adresse, AdresseView> e)
        {
            // Without a module no service can be reached, and the new address keeps whatever
            // country it already had.
            if (e.EntityView.Module != null)
            {
                // Récupération du pays de l'entreprise courante
                BusinessResult hBusinessResult;
                // The domain info supplies the current company's SocieteId, which the next lookup
                // needs.
                InfosDomaine hInfosDomaine = e.EntityView.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out hBusinessResult);
                // The result is passed to the view first, but the code still checks IsSuccess and
                // null below, so the chain stops on a failure or an empty answer.
                e.EntityView.ThrowBusinessResult(hBusinessResult);
                if (hBusinessResult.IsSuccess && hInfosDomaine != null)
                {
                    Lanlavik.GC.Common.Tiers.EntrepriseFacturante entreprise = e.EntityView.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService.DonnerElement(hInfosDomaine.SocieteId, out hBusinessResult);
                    e.EntityView.ThrowBusinessResult(hBusinessResult);
                    if (hBusinessResult.IsSuccess && entreprise != null)
                    {
                        // This chain dereferences Dossier, Entreprise, Description and
                        // AdresseSiegeSocial without checks, so any null link throws here. The
                        // country is upper-cased with the current UI culture, so the stored value
                        // depends on the user's language settings.
                        e.NewEntity.Pays = entreprise.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays.ToUpper(System.Globalization.CultureInfo.CurrentUICulture);
                    }
                }
            }
        }

        /// <summary>
        /// Réception de l'évènement de création du CFGIP personne physique description
        /// </summary>
        /// <param name="sender">
        /// Evènement
        /// </param>
        /// <param name="e">
        /// Données liées à l'évènement
        /// </param>
        private void PersonnePhysiqueDescriptionViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<PersonnePhysiqueDescription, PersonnePhysiqueDescriptionView> e)
        {
            // An address is created only when none is present, so one set earlier is kept.
            if (e.NewEntity.Adresse == null)
            {
                e.NewEntity.Adresse = new Adresse();
            }
        }

        /// <summary>
        /// Réception de l'évènement de création du CFGIP personne physique
        /// </summary>
        /// <param name="sender">
        /// Evènement
        /// </param>
        /// <param name="e">
        /// Données liées à l'évènement
        /// </param>
        private void PersonnePhysiqueViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<PersonnePhysique, PersonnePhysiqueView> e)
        {
            // A description is built only when absent, so one supplied earlier keeps its own date
            // and owner id.
            if (e.NewEntity.Description == null)
            {
                e.NewEntity.Description = new PersonnePhysiqueDescription();
                // Only the local date is kept; the time of day is dropped.
                e.NewEntity.Description.DateDescription = System.DateTime.Now.Date;
                // This ties the description to the view's Id.
                e.NewEntity.Description.PersonnePhysiqueId = e.EntityView.Id; //  renseignement du champ obligatoire
            }
        }

        /// <summary>
        /// Réception de l'évènement de création du CFGIP contact tiers.
        /// </summary>
        /// <param name="sender">
        /// Evènement
        /// </param>
        /// <param name="e">
        /// Données liées à l'évènement
        /// </param>
        private void ContactTiersViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.CFGIP.General.Tiers.ContactTiers, Lanlavik.CFGIP.General.Tiers.ContactTiersView> e)
        {
            // Le CFGIP génère un identifiant pour le contact.
            if (e.EntityView.Contact == null)
            {
                e.NewEntity.Contact = new PersonnePhysique();
                // The person reuses the view's PersonnePhysiqueTiersId rather than a new id.
                e.NewEntity.Contact.Id = e.EntityView.PersonnePhysiqueTiersId;
                e.NewEntity.Contact.Coordonnees = new Coordonnees();
                // The coordinates get a fresh Guid on each creation.
                e.NewEntity.Contact.Coordonnees.Id = Guid.NewGuid();
            }
        }

        /// <summary>
        /// Réception de l'événement de création de l"élément contact tiers GC 
        /// </summary>
        /// <param name="sender">
        /// Evènement
        /// </param>
        /// <param name="e">
        /// Données liées à l'évènement
        /// </param>
        private void ContactTiersGCViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ContactTiersGC, ContactTiersGCView> e)
        {
            // GC-specific defaults are left to ContactTiersGCRules.Initialiser, not set here.
            ContactTiersGCRules.Initialiser(e.NewEntity);
        }
    }
}
