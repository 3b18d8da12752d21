using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.UI;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
    public partial class ConnecteurView : EntityViewBase<Connecteur>
    {

        #region Membres
        /// <summary>
        /// This view-level property has no backing entity field, and the EstTransporteurObligatoire
        /// getter computes its value from the connector type.
        /// </summary>
        public static readonly ViewValueProperty<ConnecteurView, bool> EstTransporteurObligatoireProperty =
            new ViewValueProperty<ConnecteurView, bool>("EstTransporteurObligatoire");
        #endregion //Membres

        #region Proprietes

        #region RightType

        /// <summary>
        /// Gère le RightType de la propriété CheminExport
        /// </summary>
        [DependOn("TypeConnecteur")]
        [DependOn("ModeCommunication")]
        public RightType ModeCommunicationCsvRightType
        {
            // Read-only unless a type is set and the mode is Csv.
            get { return RightTypeHelper.ReadOnlyToRightType(!TypeConnecteur.HasValue || ModeCommunication != ModeCommunicationConnecteurEnum.Csv); }
        }

        /// <summary>
        /// Gère le RightType de la propriété CheminImport
        /// </summary>
        [DependOn("TypeConnecteur")]
        [DependOn("ModeCommunication")]
        public RightType ModeCommunicationWebserviceRightType
        {
            // Read-only unless a type is set and the mode is WebService.
            get { return RightTypeHelper.ReadOnlyToRightType(!TypeConnecteur.HasValue || ModeCommunication != ModeCommunicationConnecteurEnum.WebService); }
        }


        /// <summary>
        /// Gere le RightType de la propriété ReadOnly de la check box "Ne pas envoyer les articles".
        /// </summary>
        [DependOn("ParamEnvoiArticles.SelectionArticles")]
        public RightType NePasEnvoyerArticlesRightType
        {
            // Read-only when the article selection is AucunArticle.
            get { return RightTypeHelper.ReadOnlyToRightType(ParamEnvoiArticles.SelectionArticles == TypeSelectionEnvoiConnecteurEnum.AucunArticle); }
        }


        /// <summary>
        /// Gère le RightType de la propriété CatTarifaireUniteParDefautLookupEdit.
        /// </summary>
        [DependOn("ParamEnvoiArticles.SelectionArticles")]
        [DependOn("ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur[AnyItems].EstSelectionnee")]
        public RightType CatTarifaireUniteParDefautRightType
        {
            get
            {
                // Editable by default, including when ParamEnvoiArticles is null.
                var result = RightTypeHelper.ReadOnlyToRightType(false);

                if (ParamEnvoiArticles != null)
                {
                    if (ParamEnvoiArticles.SelectionArticles != TypeSelectionEnvoiConnecteurEnum.AucunArticle)
                    {
                        if (TypeConnecteur == TypeConnecteurEnum.Prestashop
                            && !EnumerableHelper.IsNullOrEmpty(ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur))
                        {
                            // The last Multiconditionnements entry in the list decides the result.
                            foreach (CorrespondanceProprieteArticleConnecteurView corresp in ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur)
                            {
                                if (corresp.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.Multiconditionnements) //La catégorie tarifaire par défaut n'est saisissable que si l'envoi des conditionnements est demandé
                                    result = RightTypeHelper.ReadOnlyToRightType(corresp.EstSelectionnee != true);
                            }
                        }
                    }
                    else
                    {
                        //L'utilisateur ne peut pas renseigner la catégorie tarifaire s'il a demandé le non envoi des articles
                        result = RightTypeHelper.ReadOnlyToRightType(ParamEnvoiArticles.SelectionArticles == TypeSelectionEnvoiConnecteurEnum.AucunArticle);                        
                    }
                }
                // For types other than Prestashop, and for a Prestashop connector with no
                // mappings, this stays editable unless AucunArticle is chosen.
                return result;
            }
        }


        /// <summary>
        /// Gere le RightType de la propriété ReadOnly du bloc "Contacts" (Compta Transfert PowerBI), disponible pour tous les connecteurs exceptés celui de Prestashop.
        /// </summary>
        [DependOn("ParamEnvoiClients.SelectionClient")]
        public RightType ContactsRightType
        {
            get
            {
                var result = RightTypeHelper.ReadOnlyToRightType(false);

                // For Prestashop, or when no client selection is made, the block stays editable.
                if (TypeConnecteur != TypeConnecteurEnum.Prestashop && ParamEnvoiClients.SelectionClient != null)
                {
                    result = RightTypeHelper.ReadOnlyToRightType(ParamEnvoiClients.SelectionClient == TypeSelectionEnvoiConnecteurEnum.AucunClient);
                }
                return result;
            }
        }


        /// <summary>
        /// Gère le RightType de la LookupEdit du filtre des clients. 
        /// Pour Prestashop, la sélection du filtre n'est pas disponible.
        /// </summary>
        [DependOn("ParamEnvoiClients.SelectionClient")]
        public RightType FiltreClientRightType
        {
            get
            {
                var result = RightTypeHelper.ReadOnlyToRightType(false);

                // The filter only becomes editable for ToutClientsSaufSelection. For Prestashop it
                // is never made read-only from here.
                if (TypeConnecteur != TypeConnecteurEnum.Prestashop && ParamEnvoiClients.SelectionClient != null)
                {
                    result = RightTypeHelper.ReadOnlyToRightType(ParamEnvoiClients.SelectionClient != TypeSelectionEnvoiConnecteurEnum.ToutClientsSaufSelection);
                }
                return result;
            }
        }


        /// <summary>
        /// Gere le RightType de la Lookup edit du filtre des articles.
        /// </summary>
        [DependOn("ParamEnvoiArticles.SelectionArticles")]
        public RightType FiltreArticleRightType
        {
            get { return RightTypeHelper.ReadOnlyToRightType(ParamEnvoiArticles.SelectionArticles != TypeSelectionEnvoiConnecteurEnum.ToutArticlesSaufSelection); }
        }


        /// <summary>
        /// Gère le RightType de la lookup edit du depot.
        /// </summary>
        [DependOn("ParamEnvoiArticles.SelectionArticles")]
        [DependOn("ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur[AnyItems].EstSelectionnee")]
        public RightType LookupDepotRightType
        {
            get
            {
                // Masking takes priority over the Prestashop rule below.
                if (ParamEnvoiArticles != null && ParamEnvoiArticles.SelectionArticles == TypeSelectionEnvoiConnecteurEnum.AucunArticle)
                {
                    return RightType.Masked;
                }
                if (TypeConnecteur == TypeConnecteurEnum.Prestashop && ParamEnvoiArticles != null && !EnumerableHelper.IsNullOrEmpty(ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur))
                {
                    // The first ID entry decides the result. If there is none, the lookup stays
                    // editable.
                    foreach (CorrespondanceProprieteArticleConnecteurView corresp in ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur)
                    {
                        if (corresp.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ID) //L'utilisateur doit renseigner le depot s'il a demandé l'envoi de l'id article
                            return RightTypeHelper.ReadOnlyToRightType(corresp.EstSelectionnee != true);
                    }
                }
                return RightType.Editable;
            }
        }
        #endregion

        #region Visiblilité

        /// <summary>
        /// Visibilité de la misa en page Prestashop
        /// </summary>
        [DependOn("TypeConnecteur")]
        public System.Windows.Visibility VisibilitePrestashop
        {
            get { return BoolToVisibility(TypeConnecteur == TypeConnecteurEnum.Prestashop); }
        }




        /// <summary>
        /// Visibilité de la page "Envoi des tarifs unité par défaut pour les articles".
        /// </summary>
        [DependOn("TypeConnecteur")]
        public System.Windows.Visibility VisibiliteEnvoieTarifUniteDefautArticle
        {
            get
            {
                return BoolToVisibility(TypeConnecteur != TypeConnecteurEnum.Prestashop && TypeConnecteur != TypeConnecteurEnum.ERPStandard);
            }
        }


        /// <summary>
        /// Visibilité de la page "Envoi des clients"
        /// </summary>
        [DependOn("TypeConnecteur")]
        public System.Windows.Visibility VisibiliteEnvoieClient
        {
            get { return BoolToVisibility(TypeConnecteur != TypeConnecteurEnum.Prestashop); }
        }

        /// <summary>
        /// Visibilité de la page "Envoi des contact client"
        /// </summary>
        [DependOn("TypeConnecteur")]
        public System.Windows.Visibility VisibiliteEnvoieContactClient
        {
            get { return BoolToVisibility(TypeConnecteur != TypeConnecteurEnum.ERPStandard); }
        }

        /// <summary>
        /// Visibilité de la page "Réception des transporteurs"
        /// </summary>
        [DependOn("TypeConnecteur")]
        public System.Windows.Visibility VisibiliteReceptionTransporteur
        {
            get { return BoolToVisibility(TypeConnecteur != TypeConnecteurEnum.ERPStandard); }
        }

        /// <summary>
        /// Visibilité de la page "Article pour le transporteur".
        /// </summary>
        [DependOn("TypeConnecteur")]
        public System.Windows.Visibility VisibiliteReceptionGenererReglement
        {
            get { return BoolToVisibility(TypeConnecteur != TypeConnecteurEnum.ERPStandard); }
        }

        /// <summary>
        /// Visibilité de la propriété TypeDocGenere de la section "Réception des documents".
        /// </summary>
        public System.Windows.Visibility VisibiliteTypeDocCommande
        {
            get
            {
                // No DependOn: this reads the folder context and is not refreshed when the type
                // changes.
                return BoolToVisibility(UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif == true && TypeConnecteur != TypeConnecteurEnum.ERPStandard);
            }
        }

        /// <summary>
        /// Visibilité du group title de la mode de communication.
        /// </summary>
        [DependOn("ModeCommunication")]
        public System.Windows.Visibility VisibiliteCsv
        {
            get
            {
                // Any mode other than Csv hides the CSV group.
                switch (ModeCommunication)
                {
                    case ModeCommunicationConnecteurEnum.WebService:
                        return Visibility.Collapsed;
                    case ModeCommunicationConnecteurEnum.Csv:
                        return Visibility.Visible;
                    default:
                        return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Visibilté du paramétrage du mode de communication pour Csv lorsque le module d'achat est actif
        /// </summary>
        [DependOn("ModeCommunication")]
        public System.Windows.Visibility VisibiliteCsvEtAchatActif
        {
            get
            {
                // Depends on the static purchase option, which is not listed in DependOn.
                if (ModeCommunication == ModeCommunicationConnecteurEnum.Csv && EstModuleAchatActif)
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }
        }
        #endregion

        #region Tooltip

        /// <summary>
        /// Propriété du tooltipe du transporteur.
        /// </summary>
        [DependOn("TypeConnecteur")]
        public string ToolTipTransporteur
        {
            get
            {
                if (this.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.ToolTipTransporteurPrestashop");
                }
                return ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.ToolTipTransporteurCSV");
            }
        }
        #endregion

        #region MultiSite

        /// <summary>
        /// Permet d'indiquer si nous sommes en multisite
        /// </summary>
        public bool EstMultisite
        {
            get
            {
                bool resultat = false;
                // Queries the site service on every read, so each binding evaluation costs a
                // service call.
                BusinessResult<IEnumerable<Lanlavik.GC.GestionCom.TPV.Site>> resultListeSite = Module.InstanceFor<Lanlavik.GC.GestionCom.Tiers.SiteUIService>(UIAncServiceCacheBase<Lanlavik.GC.GestionCom.Tiers.SiteUIService, System.Guid, Lanlavik.GC.GestionCom.TPV.Site>.DefaultDescription).DonnerListe();
                // More than one site is needed; a failed result counts as a single site.
                if (CheckBusinessResult(resultListeSite) && !EnumerableHelper.IsNullOrEmpty(resultListeSite.Value) && resultListeSite.Value.Count() > 1)
                {
                    resultat = true;
                }

                return resultat;
            }
        }
        #endregion

        #region MultiDepot
        /// <summary>
        /// vrai si il y a plusieurs depot dans la société.
        /// </summary>
        public bool EstMultiDepot
        {
            get
            {
                bool resultat = false;
                BusinessResult<IEnumerable<DepotSociete>> resultListeDepotSociete = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerListeVisible();
                if (CheckBusinessResult(resultListeDepotSociete) && !EnumerableHelper.IsNullOrEmpty(resultListeDepotSociete.Value) && resultListeDepotSociete.Value.Count() > 1)
                {

                    // Counts only the depots of the company set on ParamReceptionDocuments.
                    IEnumerable<DepotSociete> listeDepot = resultListeDepotSociete.Value.Where(x => GuidHelper.IsEqual(x.SocieteId, ParamReceptionDocuments.UpdatingEntity.EntrepriseAffecteeId));
                    if (!EnumerableHelper.IsNullOrEmpty(listeDepot) && listeDepot.Count() > 1)
                    {
                        resultat = true;
                    }
                }

                return resultat;
            }
        }

        /// <summary>
        /// Permet de savoir si le multisite est actif
        /// </summary>
        [DependOn("EstMultisite")]
        public Visibility VisibiliteMultiSite
        {
            get
            {
                if (EstMultisite)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// La visibilité du site unique
        /// </summary>
        [DependOn("EstMultisite")]
        public Visibility VisibiliteSiteUnique
        {
            get
            {
                if (!EstMultisite)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// vrai si il y a plusieurs depot dans la société.
        /// </summary>
        [DependOn("ParamReceptionDocuments.EntrepriseAffecteeId")]
        public RightType MultiDepotRightType
        {
            get
            {
                if (EstMultiDepot)
                {
                    return RightType.Editable;
                }
                return RightType.Masked;
            }
        }

        #endregion

        #region Achat
        /// <summary>
        /// retourne la visibilité de l'import/export des bons de reception
        /// </summary>
        public static Visibility VisibiliteReceptionDocuments
        {
            get
            {
                // The non-short-circuit | evaluates both module flags; either flag alone is enough
                // to show the section.
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif == true | UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBLActif == true)
                {
                    return System.Windows.Visibility.Visible;
                }
                return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Wrapper des options pour savoir si l'achat est visible
        /// </summary>
        public static bool EstModuleAchatActif
        {
            get
            {
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionAchatActive == true)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region Transporteur

        /// <summary>
        /// Retourne si le transporteur est obligatoire ou non
        /// </summary>
        [DependOn("TypeConnecteur")]
        public bool EstTransporteurObligatoire
        {
            get
            {
                // Only the Standard type makes the carrier optional, and a null type makes it
                // required.
                if(this.TypeConnecteur == TypeConnecteurEnum.Standard)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion
        #region Label

        /// <summary>
        /// Retourne le label de la clé.
        /// </summary>
        [DependOn("TypeConnecteur")]
        public string LibelleCle
        {
            get
            {
                if (this.TypeConnecteur == TypeConnecteurEnum.ERPStandard)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.CodeAutorisation");
                }
                return ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.Cle");
            }
        }
        #endregion
        #endregion

        #region Constructeur

        static ConnecteurView()
        {
            DefineProperties();
            // The handlers are registered once for all instances, and each one reaches its view
            // through e.EntityView.
            AdresseSiteWebProperty.Changed += AdresseSiteWebProperty_Changed;
            CleProperty.Changed += CleProperty_Changed;
            TypeConnecteurProperty.Changed += TypeConnecteurProperty_Changed;
        }
        #endregion

        #region Evenements

        private static void CleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Connecteur, ConnecteurView, string> e)
        {
            ViderCodeLangueExterne(e.EntityView);
        }

        private static void AdresseSiteWebProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Connecteur, ConnecteurView, string> e)
        {
            ViderCodeLangueExterne(e.EntityView);
        }

        private static void ViderCodeLangueExterne(ConnecteurView connecteurView)
        {
            // Opens an edit on the view and leaves it open for the surrounding save or cancel.
            connecteurView.BeginEdit();
            connecteurView.CodeLangueExterne = string.Empty;
        }

        #region RightType

        /// <summary>
        /// Propriété permettant de gérer le RightType de la case d'adreesse site web
        /// </summary>
        [DependOn("TypeConnecteur")]
        public RightType AdresseSiteWebRightType
        {
            get { return RightTypeHelper.ReadOnlyToRightType(TypeConnecteur == TypeConnecteurEnum.ERPStandard); }
        }
        #endregion
        private static void TypeConnecteurProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Connecteur, ConnecteurView, TypeConnecteurEnum?> e)
        {
            ConnecteurView connecteurView = e.EntityView;

            TypeConnecteurEnum? valeur = e.CurrentValue;

            // Nothing is derived while the type is cleared to null.
            if (!valeur.HasValue)
            {
                return;
            }
            connecteurView.ModeCommunication = ConnecteurRules.DefinirModeCommunication(valeur.Value);
            // The child view is edited within its own BeginEdit and EndEdit pair.
            connecteurView.ParamReceptionDocuments.BeginEdit();
            connecteurView.ParamReceptionDocuments.TypeDocumentGenere = ConnecteurRules.DefinirTypeDocument(valeur.Value, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBLActif);
            connecteurView.ParamReceptionDocuments.EndEdit();

            if (connecteurView.TypeConnecteur != null)
            {
                if (connecteurView.ModeCommunication == ModeCommunicationConnecteurEnum.WebService)
                {
                    connecteurView.CheminExport = null;
                    connecteurView.CheminImport = null;
                    if (connecteurView.TypeConnecteur == TypeConnecteurEnum.ERPStandard)
                    {
                        // Setting the address here also clears CodeLangueExterne through its
                        // Changed handler.
                        connecteurView.AdresseSiteWeb = connecteurView.Module.InstanceFor<KarnottAPIServiceHelper>(KarnottAPIServiceHelper.Description).ObtenirLienAuthorization();
                        // AdresseSiteWeb permet d'envoyer le lien d'autorisation par défaut pour l'API de Karnott
                    }
                }

                if (connecteurView.ModeCommunication == ModeCommunicationConnecteurEnum.Csv)
                {
                    // Both paths get the same default: the export root folder under the program
                    // path.
                    connecteurView.CheminExport = System.IO.Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ProgramPath, System.IO.Path.Combine(Lanlavik.GC.Common.CommonCst.DossierExport.NomDossierRacineExport));
                    connecteurView.CheminImport = System.IO.Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ProgramPath, System.IO.Path.Combine(Lanlavik.GC.Common.CommonCst.DossierExport.NomDossierRacineExport));

                    // Clearing the address and key also empties CodeLangueExterne.
                    connecteurView.AdresseSiteWeb = null;
                    connecteurView.Cle = null;
                }
            }
        }
        #endregion
    }
}
