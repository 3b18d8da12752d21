/*
 * Splits a carrier's total pre-tax shipping cost across several documents and writes the result
 * back to each document. The caller fills a ParamRepartitionFraisPort (carrier, total, document
 * ids, VAT rate per document, port type, transport unit) and assigns it to the module before the
 * entity gets its default values. At that point the module loads the documents, packaging units,
 * shipping settings and parcel data, computes each document's transport-unit quantity, and builds
 * one detail row per document with its pro-rata HT and TTC amounts. AffecterFraisPort then sends
 * every row's amounts back in a single batch. The window layout is loaded and saved under a fixed
 * window identifier.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Extensions;
using Lanlavik.Windows.Data.SerializationServices;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIEntities;
using System.Linq;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Expeditions.SaisieRepartitionFraisPort;
using System.Globalization;
using Lanlavik.GC.GestionCom.Compta;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Classe permettant d'obtenir les informations à retourner sur le résultat de l'optimisation des frais de port.
    /// </summary>
    public class ParamRepartitionFraisPort
    {
        /// <summary>
        /// Identifiant du Transporteur de l'expédition.
        /// </summary>
        public Guid TransporteurId
        {
            get;
            set;
        }

        /// <summary>
        /// Total HT du port HTet Franco à éclater.
        /// </summary>
        public double TotalHT
        {
            // Amount that is divided among the documents in proportion to each one's
            // transport-unit quantity.
            get;
            set;
        }

        /// <summary>
        /// Liste des documents à éclater dans le port.
        /// </summary>
        private List<Guid> _listeDocumentId = new List<Guid>();
        /// <summary>
        /// Starts as an empty list; these ids are passed as they are to the document load in
        /// ChargerListeDocument.
        /// </summary>
        public List<Guid> ListeDocumentId
        {
            get { return _listeDocumentId; }
            set { _listeDocumentId = value; }
        }

        /// <summary>
        /// Type du port à éclater.
        /// </summary>
        public ExpeditionCst.TypePortEnum TypePort
        {
            get;
            set;
        }

        /// <summary>
        /// Dictionnaire des Taux de TVA des lignes de documents à éclater dans le port.
        /// </summary>
        private Dictionary<Guid, double> _dicTauxTVA = new Dictionary<Guid, double>();
        /// <summary>
        /// Keyed by document id; every document returned by the load must have an entry, because
        /// the defaults handler reads it with the indexer, which throws KeyNotFoundException for a
        /// missing key.
        /// </summary>
        public Dictionary<Guid, double> DicTauxTVA
        {
            get { return _dicTauxTVA; }
            set { _dicTauxTVA = value; }
        }

        /// <summary>
        /// Unité du transporteur.
        /// </summary>
        public ExpeditionCst.UniteTransportEnum Unite
        {
            // Copied into _uniteTransporteur when defaults are set, then used both for the unit
            // calculations and for LibelleTotalUnite.
            get;
            set;
        }
    }

    /// <summary>
    /// Classe du module de la fenêtre de saisie de répartition du frais de port.
    /// </summary>
    public class SaisieRepartitionFraisPortModule : UIItemModule<RepartitionFraisPortUI, RepartitionFraisPortUIView>
    {
        #region Champs

        private UIFormatStateManager _formatStateManager;
        /// <summary>
        /// Holds the window identifier under which the grid layout is stored; created in the
        /// constructor, so both layout handlers always find it set.
        /// </summary>
        private EtatFenetre infosEtatFenetre;
        /// <summary>
        /// Captured from the parameters in the defaults handler; until then it holds the enum's
        /// default value, which LibelleTotalUnite would display.
        /// </summary>
        ExpeditionCst.UniteTransportEnum _uniteTransporteur;
        #endregion

        #region Public

        /// <summary>
        /// Affecter les frais de port à chaque document.
        /// </summary>
        public bool AffecterFraisPort()
        {
            
            // Builds one DocumentFraisPort per detail row of the current item, so each shown
            // document gets its own HT and TTC amounts.
            List<DocumentFraisPort> ldocsFDPort = new List<DocumentFraisPort>();
            DocumentFraisPort documentFP = null;
            BusinessResult retour;
            foreach (RepartitionFraisPortDetailUIView documentUI in CurrentItem.Details)
            {
                documentFP = new DocumentFraisPort();
                documentFP.DocumentId = documentUI.DocumentId;
                // An empty HT or TTC cell leaves the corresponding property at whatever
                // DocumentFraisPort holds by default.
                if (documentUI.PortHT.HasValue) { documentFP.PortHT = documentUI.PortHT.Value; }
                if (documentUI.PortTTC.HasValue) { documentFP.PortTTC = documentUI.PortTTC.Value; }
                // The port type comes from the shared parameters, so all documents receive the
                // same type.
                documentFP.TypePort = ParamEchangeRepartition.TypePort;
                // The carrier is loaded again for each row with the same id and minimal loading;
                // if none is found, CodeTransporteur is not set on that row.
                TransporteurExpedition transpo = _tiersDataProvider.TransporteurExpeditionUIService.ChargerTransporteurExpeditionParIdSuivantInfos(ParamEchangeRepartition.TransporteurId, TiersCst.TransporteurChargementEnum.None, out retour);
                if (transpo != null)
                {
                    documentFP.CodeTransporteur = transpo.Code;
                }
                ldocsFDPort.Add(documentFP);
            }
            // All rows are sent in one call, and retour is replaced by the outcome of this update.
            DocumentInteropUIManagerProxy.Instance.MajFraisPortDocument(ldocsFDPort, false, out retour);
            if (retour.IsSuccess)
            {
                return true;
            }
            else if (retour.Violations[0].Message != null)
            {
                // The first violation's message holds the faulty documents separated by ';'; empty
                // pieces are dropped, so "A;B;" becomes "\r\n -A\r\n -B".
                List<string> listSplit = new List<string>(retour.Violations[0].Message.Split(';'));
                string message = "";
                foreach (string document in listSplit)
                {
                    if (!document.IsNullOrEmpty())
                    { message += "\r\n -" + document; }
                }
                // A fresh result replaces the one from the update, so only the DocumentsEnErreur
                // error with the assembled list is reported.
                retour = new BusinessResult();
                retour.AddError(BusinessErrorKindsGestionCom.OptimisationFraisPort.DocumentsEnErreur, BusinessErrorResGestionCom.OptimisationFraisPort.DocumentsEnErreur, message);
                ThrowBusinessResult(retour);
                
            }
            
            // Reached when the update failed and either the first violation had no message or
            // ThrowBusinessResult returned.
            return false;
        }
        #endregion

        #region Protégé

        /// <summary>
        /// Resolved again on each access through InstanceFor rather than stored in a field.
        /// </summary>
        private TiersDataProvider _tiersDataProvider
        {
            get { return this.InstanceFor<TiersDataProvider>(); }
        }
        #endregion

        #region Public

        /// <summary>
        /// Crée une nouvelle instance de SaisieRepartitionFraisPortModule.
        /// </summary>
        public SaisieRepartitionFraisPortModule()
        {
            // Hooks the creation of a new entity so the detail rows are computed from
            // ParamEchangeRepartition at that moment.
            RepartitionFraisPortUIView.RepartitionFraisPortUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<RepartitionFraisPortUI, RepartitionFraisPortUIView>>(RepartitionFraisPortUIViewInstance_SetDefaultValues);
            infosEtatFenetre = new EtatFenetre { FenetreId = CommonCst.Fenetre.RepartitionFraisPort };
            Manager.LoadFormatState += new EventHandler<FormatStateEventArgs>(Manager_LoadFormatState);
            Manager.SaveFormatState += new EventHandler<FormatStateEventArgs>(Manager_SaveFormatState);

        }

        void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
        {
            if (infosEtatFenetre != null)
            {
                BusinessResult br;
                // Persists the layout the form supplies under this window's identifier and raises
                // any error from the save.
                EtatFenetreSaisieMetierManager.Sauver(this, e.MainFormatState, infosEtatFenetre.FenetreId, null, out br);
                ThrowBusinessResult(br);
            }
        }

        void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
        {
            // Keeps the format state manager of the first form that asks for its layout.
            if (_formatStateManager == null)
            {
                UIFormBase uiform = sender as UIFormBase;
                if (uiform != null)
                {
                    _formatStateManager = uiform.FormatStateManager;
                }
            }
            if (infosEtatFenetre != null)
            {
                BusinessResult br;
                // When nothing is stored, formatState is null and e.MainFormatState is left
                // untouched, so the form keeps its default layout.
                Lanlavik.Data.FormatState.MainFormatState formatState = EtatFenetreSaisieMetierManager.Charger(this, infosEtatFenetre.FenetreId, null, out br);
                ThrowBusinessResult(br);
                if (formatState != null)
                {
                    e.MainFormatState = formatState;
                }


            }
        }

        void RepartitionFraisPortUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RepartitionFraisPortUI, RepartitionFraisPortUIView> e)
        {
            
            // Without parameters, no rows are built and the totals are not initialised.
            if (ParamEchangeRepartition != null)
            {
                BusinessResult br;
                RepartitionFraisPortDetailUI detail = null;
                BusinessResult brChargement;
                List<Colisage> listeColisage = null;
                List<Guid> listeDocumentId = new List<Guid>();

                //chargement des documents
                List<DocumentBase> listeDocument = ChargerListeDocument(out br);
                List<Conditionnement> listeConditionnement = this.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerListe(out brChargement).ToList();
                // Errors from each load are merged into br so that one ThrowBusinessResult call
                // reports all of them together.
                br.Merge(brChargement);
                //Param exped
                ParamExped paramExped = this.InstanceFor<ParamExpedUIService>().DonnerElement(out brChargement);
                br.Merge(brChargement);
                foreach (DocumentBase doc in listeDocument)
                {
                    listeDocumentId.Add(doc.Id);
                }
                // Parcel data is loaded only when at least one document came back; otherwise
                // listeColisage stays null and is passed as null to the unit calculations.
                if (listeDocumentId.Count > 0)
                {
                    listeColisage = ServiceProviderHelper<IExpeditionService>.Instance.ChargerListeColisageSuivantDocuments(listeDocumentId, out brChargement);
                    br.Merge(brChargement);
                }
                this.ThrowBusinessResult(br);
                _uniteTransporteur = ParamEchangeRepartition.Unite;

                // Rows are built only if every load above succeeded and a document list came
                // back.
                if (br.IsSuccess && listeDocument != null)
                {
                    //Calcul du titre
                    if (!ParamEchangeRepartition.TransporteurId.IsNullOrEmpty())
                    {
                        // br now holds only the carrier load result, and the title is set only
                        // when that load succeeds and the carrier has shipping-cost data.
                        TransporteurExpedition transp = _tiersDataProvider.TransporteurExpeditionUIService.ChargerTransporteurExpeditionParIdSuivantInfos(ParamEchangeRepartition.TransporteurId, TiersCst.TransporteurChargementEnum.All, out br);
                        this.ThrowBusinessResult(br);
                        if (br.IsSuccess)
                        {
                            if (transp != null && transp.FraisPort != null)
                            {
                                // The title combines the carrier code and the total HT, both
                                // formatted with the current UI culture.
                                e.NewEntity.LibelleTransporteur = string.Format(CultureInfo.CurrentUICulture, ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieRepartitionFraisPortForm.TexteTransporteur"), transp.Code, ParamEchangeRepartition.TotalHT.ToString(CultureInfo.CurrentUICulture));
                            }
                        }
                    }

                    //Calcul de l'UnitéTransport pour tous les documents
                    UniteExpeditionUI uniteTransporteurTotal = OptimisationFraisPortRules.DonnerUniteExpeditionTotal(listeDocument, listeConditionnement, paramExped, listeColisage, _uniteTransporteur, ParamEchangeRepartition.TransporteurId);
                    foreach (DocumentBase doc in listeDocument)
                    {
                        detail = new RepartitionFraisPortDetailUI();
                        detail.DocumentId = doc.Id;
                        detail.TypeUniteTransporteur = ParamEchangeRepartition.Unite;
                        // Each row takes the document's VAT rate from the dictionary and the unit
                        // type from the parameters.
                        detail.TauxTVA = ParamEchangeRepartition.DicTauxTVA[doc.Id];
                        //Calcul de l'UnitéTransport pour le document
                        UniteExpeditionUI uniteTransporteurDoc = OptimisationFraisPortRules.DonnerUniteExpedition(new List<DocumentBase> { doc }, listeConditionnement, paramExped, listeColisage, _uniteTransporteur, ParamEchangeRepartition.TransporteurId);
                        detail.TotalNbUnite = uniteTransporteurDoc.Quantite;
                        // The share is this document's quantity over the total quantity, times
                        // TotalHT: 3 units out of 12 with a total of 120 gives 30. When the total
                        // quantity is 0, PortHT is not computed, and TTC is derived from whatever
                        // PortHT already holds.
                        if (uniteTransporteurTotal != null && uniteTransporteurDoc != null && uniteTransporteurTotal.Quantite > 0)
                        {
                            //Calcul le port HT au prorata des quantités à cause des arrondis
                            detail.PortHT = ((uniteTransporteurDoc.Quantite / uniteTransporteurTotal.Quantite)) * ParamEchangeRepartition.TotalHT;
                        }
                        //Calcul du Port TTC
                        detail.PortTTC = TVARules.HTVersTTC(detail.PortHT, detail.TauxTVA);
                        //Ajout du document

                        e.NewEntity.Details.Add(detail);
                    }
                }
                //initialisation du dataTotal
                InitialiserDataTotal();
            }
        }
        /// <summary>
        /// Initialisation du DataTotal
        /// </summary>
        private void InitialiserDataTotal()
        {
            // Registers the columns to sum before InitTotals computes them over the rows, so these
            // calls must come first.
            CurrentItem.Details.DataTotal.AddSum("MontantTotalTTC");
            CurrentItem.Details.DataTotal.AddSum("TotalNbUnite");
            CurrentItem.Details.DataTotal.AddSum("PortHT");
            CurrentItem.Details.DataTotal.AddSum("PortTTC");
            CurrentItem.Details.DataTotal.InitTotals(CurrentItem.Details);
            CurrentItem.Details.InitDataTotalSelectedItems();
        }

        /// <summary>
        /// Cette méthode permet de charger la liste des Documents concernés par la répartion
        /// </summary>
        private List<DocumentBase> ChargerListeDocument(out BusinessResult br)
        {
            // Loads each document with its third party, characteristics and transport details, and
            // each line with its returned unit, product and characteristics, for use by the
            // calculations in the defaults handler.
            DocumentChargementEnum documentChargementEnumDevisAppro = DocumentChargementEnum.Tiers |
                                                            DocumentChargementEnum.Caracteristique |
                                                            DocumentChargementEnum.TransporteExpedition |
                                                            DocumentChargementEnum.TransporteurExpedition;

            DocumentDetailChargementEnum documentDetailChargementEnumDevisAppro = DocumentDetailChargementEnum.UniteRendue |
                                                            DocumentDetailChargementEnum.Produit |
                                                            DocumentDetailChargementEnum.Caracteristique;

            List<DocumentBase> list = this.InstanceFor<DocumentDataProvider>().DocumentUIService.ChargerListeDocuments(ParamEchangeRepartition.ListeDocumentId, documentChargementEnumDevisAppro, documentDetailChargementEnumDevisAppro, out br);
            return list;
        }

        public string LibelleTotalUnite
        {
            get { 
                   // The label combines a resource text with the localized name of the unit
                   // captured when defaults were set.
                   return string.Format(CultureInfo.CurrentUICulture, ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieRepartitionFraisPortForm.LibelleTotalUnite"),
                              EnumHelper.GetResourceString(_uniteTransporteur));
                }
        }

        /// <summary>
        /// Obtenir ou définir les informations permettant de réaliser le calcul.
        /// </summary>
        public ParamRepartitionFraisPort ParamEchangeRepartition
        {
            // Must be assigned before the entity's default values are created; otherwise the
            // handler builds no rows.
            get;
            set;
        }
        #endregion

    }
}
