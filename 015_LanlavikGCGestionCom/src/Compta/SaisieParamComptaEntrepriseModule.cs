/*
 * Edits the accounting settings of one invoicing company as a list of property lines. The
 * constructor loads the settings of every company and picks a starting company. Setting
 * EntrepriseId then makes EntrepriseIdProperty_Changed rebuild the current entity from that
 * company's settings. Three journal fields on each line are tied to journal lookups: their
 * Initialize handlers limit the choice by journal type and company, and their Changing handlers
 * use ChargerJournal to reject a code whose journal has another type. After the manager's save
 * succeeds, Manager_SaveExecuted converts the lines back, saves them through
 * IParamGenComptaService and invalidates the cached settings list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.UI;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Compta.Lookup.Journal;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Compta
{
    using Common = Lanlavik.GC.Common;
    /// <summary>
    /// Module de saisie des paramètres comptables d'une entreprise
    /// </summary>
    public class SaisieParamComptaEntrepriseModule : UIItemModuleGC<ProprieteParamComptaEntrepriseUI, ProprieteParamComptaEntrepriseUIView>
    {

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieParamComptaEntrepriseModule()
        {
            // The list here serves only to choose the starting company;
            // EntrepriseIdProperty_Changed loads it again for the chosen one.
            BusinessResult<List<ParamComptaEntreprise>> businessResult = ServiceProviderHelper<IParamGenComptaService>.Instance.ChargerParamComptaEntreprise();
            CheckBusinessResult(businessResult);

            // Subscribing before the assignments below means that setting EntrepriseId in this
            // constructor already builds the first current entity.
            EntrepriseIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ProprieteParamComptaEntrepriseUI>, SaisieParamComptaEntrepriseModule, Guid>>(EntrepriseIdProperty_Changed);
            //Positionner l'entité fournie : On prend celle correspondant à la société courante, cad la société d'entrée dans l'appli
            if (!businessResult.Value.IsNullOrEmpty())
            {
                // The company the user entered the application with is preferred when it has
                // settings. For example, with settings for A and B, entering with B selects B, and
                // entering with C falls back to A, the first in the list. With an empty list,
                // EntrepriseId is not assigned here.
                bool existe = false;
                foreach (ParamComptaEntreprise param in businessResult.Value)
                {
                    if (param.EntrepriseFacturanteId == InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId)
                    {
                        existe = true;
                        EntrepriseId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
                        break;
                    }
                }

                if (!existe)
                {
                    EntrepriseId = businessResult.Value.First().EntrepriseFacturanteId;
                }
            }

            // Contrôles sur les journaux pour les champs ValeurAlphaNumNullable, ValeurVente et ValeurOD
            LigneProprieteParamComptaEntrepriseUIView.ValeurODProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, Object>>(ValeurODProperty_Changing);
            // Each journal field is tied to one type in both its Changing check and its lookup:
            // ValeurVente to Vente, ValeurOD to OD and ValeurAlphaNumNullable to Achat.
            LigneProprieteParamComptaEntrepriseUIView.ValeurAlphaNumNullableProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, Object>>(ValeurAlphaNumNullableProperty_Changing);
            LigneProprieteParamComptaEntrepriseUIView.ValeurVenteProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, Object>>(ValeurVenteProperty_Changing);

            // Journaux paramétrés
            JournalLookupModule.LookupEvents[LigneProprieteParamComptaEntrepriseUIView.ValeurVenteProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<JournalParams>>(SaisieParamComptaEntrepriseModuleVente_Initialize);
            // Handlers are registered per property in LookupEvents, so each of the three lookups
            // opened from a line gets its own journal type.
            JournalLookupModule.LookupEvents[LigneProprieteParamComptaEntrepriseUIView.ValeurODProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<JournalParams>>(SaisieParamComptaEntrepriseModuleOD_Initialize);
            JournalLookupModule.LookupEvents[LigneProprieteParamComptaEntrepriseUIView.ValeurAlphaNumNullableProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<JournalParams>>(SaisieParamComptaEntrepriseModuleAchat_Initialize);

            // Saving the company settings happens in this handler, after the manager's own save
            // has run.
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);

        }

        /// <summary>
        /// Rejects a proposed code whose journal exists but is not of type Achat. A null value, or
        /// a code for which ChargerJournal returns null, passes with no error. The error is
        /// attached to ValeurAlphaNumNullable and handed to CheckBusinessResult while the change is
        /// still being proposed.
        /// </summary>
        void ValeurAlphaNumNullableProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> e)
        {
            string codeJ = string.Empty;
            if (e.ProposedValue != null)
            {
                codeJ = e.ProposedValue.ToString();
                Journal journal = ChargerJournal(codeJ);
                // On vérifie que le journal est bien un journal d'achat
                if (journal != null && journal.TypeJournal != TypeJournal.Achat)
                {
                    BusinessResult result = new BusinessResult();
                    result.AddError(() => e.EntityView.ValeurAlphaNumNullable
                        , BusinessErrorKindsGestionCom.ListeParamComptable.JournalNonTypeAchat
                        , BusinessErrorResGestionCom.ListeParamComptable.JournalNonTypeAchat);
                    CheckBusinessResult(result);
                }
            }
        }

        /// <summary>
        /// Same check as ValeurAlphaNumNullableProperty_Changing, except that it requires an OD
        /// journal and attaches the error to ValeurOD.
        /// </summary>
        void ValeurODProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> e)
        {
            string codeJ = string.Empty;
            if (e.ProposedValue != null)
            {
                codeJ = e.ProposedValue.ToString();
                Journal journal = ChargerJournal(codeJ);
                // On vérifie que le journal est bien un journal OD
                if (journal != null && journal.TypeJournal != TypeJournal.OD)
                {
                    BusinessResult result = new BusinessResult();
                    result.AddError(() => e.EntityView.ValeurOD
                        , BusinessErrorKindsGestionCom.ListeParamComptable.JournalNonTypeOD
                        , BusinessErrorResGestionCom.ListeParamComptable.JournalNonTypeOD);
                    CheckBusinessResult(result);
                }
            }
        }

        /// <summary>
        /// Same check again, requiring a Vente journal and reporting the error on ValeurVente.
        /// </summary>
        void ValeurVenteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> e)
        {
            string codeJ = string.Empty;
            if (e.ProposedValue != null)
            {
                codeJ = e.ProposedValue.ToString();
                Journal journal = ChargerJournal(codeJ);
                // On vérifie que le journal est bien un journal de vente
                if (journal != null && journal.TypeJournal != TypeJournal.Vente)
                {
                    BusinessResult result = new BusinessResult();
                    result.AddError(() => e.EntityView.ValeurVente
                        , BusinessErrorKindsGestionCom.ListeParamComptable.JournalNonTypeVente
                        , BusinessErrorResGestionCom.ListeParamComptable.JournalNonTypeVente);
                    CheckBusinessResult(result);
                }
            }
        }

        /// <summary>
        /// Reads a journal by code for the current entity's company, in the fiscal year that
        /// DonnerExerciceADateOuDernierExerciceOuvert gives for the working date. It returns null
        /// when either the year or the journal read fails CheckBusinessResult.
        /// </summary>
        private Journal ChargerJournal(string codeJournal)
        {
            Journal retVal = null;
            CriteresListeJournaux critere = new CriteresListeJournaux();
            // The company comes from the current entity, which EntrepriseIdProperty_Changed builds
            // with EntrepriseFacturanteId equal to EntrepriseId.
            critere.EntrepriseFacturanteId = CurrentEntity.EntrepriseFacturanteId;

            DateTime dateTravail = InfosDossierUIContext.DefaultContext.DateTravail;
            BusinessResult<ExoComptaSocie> exoRes = this.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(critere.EntrepriseFacturanteId, dateTravail);
            if (CheckBusinessResult(exoRes))
            {
                critere.Exercice = exoRes.Value;
                critere.JournauxEtalon = true;

                // The probe Journal passed to LireJournal carries only the code; the year and the
                // JournauxEtalon flag travel in the criteria.
                BusinessResult<Journal> journalRes = this.InstanceFor<JournalBusinessDataProvider>().LireJournal(new Journal() { Code = codeJournal }, critere);
                if (CheckBusinessResult(journalRes))
                {
                    retVal = journalRes.Value;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Mode de visibilité du concept
        /// </summary>
        public static RightType EntrepriseRightType
        {
            // Gives ReadWrite only when EstVisibleConcept for TousLesTiers compares equal to true;
            // any other result gives None.
            get
            {
                if (Common.VisibiliteCommunUIService.EstVisibleConcept(VisibiliteCommunEnum.TousLesTiers) == true)
                {
                    return RightType.ReadWrite;
                }
                return RightType.None;
            }
        }

        /// <summary>
        /// Définit l'entreprise facturationd : utilisé pour définir les journaux par société
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaisieParamComptaEntrepriseModuleOD_Initialize(object sender, InitializeLookupModuleEventArgs<JournalParams> e)
        {
            // Each lookup reads EntrepriseId at the moment it initializes, so after the company
            // changes it offers that company's journals.
            e.Params.TypeJournal = TypeJournal.OD;
            e.Params.EtalonVisible = false;
            e.Params.Societe = EntrepriseId;
        }

        void SaisieParamComptaEntrepriseModuleAchat_Initialize(object sender, InitializeLookupModuleEventArgs<JournalParams> e)
        {
            // The lookup for ValeurAlphaNumNullable offers Achat journals of the selected company,
            // with EtalonVisible turned off.
            e.Params.TypeJournal = TypeJournal.Achat;
            e.Params.EtalonVisible =  false;
            e.Params.Societe = EntrepriseId;

        }

        void SaisieParamComptaEntrepriseModuleVente_Initialize(object sender, InitializeLookupModuleEventArgs<JournalParams> e)
        {
            // The lookup for ValeurVente offers Vente journals of the selected company.
            e.Params.TypeJournal = TypeJournal.Vente;
            e.Params.EtalonVisible = false;
            e.Params.Societe = EntrepriseId;
        }

        /// <summary>
        /// Code de la fonctionnalité de création
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            // All four functionality codes return the same ParametresComptabilite identifier, so
            // one right covers creating, modifying, deleting and viewing these settings.
            get { return IdentifiantsFonctionnalites.General.ParametresComptabilite; }
        }

        /// <summary>
        /// Code de la fonctionnalité de modif
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.General.ParametresComptabilite; }
        }

        /// <summary>
        /// Code de la fonctionnalité de supppression 
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.General.ParametresComptabilite; }
        }

        /// <summary>
        /// Code de la fonctionnalité de consultation
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get { return IdentifiantsFonctionnalites.General.ParametresComptabilite; }
        }

        /// <summary>
        /// Used only after a successful save, to invalidate the settings list cached by its
        /// ParamComptaEntrepriseUIService.
        /// </summary>
        private TiersDataProvider TiersDataProvider
        {
            get { return this.InstanceFor<TiersDataProvider>(); }
        }

        /// <summary>
        /// Identifiant de l'entreprise facturante
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ProprieteParamComptaEntrepriseUI>>.ViewValueProperty<SaisieParamComptaEntrepriseModule, Guid> EntrepriseIdProperty =
            new ViewBase<ItemOfEntity<ProprieteParamComptaEntrepriseUI>>.ViewValueProperty<SaisieParamComptaEntrepriseModule, Guid>("EntrepriseId");

        /// <summary>
        /// Identifiant de l'entreprise facturante
        /// </summary>
        public Guid EntrepriseId
        {
            // Stored as a view property rather than a field, so that each assignment raises
            // EntrepriseIdProperty.Changed, which reloads the entity.
            get { return GetValue(EntrepriseIdProperty); }
            set { SetValue(EntrepriseIdProperty, value); }
        }

        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Only a successful manager save leads to the service save; otherwise nothing here
            // runs and e.Success stays false.
            if (e.Success)
            {
                // The edited lines of the current entity are converted back into a single
                // ParamComptaEntreprise for the service.
                ParamComptaEntreprise param = ParamComptaEntrepriseUIRules.LignesProprieteUIVersParamComptaEntreprise(CurrentEntity);
                BusinessResult businessResult = ServiceProviderHelper<IParamGenComptaService>.Instance.SauverParamComptaEntreprise(param);

                if (CheckBusinessResult(businessResult))
                {
                    // On invalide le cache si la méthode d'enregistrement remonte true
                    TiersDataProvider.ParamComptaEntrepriseUIService.InvaliderListe();
                }

                // Overwriting e.Success makes a failed service save mark the whole save as failed,
                // even though the manager's own save went through.
                e.Success = businessResult.IsSuccess;
            }
        }

        void EntrepriseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ProprieteParamComptaEntrepriseUI>, SaisieParamComptaEntrepriseModule, Guid> e)
        {
            BusinessResult<List<ParamComptaEntreprise>> b = new BusinessResult<List<ParamComptaEntreprise>>();
            // The whole list is fetched again on every company change, so the entity reflects what
            // the service holds now rather than the list read in the constructor.
            b = ServiceProviderHelper<IParamGenComptaService>.Instance.ChargerParamComptaEntreprise();

            ParamComptaEntreprise paramEntreprise = null;
            if (CheckBusinessResult(b) && !b.Value.IsNullOrEmpty())
            {
                // If the list has no entry for this company, a blank settings object is used. If loading fails or
                // the list is empty, a blank settings object is used instead.
                paramEntreprise = b.Value.Where(param => Equals(param.EntrepriseFacturanteId, EntrepriseId)).FirstOrDefault() ?? new ParamComptaEntreprise();
            }
            else
            {
                paramEntreprise = new ParamComptaEntreprise();
            }

            // A new UI entity is built on each change instead of editing the previous one. Its
            // company id is EntrepriseId, and its lines come from
            // ParamComptaEntrepriseVersLigneProprieteUI.
            ProprieteParamComptaEntrepriseUI proprieteParamUI = new ProprieteParamComptaEntrepriseUI();
            proprieteParamUI.EntrepriseFacturanteId = EntrepriseId;
            proprieteParamUI.ListeLigneProprieteParamComptaEntreprise.AddRange(ParamComptaEntrepriseUIRules.ParamComptaEntrepriseVersLigneProprieteUI(paramEntreprise));

            // The new entity is handed to the manager as the one being edited, replacing whatever
            // was shown before.
            Manager.MoveCurrentTo(proprieteParamUI);
        }
    }
}
