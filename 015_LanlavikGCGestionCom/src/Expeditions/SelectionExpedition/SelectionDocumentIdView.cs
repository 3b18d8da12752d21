#region Using ... 

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Expeditions.OngletPreparation;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows;


#endregion

namespace Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition
{
    public partial class SelectionDocumentIdView : EntityViewBase<SelectionDocumentId>
    {
        private const string ONGLET_DOCUMENT_CONTROL = "GestionCom.Expeditions.OngletDocumentControl";
        /// <summary>
        /// Document courant
        /// </summary>
        private DocumentBase _documentCourant;

        #region Constructeurs

        /// <summary>
        /// Permet d'instancier la vue In Memory SelectionDocumentIdView
        /// </summary>
        public SelectionDocumentIdView()
        {
            EstBordereauExpeditionEditeeProperty.Changed += this.EstBordereauExpeditionEditeeProperty_Changed;
            EstDAADSAEditeeProperty.Changed += this.EstDAADSAEditeeProperty_Changed;
            EstEtiquetteColisEditeeProperty.Changed += this.EstEtiquetteColisEditeeProperty_Changed;
            EstEtiquettePaletteEditeeProperty.Changed += this.EstEtiquettePaletteEditeeProperty_Changed;
            EstPackingListEditeeProperty.Changed += this.EstPackingListEditeeProperty_Changed;
            EstPreparationProduitsEditeeProperty.Changed += this.EstPreparationProduitsEditeeProperty_Changed;
            EstPropositionColisageEditeeProperty.Changed += this.EstPropositionColisageEditeeProperty_Changed;

            NbColisEditionProperty.Changed += this.NbColisEditionProperty_Changed;
            NbPaletteEditionProperty.Changed += this.NbPaletteEditionProperty_Changed;
        }
        #endregion

        /// <summary>
        /// Valide le document est expédié ou pas.
        /// </summary>
        private void VerificationDocumentEstExpedie()
        {
            bool estExpedie = true;

            // vérification du valeur du paramètre d'expédition 
            if (this.ParamExpedition != null)
            {// vérification si l'impression des préparations est activée.
                if (this.ParamExpedition.ImpPrepProdActif)
                {
                    // vérification du drapeau de l'impression des préparations.
                    if (!this.EstPreparationProduitsEditee.Value)
                    {
                        estExpedie = false;
                    }
                }

                // vérification des autres paramètres si le document est
                // drapeautée comme expédié.
                if (estExpedie && this.ParamExpedition.ImpBordExpActif)
                {// vérification du bordereau d'expédition
                    if (!this.EstBordereauExpeditionEditee.Value)
                    {
                        estExpedie = false;
                    }
                }
            
                // vérification des autres paramètres si le document est
                // drapeautée comme expédié.
                if (estExpedie && this.ParamExpedition.ImpPropColActif)
                {// vérification du drapeau de la proposition de colisage.
                    if (!this.EstPropositionColisageEditee.Value)
                    {
                        estExpedie = false;
                    }
                }

                // vérification des autres paramètres si le document est
                // drapeautée comme expédié.
                if (estExpedie && this.ParamExpedition.ImpEtiquColActif)
                {// vérification du drapeau de l'étiquette colis.
                    if (!this.EstEtiquetteColisEditee.Value)
                    {
                        estExpedie = false;
                    }
                }

                // vérification des autres paramètres si le document est
                // drapeautée comme expédié.
                if (estExpedie && this.ParamExpedition.ImpEtiquPalActif)
                {// vérification du drapeau de l'étiquette palette.
                    if (!this.EstEtiquettePaletteEditee.Value)
                    {
                        estExpedie = false;
                    }
                }

                // si la valeur qui vient de la base de donnée est differente de la valeur
                // calculée, alors on change la valeur en drapeautée
                if (estExpedie != this.EstExpedie.Value)
                {
                    this.EstExpedie = estExpedie;
                }
            }
        }

        private void EstPropositionColisageEditeeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SelectionDocumentId, SelectionDocumentIdView, bool?> e)
        {
            if (e.EntityView != this)
                return;
            this.VerificationDocumentEstExpedie();
        }

        private void EstPreparationProduitsEditeeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SelectionDocumentId, SelectionDocumentIdView, bool?> e)
        {
            if (e.EntityView != this)
                return;
            this.VerificationDocumentEstExpedie();
        }

        private void EstPackingListEditeeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SelectionDocumentId, SelectionDocumentIdView, bool?> e)
        {
            if (e.EntityView != this)
                return;
            this.VerificationDocumentEstExpedie();
        }

        private void EstEtiquettePaletteEditeeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SelectionDocumentId, SelectionDocumentIdView, bool?> e)
        {
            if (e.EntityView != this)
                return;
            this.VerificationDocumentEstExpedie();
        }

        private void EstEtiquetteColisEditeeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SelectionDocumentId, SelectionDocumentIdView, bool?> e)
        {
            if (e.EntityView != this)
                return;
            this.VerificationDocumentEstExpedie();
        }

        private void EstDAADSAEditeeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SelectionDocumentId, SelectionDocumentIdView, bool?> e)
        {
            if (e.EntityView != this)
                return;
            this.VerificationDocumentEstExpedie();
        }

        private void EstBordereauExpeditionEditeeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SelectionDocumentId, SelectionDocumentIdView, bool?> e)
        {
            if (e.EntityView != this)
                return;
            this.VerificationDocumentEstExpedie();
        }


        /// <summary>
        /// Appelé lorsque le nombre de palette document est modifié par l'utilisateur
        /// </summary>
        /// <param name="sender">Source de l'appel</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void NbPaletteEditionProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SelectionDocumentId, SelectionDocumentIdView, double> e)
        {
            if (e.EntityView != this)
                return;
            if (!this.EstChangementAutomatiqueNbPalettes)
            {
                // Informer l'utilisateur que le nombre de palette a été modifié
                // Il contrôle la valeur saisie
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletDocumentControl.NbPaletteModifie"), MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Appelé lorsque le nombre de colis document est modifié par l'utilisateur
        /// </summary>
        /// <param name="sender">Source de l'appel</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void NbColisEditionProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SelectionDocumentId, SelectionDocumentIdView, decimal> e)
        {
            if (e.EntityView != this)
                return;
            if (!this.EstChangementAutomatiqueNbColis)
            {
                // Informer l'utilisateur que le nombre de colis a été modifié
                // Il contrôle la valeur saisie
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletDocumentControl.NbColisModifie"), MessageBoxButton.OK);
            }
        }

        #region Propriétés

        public static readonly ViewValueProperty<SelectionDocumentIdView, decimal> NbColisEditionProperty =
            new ViewValueProperty<SelectionDocumentIdView, decimal>("NbColisEdition");
        /// <summary>
        /// Donne ou définit le nombre de colis à éditer
        /// </summary>
        public decimal NbColisEdition
        {
            get { return GetValue(NbColisEditionProperty); }
            set { SetValue(NbColisEditionProperty, value); }
        }

        public static readonly ViewValueProperty<SelectionDocumentIdView, decimal> PoidsBrutProperty =
            new ViewValueProperty<SelectionDocumentIdView, decimal>("PoidsBrut");
        /// <summary>
        /// Donne ou définit le poids brut du document
        /// </summary>
        public decimal PoidsBrut
        {
            get { return GetValue(PoidsBrutProperty); }
            set { SetValue(PoidsBrutProperty, value); }
        }

        public static readonly ViewValueProperty<SelectionDocumentIdView, double> NbPaletteEditionProperty =
            new ViewValueProperty<SelectionDocumentIdView, double>("NbPaletteEdition");
        /// <summary>
        /// Donne ou définit le nombre de palette à éditer
        /// </summary>
        public double NbPaletteEdition
        {
            get { return GetValue(NbPaletteEditionProperty); }
            set { SetValue(NbPaletteEditionProperty, value); }
        }

        public static readonly ViewValueProperty<SelectionDocumentIdView, decimal> TarePalettesProperty =
            new ViewValueProperty<SelectionDocumentIdView, decimal>("TarePalettes");
        /// <summary>
        /// Donne ou définit la tare des palettes
        /// </summary>
        public decimal TarePalettes
        {
            get { return GetValue(TarePalettesProperty); }
            set { SetValue(TarePalettesProperty, value); }
        }

        /// <summary>
        /// Donne le tierUIService associé au module
        /// </summary>
        private TiersUIService TiersUIService
        {
            get
            {
                if (Module != null)
                {
                    return Module.InstanceFor<TiersUIService>(TiersUIService.DefaultDescription);
                }
                return null;
            }
        }

        #endregion

        #region PropertyDescription

        /// <summary>
        /// Donne le poids total (brut + tare palettes)
        /// </summary>
        [DependOn("PoidsBrut")]
        [DependOn("TarePalettes")]
        public decimal PoidsTotal
        {
            get
            {
                return PoidsBrut + TarePalettes;
            }
        }

        /// <summary>
        /// Donne l'icone de l'état de la préparation des produits
        /// </summary>
        [DependOn("EstPreparationProduitsEditee")]
        public string CochePreparationProduits
        {
            get { return RenvoyerIconeCoche(EstPreparationProduitsEditee.Value); }
        }

        /// <summary>
        /// Donne l'icone de l'état de la préparation Bordereau d'expédition
        /// </summary>
        [DependOn("EstBordereauExpeditionEditee")]
        public string CocheBordereauExpedition
        {
            get { return RenvoyerIconeCoche(EstBordereauExpeditionEditee.Value); }
        }

        /// <summary>
        /// Donne l'icone de l'état de la préparation Proposition de colisage
        /// </summary>
        [DependOn("EstPropositionColisageEditee")]
        public string CochePropositionColisage
        {
            get { return RenvoyerIconeCoche(EstPropositionColisageEditee.Value); }
        }

        /// <summary>
        /// Donne l'icone de l'état de la préparation Etiquette colis
        /// </summary>
        [DependOn("EstEtiquetteColisEditee")]
        public string CocheEtiquetteColis
        {
            get { return RenvoyerIconeCoche(EstEtiquetteColisEditee.Value); }
        }

        /// <summary>
        /// Donne l'icone de l'état de la préparation d'étiquette palette
        /// </summary>
        [DependOn("EstEtiquettePaletteEditee")]
        public string CocheEtiquettePalette
        {
            get { return RenvoyerIconeCoche(EstEtiquettePaletteEditee.Value); }
        }

        /// <summary>
        /// Donne l'icone de l'état de la préparation de la Packing list
        /// </summary>
        [DependOn("EstPackingListEditee")]
        public string CochePackingList
        {
            get { return RenvoyerIconeCoche(EstPackingListEditee.Value); }
        }

        /// <summary>
        /// Donne l'icone de l'état de la préparation d'avis d'expédition
        /// </summary>
        [DependOn("EstAvisExpeditionEditee")]
        public string CocheAvisExpedition
        {
            get { return RenvoyerIconeCoche(EstAvisExpeditionEditee.Value); }
        }

        /// <summary>
        /// Donne l'icone de l'état de la préparation des DA/AD
        /// </summary>
        [DependOn("EstDAADSAEditee")]
        public string CocheDAADSA
        {
            get { return RenvoyerIconeCoche(EstDAADSAEditee.Value); }
        }

        /// <summary>
        /// Donne l'icone de l'état d'expédition du document
        /// </summary>
        [DependOn("EstExpedie")]
        public string CocheExpedie
        {
            get { return RenvoyerIconeCoche(EstExpedie.Value); }
        }

        /// <summary>
        /// Donne l'icone en fonction de l'état de la coche.
        /// </summary>
        /// <param name="etatImpression">Etat d'impression.</param>
        /// <returns>Retourne le nom de l'icone.</returns>
        public static string RenvoyerIconeCoche(bool etatImpression)
        {
            if (etatImpression)
            {
                return "IconeCoche";
            }
            return string.Empty;
        }

        /// <summary>
        /// Donne les paramètres d'expédition courants.
        /// </summary>
        public ParamExped ParamExpedition
        {
            get
            {
                if (Module != null)
                {
                    BusinessResult businessResult;
                    ParamExped paramDocCours = Module.InstanceFor<ParamExpedUIService>(ParamExpedUIService.DefaultDescription).DonnerElement(out businessResult);
                    ThrowBusinessResult(businessResult);
                    return paramDocCours;
                }
                return null;
            }
        }

        /// <summary>
        /// Permet de donner le document actuel
        /// </summary>
        [DependOn("DocumentId")]
        public DocumentBase Document
        {
            get
            {
                if (this.Module != null && !GuidHelper.IsNullOrEmpty(this.DocumentId))
                {
                    // Pour ne pas interroger le UIService à chaque fois.
                    if (this._documentCourant == null || !GuidHelper.IsEqual(this._documentCourant.Id, this.DocumentId))
                    {
                        BusinessResult businessResult;
                        this._documentCourant = this.Module.InstanceFor<DocumentUIService>(DocumentUIService.DefaultDescription).DonnerDocumentBaseParId(this.DocumentId, DocumentChargementEnum, this.DocDetailChargementEnum.GetValueOrDefault(), out businessResult);
                        ThrowBusinessResult(businessResult);
                    }
                    return this._documentCourant;
                }
                return null;
            }
        }

        /// <summary>
        /// Permet de récupérer le chargement du document en fonction du document appelant.
        /// </summary>
        private static DocumentChargementEnum DocumentChargementEnum
        {
            get
            {
                return DocumentChargementEnum.DonneesEntete | DocumentChargementEnum.Detail | DocumentChargementEnum.Tiers;
            }
        }

        /// <summary>
        /// Permet de récupérer le chargement des détails du document en fonction du document appelant.
        /// </summary>
        private DocumentDetailChargementEnum? DocDetailChargementEnum
        {
            get
            {
                if (this.ChargementDocumentAppelant.HasValue)
                {
                    switch (this.ChargementDocumentAppelant)
                    {
                        case (ExpeditionCst.ChargementDocumentAppelantEnum.ONGLET_EXPEDITION):
                            return DocumentDetailChargementEnum.Information | DocumentDetailChargementEnum.Livraison;
                        default:
                            return default(DocumentDetailChargementEnum);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Permet de donner le type du document
        /// </summary>
        [DependOn("Document.Id")]
        public string TypeDoc
        {
            get
            {
                return Document == null ? null : EnumHelper.GetDataValue(Document.TypeDocument);
            }
        }

        /// <summary>
        /// Permet de donner le numéro du document
        /// </summary>
        [DependOn("Document.Id")]
        public string NumeroDoc
        {
            get
            {
                return Document == null ? null : Document.NrDocument;
            }
        }

        [DependOn("Document.Id")]
        public string SocieteCode
        {
            get
            {
                if (Module != null && Document != null)
                {
                    BusinessResult businessResult;
                    EntrepriseFacturante entreprise = Module.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(Document.SocieteId, out businessResult);
                    if (businessResult.IsSuccess && entreprise != null)
                    {
                        return entreprise.Dossier.Code;
                    }
                    else
                    {
                        ThrowBusinessResult(businessResult);
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        [DependOn("Document.Id")]
        public DateTime? DateDocument
        {
            get
            {
                return Document == null ? null : (DateTime?)Document.Dt;
            }
        }

        [DependOn("Document.Id")]
        public DateTime? DateLivraison
        {
            get
            {
                return Document == null || Document.DocumentInformation == null ? null : (DateTime?)Document.DocumentInformation.DtLivraison;
            }
        }

        [DependOn("Document.Id")]
        public DateTime? DatePreparation
        {
            get
            {
                return Document == null || Document.DocumentInformation == null ? null : (DateTime?)Document.DocumentInformation.DtPreparation;
            }
        }

        /// <summary>
        /// Donne l'adresse du tiers livré
        /// </summary>
        [DependOn("Document.Id")]
        public string AdresseTiersLivre
        {
            get
            {
                if (Document != null && Document.AdresseLivraison != null && Document.AdresseLivraison.AdressePostale != null)
                {
                    return Document.AdresseLivraison.AdressePostale.Libelle;
                }
                return string.Empty;
            }
        }


        /// <summary>
        /// Donne le code postal du tiers livré
        /// </summary>
        [DependOn("Document.Id")]
        public string CodePostalTiersLivre
        {
            get
            {
                if (Document != null && Document.AdresseLivraison != null && Document.AdresseLivraison.AdressePostale != null)
                {
                    return Document.AdresseLivraison.AdressePostale.CodePostal;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Donne la ville du tiers livré
        /// </summary>
        [DependOn("Document.Id")]
        public string VilleTiersLivre
        {
            get
            {
                if (Document != null && Document.AdresseLivraison != null && Document.AdresseLivraison.AdressePostale != null)
                {
                    return Document.AdresseLivraison.AdressePostale.Ville;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Donne le nom du tiers livré
        /// </summary>
        [DependOn("Document.Id")]
        public string NomTiersLivre
        {
            get
            {
                if (Document != null && Document.AdresseLivraison != null && Document.AdresseLivraison.AdressePostale != null)
                {
                    return Document.AdresseLivraison.AdressePostale.Nom + (!string.IsNullOrEmpty(Document.AdresseLivraison.AdressePostale.Prenom) ? " " : null) + Document.AdresseLivraison.AdressePostale.Prenom;
                }
                return string.Empty;
            }
        }

        [DependOn("Document.Id")]
        public string TiersLivreCode
        {
            get
            {
                if (Document != null && Document.DocumentTiers != null)
                {
                    BusinessResult businessResult;
                    Lanlavik.GC.GestionCom.Tiers.Tiers tiers = TiersUIService.DonnerElement(Document.DocumentTiers.TiersLivreId.GetValueOrDefault(), out businessResult);
                    if (businessResult.IsSuccess && tiers != null)
                    {
                        return tiers.Code;
                    }
                    else
                    {
                        ThrowBusinessResult(businessResult);
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        [DependOn("Document.Id")]
        public string PaysTiersLivre
        {
            get
            {
                return Document != null && Document.AdresseLivraison != null ? Document.AdresseLivraison.AdressePostale.Pays : string.Empty;
            }
        }

        /// <summary>
        /// Donne le libellé du pays du tiers du document
        /// </summary>
        [DependOn("Document.Id")]
        public string LibPaysTiersLiv
        {
            get
            {
                if (Document != null && Document.AdresseLivraison != null && Document.AdresseLivraison.AdressePostale != null)
                {
                    BusinessResult result;
                    Pays pays = Module.InstanceFor<PaysUIService>(PaysUIService.DefaultDescription).DonnerPaysParCodeIso(Document.AdresseLivraison.AdressePostale.Pays, out result);
                    ThrowBusinessResult(result);
                    if (pays != null)
                    {
                        return pays.Libelle;
                    }
                }
                return string.Empty;
            }
        }

        [DependOn("Document.Id")]
        public string PaysTiersDoc
        {
            get
            {
                if (Document != null && Document.AdresseFacturation != null)
                {
                    return Document.AdresseFacturation.AdressePostale.Pays;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Donne le libellé du pays du tiers du document
        /// </summary>
        [DependOn("Document.Id")]
        public string LibPaysTiersDoc
        {
            get
            {
                if (Document != null && Document.AdresseFacturation != null && Document.AdresseFacturation.AdressePostale != null)
                {
                    BusinessResult result;
                    Pays pays = Module.InstanceFor<PaysUIService>(PaysUIService.DefaultDescription).DonnerPaysParCodeIso(Document.AdresseFacturation.AdressePostale.Pays, out result);
                    ThrowBusinessResult(result);
                    if (pays != null)
                    {
                        return pays.Libelle;
                    }
                }
                return string.Empty;
            }
        }

        [DependOn("Document.Id")]
        public string Reference
        {
            get
            {
                return Document == null || Document.DocumentInformation == null ? string.Empty : Document.DocumentInformation.Reference;
            }
        }

        [DependOn("Document.Id")]
        public decimal MtRestant
        {
            get
            {
                return Document == null || Document.DocumentSynthese == null ? 0 : Document.DocumentSynthese.MontantRestantDu;
            }
        }

        [DependOn("Document.Id")]
        public decimal NbColis
        {
            get
            {
                decimal nbColis = 0;
                if (Document != null && Document.DocumentSynthese != null)
                {
                    nbColis = Convert.ToDecimal(Document.DocumentSynthese.NbColis);
                }
                return nbColis;
            }
        }

        [DependOn("Document.Id")]
        public decimal PoidsNet
        {
            get
            {
                decimal poidsNet = 0;
                if (Document != null && Document.DocumentSynthese != null)
                {
                    poidsNet = Convert.ToDecimal(Document.DocumentSynthese.PoidsNet);
                }
                return poidsNet;
            }
        }

        [DependOn("Document.Id")]
        public string TiersDocCode
        {
            get
            {
                if (Document != null && Document.DocumentTiers != null)
                {
                    BusinessResult businessResult;
                    Lanlavik.GC.GestionCom.Tiers.Tiers tiers = TiersUIService.DonnerElement(Document.DocumentTiers.TiersId, out businessResult);
                    if (businessResult.IsSuccess && tiers != null)
                    {
                        return tiers.Code;
                    }
                    else
                    {
                        ThrowBusinessResult(businessResult);
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Donne l'adresse du tiers du document
        /// </summary>
        [DependOn("Document.Id")]
        public string AdresseTiers
        {
            get
            {
                if (Document != null && Document.AdresseFacturation != null && Document.AdresseFacturation.AdressePostale != null)
                {
                    return Document.AdresseFacturation.AdressePostale.Libelle;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Donne le code postal du tiers du document
        /// </summary>
        [DependOn("Document.Id")]
        public string CodePostalTiersDoc
        {
            get
            {
                if (Document != null && Document.AdresseFacturation != null && Document.AdresseFacturation.AdressePostale != null)
                {
                    return Document.AdresseFacturation.AdressePostale.CodePostal;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Donne la ville du tiers du document
        /// </summary>
        [DependOn("Document.Id")]
        public string VilleTiersDoc
        {
            get
            {
                if (Document != null && Document.AdresseFacturation != null && Document.AdresseFacturation.AdressePostale != null)
                {
                    return Document.AdresseFacturation.AdressePostale.Ville;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Donne le nom du tiers du document
        /// </summary>
        [DependOn("Document.Id")]
        public string NomTiersDoc
        {
            get
            {
                if (Document != null && Document.AdresseFacturation != null && Document.AdresseFacturation.AdressePostale != null)
                {
                    return Document.AdresseFacturation.AdressePostale.Nom + (!string.IsNullOrEmpty(Document.AdresseFacturation.AdressePostale.Prenom) ? " " : null) + Document.AdresseFacturation.AdressePostale.Prenom;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Donne le transporteur du document
        /// </summary>
        [DependOn("Document.Id")]
        public string Transporteur
        {
            get
            {
                if (Document != null && Document.DocumentTiers != null)
                {
                    if (Document.DocumentTiers.TransporteurId.HasValue && !GuidHelper.IsNullOrEmpty(Document.DocumentTiers.TransporteurId.Value))
                    {
                        BusinessResult result;
                        Transporteur transporteur = Module.InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).DonnerElement(Document.DocumentTiers.TransporteurId.Value, out result);
                        if (transporteur != null)
                        {
                            return transporteur.Code;
                        }
                    }
                }
                return string.Empty;
            }
        }

        [DependOn("Document.Id")]
        public string TransporteurNom
        {
            get
            {
                if (Document != null && Document.DocumentTiers != null && Document.DocumentTiers.TransporteurId.HasValue)
                {
                    BusinessResult result;
                    Transporteur transporteur = Module.InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).DonnerElement(Document.DocumentTiers.TransporteurId.Value, out result);
                    if (transporteur != null)
                    {
                        return transporteur.Entreprise.Description.TypeEntreprise == CFGIP.General.Parametres.Tiers.TypeDenomination.PersonneMorale ? transporteur.Entreprise.Description.Nom : transporteur.Entreprise.Description.Denomination;
                    }
                }
                return string.Empty;
            }
        }

        [DependOn("Document.Id")]
        public string LibelleGroupeTransporteur
        {
            get
            {
                if (this.Document != null && this.Document.DocumentTiers != null  && this.Document.DocumentTiers.TransporteurId != null)
                {
                    BusinessResult result;
                    Transporteur transporteur = this.Module.InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).DonnerElement(this.Document.DocumentTiers.TransporteurId.Value, out result);
                    if (transporteur != null)
                    {
                        return transporteur.Code;
                    }
                }
                return ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletDocumentControl.LibelleGroupePasDeTransporteur");
            }
        }

        [DependOn("Document.Id")]
        public string LibGroupTranspBonTransport
        {
            get
            {
                if (Document != null && Document.DocumentTiers != null && Document.DocumentTiers.TransporteurId.HasValue)
                {
                    BusinessResult result;
                    Transporteur transporteur = Module.InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).DonnerElement(Document.DocumentTiers.TransporteurId.Value, out result);
                    if (transporteur != null)
                    {
                        return string.Format(CultureInfo.CurrentUICulture, "{0} {1}", transporteur.Code, transporteur.Entreprise.Description.TypeEntreprise == CFGIP.General.Parametres.Tiers.TypeDenomination.PersonneMorale ? transporteur.Entreprise.Description.Nom : transporteur.Entreprise.Description.Denomination);
                    }
                }
                return ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletDocumentControl.LibelleGroupePasDeTransporteur");
            }
        }

        [DependOn("Document.Id")]
        public string ZoneAlpha
        {
            get
            {
                return Document == null || Document.DocumentInformation == null ? string.Empty : Document.DocumentInformation.ZoneAlpha;
            }
        }

        /// <summary>
        /// Donne le libellé de la zone Liste du document
        /// </summary>
        [DependOn("Document.Id")]
        public string ZoneListeLibelle
        {
            get
            {
                if (Document != null && Document.DocumentInformation != null && !string.IsNullOrEmpty(Document.DocumentInformation.ZoneListe))
                {
                    BusinessResult result;
                    ZoneLibreListeLigne zoneLib = Module.InstanceFor<ZoneLibreListeDocumentUIService>(ZoneLibreListeDocumentUIService.DefaultDescription).DonnerElement(Document.DocumentInformation.ZoneListe, out result);
                    ThrowBusinessResult(result);
                    return zoneLib == null ? null : zoneLib.Libelle;
                }
                return null;
            }
        }

        [DependOn("Document.Id")]
        public int? NrExpedition
        {
            get
            {
                return Document == null || Document.DocumentLivraison == null ? null : (int?)Document.DocumentLivraison.NrExpedition;
            }
        }

        [DependOn("Document.Id")]
        public decimal? Volume
        {
            get
            {
                if (Document != null && Document.DocumentSynthese != null) return Convert.ToDecimal(Document.DocumentSynthese.Volume);
                decimal volume = 0;
                return volume;
            }
        }

        [DependOn("Volume")]
        public decimal? Equivalent75
        {
            get
            {
                if (Volume.HasValue) return Volume.Value / Convert.ToDecimal(0.75);
                decimal equiv75 = 0;
                return equiv75;
            }
        }

        [DependOn("Document.Id")]
        public double Quantite
        {
            get
            {
                return Document == null || Document.DocumentSynthese == null ? 0 : Document.DocumentSynthese.Quantite;
            }
        }

        /// <summary>
        /// Cette propriété retourne la quantité converti pour le calcul d'un transporteur
        /// </summary>
        [DependOn("Document.Id")]
        public double QtTransporteur
        {
            get
            {
                double totalQtTransp = 0;
                if (this.ParamExpedition != null && this.Document != null && this.Document.DocumentTiers != null)
                {
                    if (this.DocDetailChargementEnum.HasValue && (this.DocDetailChargementEnum.Value & DocumentDetailChargementEnum.Livraison) == DocumentDetailChargementEnum.Livraison)
                    {
                        // Recherche la liste d'unité de transporteur pour le transporteur courant.
                        List<UniteTransporteur> listUniteTransporteur = this.ParamExpedition.UniteTransporteur.FindAll(u => GuidHelper.IsEqual(u.TransporteurId, this.Document.DocumentTiers.TransporteurId));
                        foreach (DocumentDetailBase ligne in this.Document.Lignes)
                        {
                            if (ligne.DocumentDetailInformation != null)
                            {
                                UniteTransporteur uniteTransporteur = listUniteTransporteur.Find(u => GuidHelper.IsEqual(u.ConditionnementId, ligne.DocumentDetailInformation.ConditionnementId));
                                totalQtTransp += ligne.DocumentDetailInformation.Quantite * (uniteTransporteur != null ? uniteTransporteur.Coef : 1d);
                            }
                        }
                        foreach (DocumentDetailBase ligne in this.Document.Consignes)
                        {
                            if (ligne.DocumentDetailInformation != null)
                            {
                                UniteTransporteur uniteTransporteur = listUniteTransporteur.Find(u => GuidHelper.IsEqual(u.ConditionnementId, ligne.DocumentDetailInformation.ConditionnementId));
                                totalQtTransp += ligne.DocumentDetailInformation.Quantite * (uniteTransporteur != null ? uniteTransporteur.Coef : 1);
                            }
                        }
                        foreach (DocumentDetailBase ligne in this.Document.Ristournes)
                        {
                            if (ligne.DocumentDetailInformation != null)
                            {
                                UniteTransporteur uniteTransporteur = listUniteTransporteur.Find(u => GuidHelper.IsEqual(u.ConditionnementId, ligne.DocumentDetailInformation.ConditionnementId));
                                totalQtTransp += ligne.DocumentDetailInformation.Quantite * (uniteTransporteur != null ? uniteTransporteur.Coef : 1);
                            }
                        }
                    }
                }
                return totalQtTransp;
            }
        }

        [DependOn("Document.Id")]
        public double NbPalettes
        {
            get;
            set;
        }

        /// <summary>
        /// Donne ou définit s'il s'agit d'un changement automatique lorsque le nombre de palettes a été mis à jour
        /// </summary>
        public bool EstChangementAutomatiqueNbPalettes
        {
            get;
            set;
        }

        /// <summary>
        /// Donne ou définit s'il s'agit d'un changement automatique lorsque le nombre de colis a été mis à jour
        /// </summary>
        public bool EstChangementAutomatiqueNbColis
        {
            get;
            set;
        }

        #endregion

        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DocumentId
        {
            get
            {
                return GetValue(DocumentIdProperty);
            }
            set
            {
                SetValue(DocumentIdProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ExpeditionCst.ChargementDocumentAppelantEnum? ChargementDocumentAppelant
        {
            get
            {
                return GetValue(ChargementDocumentAppelantProperty);
            }
            set
            {
                SetValue(ChargementDocumentAppelantProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstLigneSelectionneeDocument
        {
            get
            {
                return GetValue(EstLigneSelectionneeDocumentProperty);
            }
            set
            {
                SetValue(EstLigneSelectionneeDocumentProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstEtiquetteColisEditee
        {
            get
            {
                return GetValue(EstEtiquetteColisEditeeProperty);
            }
            set
            {
                SetValue(EstEtiquetteColisEditeeProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstPreparationProduitsEditee
        {
            get
            {
                return GetValue(EstPreparationProduitsEditeeProperty);
            }
            set
            {
                SetValue(EstPreparationProduitsEditeeProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstBordereauExpeditionEditee
        {
            get
            {
                return GetValue(EstBordereauExpeditionEditeeProperty);
            }
            set
            {
                SetValue(EstBordereauExpeditionEditeeProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstPropositionColisageEditee
        {
            get
            {
                return GetValue(EstPropositionColisageEditeeProperty);
            }
            set
            {
                SetValue(EstPropositionColisageEditeeProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstEtiquettePaletteEditee
        {
            get
            {
                return GetValue(EstEtiquettePaletteEditeeProperty);
            }
            set
            {
                SetValue(EstEtiquettePaletteEditeeProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstPackingListEditee
        {
            get
            {
                return GetValue(EstPackingListEditeeProperty);
            }
            set
            {
                SetValue(EstPackingListEditeeProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstAvisExpeditionEditee
        {
            get
            {
                return GetValue(EstAvisExpeditionEditeeProperty);
            }
            set
            {
                SetValue(EstAvisExpeditionEditeeProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstDAADSAEditee
        {
            get
            {
                return GetValue(EstDAADSAEditeeProperty);
            }
            set
            {
                SetValue(EstDAADSAEditeeProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstExpedie
        {
            get
            {
                return GetValue(EstExpedieProperty);
            }
            set
            {
                SetValue(EstExpedieProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NrOrdreInterne
        {
            get
            {
                return GetValue(NrOrdreInterneProperty);
            }
            set
            {
                SetValue(NrOrdreInterneProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NrOrdre
        {
            get
            {
                return GetValue(NrOrdreProperty);
            }
            set
            {
                SetValue(NrOrdreProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string RemarquesLivraison
        {
            get
            {
                return GetValue(RemarquesLivraisonProperty);
            }
            set
            {
                SetValue(RemarquesLivraisonProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ConsignesPreparation
        {
            get
            {
                return GetValue(ConsignesPreparationProperty);
            }
            set
            {
                SetValue(ConsignesPreparationProperty, value);
            }
        }
        #endregion
        #region GENERATED
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<SelectionDocumentId, SelectionDocumentIdView> SelectionDocumentIdViewInstance = new EntityInstanceProperty<SelectionDocumentId, SelectionDocumentIdView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, System.Guid> DocumentIdProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, System.Guid>("DocumentId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, ExpeditionCst.ChargementDocumentAppelantEnum?> ChargementDocumentAppelantProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, ExpeditionCst.ChargementDocumentAppelantEnum?>("ChargementDocumentAppelant");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?> EstLigneSelectionneeDocumentProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?>("EstLigneSelectionneeDocument");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?> EstEtiquetteColisEditeeProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?>("EstEtiquetteColisEditee");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?> EstPreparationProduitsEditeeProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?>("EstPreparationProduitsEditee");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?> EstBordereauExpeditionEditeeProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?>("EstBordereauExpeditionEditee");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?> EstPropositionColisageEditeeProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?>("EstPropositionColisageEditee");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?> EstEtiquettePaletteEditeeProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?>("EstEtiquettePaletteEditee");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?> EstPackingListEditeeProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?>("EstPackingListEditee");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?> EstAvisExpeditionEditeeProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?>("EstAvisExpeditionEditee");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?> EstDAADSAEditeeProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?>("EstDAADSAEditee");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?> EstExpedieProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, bool?>("EstExpedie");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, int?> NrOrdreInterneProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, int?>("NrOrdreInterne");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, int?> NrOrdreProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, int?>("NrOrdre");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, string> RemarquesLivraisonProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, string>("RemarquesLivraison");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, string> ConsignesPreparationProperty = new EntityValueProperty<SelectionDocumentId, SelectionDocumentIdView, string>("ConsignesPreparation");
        #endregion
    }
}
