using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Reflection;
using Lanlavik.CFGIP.General.Parametres;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.AccountingCommon.Entities;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.GestionCom.Mapping;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.UIServices.SaisieClientFournisseur;
using Lanlavik.GC.Lookup;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.GRC.SaisieTableauBordPlanning;
using Lanlavik.GC.UIContracts;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Data.Rules;
using GC = Lanlavik.GC.Common;
using System.Resources;


namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Vue de l'entité contrôleur du contexte de saisie client/fournisseur.
    /// </summary>
    public partial class ClientFournisseurUIView : EntityViewBase <ClientFournisseurUI>
    {
        #region Méthodes

        /// <summary>
        /// Indique si l'ouverture de la fenêtre Delphi est autorisée : si la fiche n'est pas enregistrable, le code doit être valide ; sinon, l'enregistrement doit aboutir.
        /// </summary>
        private static Boolean OuvrirFenetreDelphiAutorise(ClientFournisseurUIView clientFournisseurView)
        {
            Boolean autorise = false;
            if (!clientFournisseurView.Module.IsRecordable)
            {
                autorise = clientFournisseurView.CheckBusinessResult(TiersRules.ValiderCode(clientFournisseurView.UpdatingEntity, TypeCodificationTiersEnum.DepotUserMinimum));
            }
            
            if (clientFournisseurView.Module.IsRecordable)
            {
                autorise = clientFournisseurView.Module.Manager.SaveExecutedDefault(clientFournisseurView.UpdatingEntity);
            }

            return autorise;
            
        }

        private static void MiseAJourVisuelRelationsGRC(ClientFournisseurUIView clientFournisseurView, BusinessResult<List<EvenementGRCListe>> brListeRelationsGRC)
        {
            if (clientFournisseurView.Entity.ListeRelationsGRC != null)
            {
                clientFournisseurView.Entity.ListeRelationsGRC.Clear();
                clientFournisseurView.Entity.ListeRelationsGRC.AddRange(brListeRelationsGRC.Value);
                if (clientFournisseurView.ListeRelationsGRC.SortDescriptions.IsNullOrEmpty())
                {
                    clientFournisseurView.ListeRelationsGRC.SortDescriptions.Add(new SortDescription("Date", ListSortDirection.Descending)); // tri par date des relations
                }
                clientFournisseurView.ListeRelationsGRC.Refresh();
            }
        }
        #endregion

        #region Propriétés calculées

        /// <summary>
        /// Obtient le type du tiers actuel : client ou client/fournisseur
        /// </summary>
        public TypeTiersEnum TypeTiers
        {
            get
            {
                return ClientFournisseurUIRules.DonnerTypeTiers(this.Module);
            }
        }

        /// <summary>
        /// Visibilité des champs de la fiche du client qui dépendent du type qui défini si le tiers est client, client/fournisseur.
        /// </summary>
        public Visibility VisibiliteClientNonFournisseur
        {
            get
            {
                if (TypeTiers == TypeTiersEnum.Client)
                    // Visible uniquement sur la fiche d'un client qui n'est pas fournisseur
                    return Visibility.Visible;

                // Masqué dans les autres cas
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité du bouton de visualisation du stock correspondant à un dépôt.
        /// </summary>
        public Visibility VisibiliteVisualisationStock
        {
            get
            {
                // La visibilité est conditionnée au fait d'être sur un site central et d'être un dépôt de stock.
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                    && this.GestionRolesTiers.EstDepot == true)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité du bouton d'ouverture de la saisie de la fiche des titres.
        /// </summary>
        public static Visibility VisibiliteOuvrirSaisieTitre
        {
            get
            {
                // La visibilité est conditionnée au fait d'être sur un site central .
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité du champ numéro EORI
        /// </summary>
        /// <param name="paysId"></param>
        /// <returns></returns>
        private Visibility RecupererVisibiliteNumEORI(String paysId)
        {
            Visibility visibiliteNumEORI = Visibility.Collapsed;
            BusinessResult<Pays> brPaysOrigine = Module.InstanceFor<CommonDataProvider>().PaysUIService.DonnerElement(paysId);
             if (CheckBusinessResult(brPaysOrigine) && PaysRules.EstPaysUE(brPaysOrigine.Value, System.DateTime.Now) == false)
             {
                 visibiliteNumEORI = Visibility.Visible;
             }

            return visibiliteNumEORI;
        }

        /// <summary>
        /// Visibilité suivant si site central, TypeTiers = Client et TypeDénomination différent de Particulier
        /// </summary>
        public Visibility VisibiliteSiSiteCentralClientEtEntreprise
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && this.TypeTiers == TypeTiersEnum.Client && TypeDenomination != TypeDenomination.Part)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité suivant si site central, TypeTiers = Client, TypeDénomination différent de Particulier
        /// Et si pas logiciel viticole car logicielviticole utilise engagement long terme
        /// </summary>
        public Visibility VisibiliteSiSiteCentralClientEtEntrepriseEtIsafact
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && this.TypeTiers == TypeTiersEnum.Client && TypeDenomination != TypeDenomination.Part && !InfosAppliUIContext.DefaultContext.EstLogicielViticole)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Visibilité suivant export et TypeDénomination Entreprise individuelle ou Société
        /// </summary>
        public Visibility VisibiliteExportEtEntreprise
        {
            get
            {
                if (!InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    if (TypeDenomination == TypeDenomination.Entreprise || TypeDenomination == TypeDenomination.Societe)
                    {
                        return Visibility.Visible;
                    }
                }

                return Visibility.Collapsed;
            }
        }

        #region Visualisation des tiers

        /// <summary>
        /// Visibilité suivant TypeDénomination Particulier
        /// </summary>
        public Visibility VisibiliteExportEtParticulier
        {
            get
            {
                if (!InfosAppliUIContext.DefaultContext.EstAppliFrance && TypeDenomination == TypeDenomination.Part)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité suivant France et TypeDénomination Entreprise individuelle ou Société
        /// </summary>
        public Visibility VisibiliteFranceEtEntreprise
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    if (TypeDenomination == TypeDenomination.Entreprise || TypeDenomination == TypeDenomination.Societe)
                    {
                        return Visibility.Visible;
                    }
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité suivant TypeDénomination Entreprise individuelle ou Société
        /// </summary>
        public Visibility VisibiliteSocieteEtEntrepriseIndividuelle
        {
            get
            {
                if (TypeDenomination == TypeDenomination.Entreprise || TypeDenomination == TypeDenomination.Societe)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité suivant module Chorus Pro actif, TypeTiers = Client et TypeDénomination Entreprise individuelle ou Société
        /// </summary>
        public Visibility VisibiliteChorusPro
        {
            get
            {
                if (ChorusProHelper.EstChorusProModuleActif() && TypeTiers == TypeTiersEnum.Client)
                {
                    if (TypeDenomination == TypeDenomination.Entreprise || TypeDenomination == TypeDenomination.Societe)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Retourne le type de droit à utiliser pour afficher l'onglet des comptes
        /// On peut saisir les comptes s'il n'est pas sur un site central ("normal")
        /// et si le code n'est pas en lecture seule
        /// </summary>
        [DependOn("VisibiliteCode")]
        public RightType ComptesRightType
        {
            get
            {
                if (!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && this.VisibiliteCode != RightType.Read)
                    return RightType.ReadAndWrite;

                return RightType.Read;
            }
        }

        #endregion

        #endregion

        #region Propriétés générées

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public BlocNotesUIView BlocNotes
        {
            get
            {
                return GetValue<BlocNotesUIView>(BlocNotesProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String Code
        {
            get
            {
                return GetValue<String>(CodeProperty);
            }
            set
            {
                SetValue<String>(CodeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? ComiteEntrepriseId
        {
            get
            {
                return GetValue<Guid?>(ComiteEntrepriseIdProperty);
            }
            set
            {
                SetValue<Guid?>(ComiteEntrepriseIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Boolean? CommentaireModifie
        {
            get
            {
                return GetValue<Boolean?>(CommentaireModifieProperty);
            }
            set
            {
                SetValue<Boolean?>(CommentaireModifieProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Boolean? ConsignesToutesAdrLivr
        {
            get
            {
                return GetValue<Boolean?>(ConsignesToutesAdrLivrProperty);
            }
            set
            {
                SetValue<Boolean?>(ConsignesToutesAdrLivrProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid FamilleTiersId
        {
            get
            {
                return GetValue<Guid>(FamilleTiersIdProperty);
            }
            set
            {
                SetValue<Guid>(FamilleTiersIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public InformationsBanquesUIView InformationsBanques
        {
            get
            {
                return GetValue<InformationsBanquesUIView>(InformationsBanquesProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get
            {
                return GetValue<Guid>(IdProperty);
            }
            set
            {
                SetValue<Guid>(IdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Boolean? Inutilisable
        {
            get
            {
                return GetValue<Boolean?>(InutilisableProperty);
            }
            set
            {
                SetValue<Boolean?>(InutilisableProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListeFormesDocumentsView ListeFormesDocuments
        {
            get
            {
                return GetValue<ListeFormesDocumentsView>(ListeFormesDocumentsProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListeValeursZonesLibresTiersView ListeValeursZonesLibresTiers
        {
            get
            {
                return GetValue<ListeValeursZonesLibresTiersView>(ListeValeursZonesLibresTiersProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public GestionMultiAdressesEnum LivrerAAdresseFact
        {
            get
            {
                return GetValue<GestionMultiAdressesEnum>(LivrerAAdresseFactProperty);
            }
            set
            {
                SetValue<GestionMultiAdressesEnum>(LivrerAAdresseFactProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String Nom
        {
            get
            {
                return GetValue<String>(NomProperty);
            }
            set
            {
                SetValue<String>(NomProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? ParrainId
        {
            get
            {
                return GetValue<Guid?>(ParrainIdProperty);
            }
            set
            {
                SetValue<Guid?>(ParrainIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String Prenom
        {
            get
            {
                return GetValue<String>(PrenomProperty);
            }
            set
            {
                SetValue<String>(PrenomProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Boolean? RemarquesToutesAdrLivr
        {
            get
            {
                return GetValue<Boolean?>(RemarquesToutesAdrLivrProperty);
            }
            set
            {
                SetValue<Boolean?>(RemarquesToutesAdrLivrProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? Titre
        {
            get
            {
                return GetValue<Guid?>(TitreProperty);
            }
            set
            {
                SetValue<Guid?>(TitreProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeDenomination TypeDenomination
        {
            get
            {
                return GetValue<TypeDenomination>(TypeDenominationProperty);
            }
            set
            {
                SetValue<TypeDenomination>(TypeDenominationProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Boolean? ValeursExpedToutesAdrLivr
        {
            get
            {
                return GetValue<Boolean?>(ValeursExpedToutesAdrLivrProperty);
            }
            set
            {
                SetValue<Boolean?>(ValeursExpedToutesAdrLivrProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Boolean? Visibilite
        {
            get
            {
                return GetValue<Boolean?>(VisibiliteProperty);
            }
            set
            {
                SetValue<Boolean?>(VisibiliteProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public InformationsFacturationView InformationsFacturation
        {
            get
            {
                return GetValue<InformationsFacturationView>(InformationsFacturationProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TelephoneView> Telephones
        {
            get
            {
                return GetValue<ListView<TelephoneView>>(TelephonesProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<EvenementGRCListeView> ListeRelationsGRC
        {
            get
            {
                return GetValue<ListView<EvenementGRCListeView>>(ListeRelationsGRCProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurEntrepriseUIView ClientFournisseurEntrepriseUI
        {
            get
            {
                return GetValue<ClientFournisseurEntrepriseUIView>(ClientFournisseurEntrepriseUIProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public PersonnePhysiqueView PersonnePhysique
        {
            get
            {
                return GetValue<PersonnePhysiqueView>(PersonnePhysiqueProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public InformationsComptablesView InformationsComptables
        {
            get
            {
                return GetValue<InformationsComptablesView>(InformationsComptablesProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public BanquesUIView BanquesUI
        {
            get
            {
                return GetValue<BanquesUIView>(BanquesUIProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public RolesTiersView GestionRolesTiers
        {
            get
            {
                return GetValue<RolesTiersView>(GestionRolesTiersProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TaxeUIView> ListeTaxes
        {
            get
            {
                return GetValue<ListView<TaxeUIView>>(ListeTaxesProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public RegroupementsTransfertsDocumentsView RegroupementsTransfertsDocuments
        {
            get
            {
                return GetValue<RegroupementsTransfertsDocumentsView>(RegroupementsTransfertsDocumentsProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public InformationsEDIView InformationsEDI
        {
            get
            {
                return GetValue<InformationsEDIView>(InformationsEDIProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public InformationsGRCUIView InformationsGRCUI
        {
            get
            {
                return GetValue<InformationsGRCUIView>(InformationsGRCUIProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public InformationsAccisesView InformationsAccises
        {
            get
            {
                return GetValue<InformationsAccisesView>(InformationsAccisesProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListeAdressesLivraisonsUIView ListeAdressesLivraisons
        {
            get
            {
                return GetValue<ListeAdressesLivraisonsUIView>(ListeAdressesLivraisonsProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<EmailView> Emails
        {
            get
            {
                return GetValue<ListView<EmailView>>(EmailsProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String ErreurImport
        {
            get
            {
                return GetValue<String>(ErreurImportProperty);
            }
            set
            {
                SetValue<String>(ErreurImportProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public AdresseView AdresseTemporaire
        {
            get
            {
                return GetValue<AdresseView>(AdresseTemporaireProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public CoordonneesView CoordonneesTemporaire
        {
            get
            {
                return GetValue<CoordonneesView>(CoordonneesTemporaireProperty);
            }
        }

        #endregion
    }


}
