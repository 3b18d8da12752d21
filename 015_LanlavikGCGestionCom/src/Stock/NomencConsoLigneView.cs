/*
 * Edits one consumption line and keeps its list of supply lines (Fourniture) in step with the
 * product, quantity, client, nomenclature, capsule and capsule lot chosen on it. Static Changed
 * handlers, wired in the static constructor, route edits of these values into ConsommerFourniture.
 * The edits can be made directly or through the *Externe_Changed methods. ConsommerFourniture
 * rebuilds or rescales the supply lines from a nomenclature loaded through
 * ArticleInteropServiceProxy. It then adds conditioning, packaging and capsule lines through
 * ConsommerCondi, ConsommerEmbal and ConsommerCapsule. The _trtConsommationEnCours flag keeps the
 * recalculation from re-entering itself when it writes back NomencId or ClientId, and no
 * recalculation runs unless the line is in edit mode.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows;
    using Lanlavik.ComponentModel;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Rights;
    using Lanlavik.Runtime;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
    using System.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.Data;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Interop.Retour;
    using Lanlavik.GC.GestionCom.Interop.Envoi;
    using static Lanlavik.Windows.DialogBox;
    using System.Windows;
    using System.ServiceModel;
	using Lanlavik.GC.GestionCom.Lookup;
	using System.Diagnostics.CodeAnalysis;
	using Lanlavik.GC.GestionCom.Rules.Utilitaires;
	using Lanlavik.GC.ComptaMat.Parametre;

    /// <summary>
    /// The casts in this class are unchecked. ParentView must be a NomencConsoView, and Module must
    /// be both an INomencConsoView and an IObjectProvider. Otherwise the consumption rules and
    /// display properties fail as soon as they read these parents.
    /// </summary>
    public class NomencConsoLigneView : EntityViewBase<NomencConsoLigne>
    {
        /// <summary>
        /// Indicateur d'en cours de changement de nomenclature
        /// </summary>
        public bool EnCoursChgtNomenclature { get; set; }

        /// <summary>
        /// Re-entry guard. ConsommerFourniture raises it around its own writes to NomencId and
        /// ClientId, so the Changed handlers those writes trigger do not start a second, nested
        /// recalculation. Both NomencIdProperty_Changed and ConsommerFourniture test it.
        /// </summary>
        private bool _trtConsommationEnCours = false;

        /// <summary>
        /// Raised once per associated article before ConsommerFourniture adds that article's supply
        /// line. The subscriber answers through the event args: NomenclatureEffacee clears all
        /// supply lines and stops the loop, LigneAcceptee lets the line be added, and any other
        /// answer skips just that article.
        /// </summary>
        public event AjouterFournitureEventHandler OnAjouterFourniture;

        /// <summary>
        /// Fonction qui permet de vérifier fortement les données de l'objet
        /// </summary>
        /// <param name="gestionErreur">Information résultat</param>
        public void Verifier_CoherenceGenerale(NomencConsoLigneView LigneView, out BusinessResult gestionErreur)
        {
            //Appel aux verifications des fournitures
            gestionErreur = new BusinessResult();
            // Each supply line fills its own result, and only results with violations are merged.
            // With an empty Fourniture, or when every line is clean, gestionErreur stays a fresh,
            // empty BusinessResult.
            BusinessResult gestionErreurLigne;
            foreach (NomencConsoFournitureView fournView in Fourniture)
            {
                fournView.Verifier_CoherenceGenerale(out gestionErreurLigne);
                if (gestionErreurLigne.HasViolations())
                {
                    gestionErreur.Merge(gestionErreurLigne);
                }
            }
        }

        /// <summary>
        /// Maps the parent document's SaisieMetierId to the nomenclature exit mode. Its data value
        /// is passed to every ChargerNomenclature and ChargerNomenclatureDefautProduit call below.
        /// Both retiraison and atelier exits map to SortieReceptionCde. Any entry type not listed
        /// falls back to Conditionnement, the same value as ConditionnementVracInterne.
        /// </summary>
        private Produits.ProduitCst.NomencSortie ModeNomencSortie
        {
            get
            {
                switch ((ParentView as NomencConsoView).SaisieMetierId)
                {
                    case NomencConsoEnum.SaisieMetier.CommeSortieRetiraison:
					case NomencConsoEnum.SaisieMetier.CommeSortieAtelier:
                        return Produits.ProduitCst.NomencSortie.SortieReceptionCde;
                    case NomencConsoEnum.SaisieMetier.EnsachageVracEnZoneDeVrac:
                        return Produits.ProduitCst.NomencSortie.Ensachage;
                    case NomencConsoEnum.SaisieMetier.EnsachageVracEnZoneDeConditionnement:
                        return Produits.ProduitCst.NomencSortie.SortieDepotExpedition;
                    case NomencConsoEnum.SaisieMetier.ConditionnementVracInterne:
                        return Produits.ProduitCst.NomencSortie.Conditionnement;
                    case NomencConsoEnum.SaisieMetier.Destruction_sil:
                        return Produits.ProduitCst.NomencSortie.Destruction;
                    case NomencConsoEnum.SaisieMetier.FiltrationPureEnZoneTraitement:
                        return Produits.ProduitCst.NomencSortie.Traitement;
                    default:
                        return Produits.ProduitCst.NomencSortie.Conditionnement;
                }
            }
        }

        /// <summary>
        /// Central recalculation of the supply lines, called with the reason for the change. It
        /// does nothing unless the line is being edited and no recalculation is already running.
        /// The switch chooses between two outcomes: actualiserFourniture reloads the nomenclature
        /// and rebuilds lines, while situationASeparer keeps the existing lines and only rescales
        /// or zeroes them. An empty ProduitId overrides both and empties the list. The
        /// conditioning, packaging and capsule lines come last, according to the parent's AutoConso
        /// flags.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "KO 135570")]
        private void ConsommerFourniture(ConsommerFournitureBase motifConsommation)
        {
            if (IsEditing && !_trtConsommationEnCours)
            {
                // On indique qu'il va y avoir un chgt de nomencl
                EnCoursChgtNomenclature = true;

                bool actualiserFourniture = false;
                bool situationASeparer = false;

                // Both flags start false, so a reason with no matching case leaves the lines
                // untouched unless ProduitId is empty.
                switch (motifConsommation)
                {
                    // A new nomenclature was chosen, so its lines are reloaded whatever the
                    // current lines are.
                    case ConsommerFournitureBase.NomencIdModifie:
                        // Toujours reconsommer
                        actualiserFourniture = true;
                        break;

                    // Example: NomencId empty, two lines already entered, and Qt changes from 5 to
                    // 8. There is no reload; the two lines go to the rescaling pass below instead.
                    case ConsommerFournitureBase.QtModifiee:
                        // Toujours reconsommer or nomencIdPrecedent == null ( ie respecter la consommation "personnalisee".
                        if (!GuidHelper.IsNullOrEmpty(NomencId))
                        {
                            actualiserFourniture = true;
                        }
                        else if (Fourniture.Count == 0)
                        {
                            actualiserFourniture = true;
                        }
                        else
                        {
                            situationASeparer = true;
                        }
                        break;

                    // A new product or client invalidates the current nomenclature. If lines
                    // exist, the user must confirm. On refusal the lines are kept and go to the
                    // rescaling pass. Since the reason is not QtModifiee there, every line with a
                    // product is set to zero.
                    case ConsommerFournitureBase.ProduitIdModifie:
                    case ConsommerFournitureBase.ClientIdModifie:
                        // Si il y a déjà des lignes, on demande si l'utilisateur est ok pour en réaliser de nouvelle
                        bool confirmation = true;
                        if (Fourniture.Count > 0)
                        {
                            // MsgSuppressionNomenclature comes from the module. Any answer other
                            // than Yes counts as a refusal.
                            if (DialogBoxService.ShowMessage((Module as INomencConsoView).MsgSuppressionNomenclature, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                confirmation = true;
                                // On efface les lignes existantes
                                if (Fourniture.Count > 0)
                                {
                                    Fourniture.Clear();
                                }
                            }
                            else
                            {
                                confirmation = false;
                                actualiserFourniture = false;
                                situationASeparer = true;
                            }
                        }

                        if (confirmation)
                        {
                            // Alors le changement/la sélection du produit déclenche un chgt de nomencl 
                            // et il faut donc effacer le NomencID en cours
                            // Ne pas rentrer ds le setter BeginEdit
                            actualiserFourniture = true;
                            // The flag is raised before NomencId is cleared, so
                            // NomencIdProperty_Changed does not start a NomencIdModifie
                            // recalculation in the middle of this one. The finally lowers it even
                            // if the setter throws.
                            _trtConsommationEnCours = true;
                            try
                            {
                                // Efface la nomenclatre en cours
                                if (!GuidHelper.IsNullOrEmpty(NomencId))
                                {
                                    // With NomencId cleared, the reload below can pick the
                                    // product's default nomenclature instead of the old one,
                                    // depending on the parent's ChgtMultiNomenclatures.
                                    NomencId = null;

                                    // On efface les lignes courantes
                                    if (Fourniture.Count > 0)
                                    {
                                       Fourniture.Clear();
                                    }
                                }
                            }
                            finally
                            {
                                _trtConsommationEnCours = false;
                            }
                        }
                        break;
                }

                // Efface les nomenclatures inutilisées 
                if (GuidHelper.IsNullOrEmpty(ProduitId))
                {
                    // Without a product no consumption is possible. Both outcomes are cancelled
                    // and any remaining lines are removed, whatever the reason for the call.
                    actualiserFourniture = false;
                    situationASeparer = false;
                    if (GuidHelper.IsNullOrEmpty(ProduitId) && Fourniture.Count > 0)
                    {
                        Fourniture.Clear();
                    }
                }
                //Cas d'une modification de quantité [132803]
                else if (situationASeparer)
                {
                    // Séparer les nomenclatures
                    // Termine l'ajout de la ligne en cours (apres initialisation  d'un produit de
                    // fourniture on peut ne pas avoir de qt,...)
                    if (Fourniture.CurrentItem != null && Fourniture.CurrentItem.IsEditing)
                    {
                        // The pending line's entries are discarded before the loop below edits the
                        // other lines, so it is not committed half filled.
                        Fourniture.CurrentItem.CancelEdit();
                    }


                    // Pour toutes les lignes de fourniture 
                    foreach (var fournView in Fourniture)
                    {
                        // Pour toutes les lignes de fourniture 
                        if (fournView.Produit != null)
                        {
                            try
                            {
                                // RemiseAZero marks the line while its quantity is rewritten. The
                                // finally resets it to Aucun even if an Emballage lookup throws.
                                // Lines without a product are left untouched.
                                fournView.TraitementLigneEnCours = TraitementLigneCode.RemiseAZero;
                                if (!fournView.IsEditing)
                                {
                                    fournView.BeginEdit();
                                }

                                // KO [126843] Modifier la quantité sur capsules ne fonctionnait pas lorsque l'option "Consommer capsules" était actif.
                                if ((ParentView as NomencConsoView).AutoConsoCapsule.Value && GuidHelper.IsEqual(fournView.ProduitId, CapsuleId) &&
                                    motifConsommation == ConsommerFournitureBase.QtModifiee)
                                {
                                    // The capsule follows the line quantity only on a quantity
                                    // change. For a product stocked in Colis, Qt is multiplied by
                                    // the emballage's QtColis: Qt 12 with QtColis 6 gives 72
                                    // capsules. A null Qt stays null, and a missing EmballageId or
                                    // emballage gives 0. Any other stock unit copies Qt as is.
                                    if (Produit.UniteStockId == StockCst.UniteStockCode.Colis)
                                    {
                                        if (!GuidHelper.IsNullOrEmpty(Produit.EmballageId))
                                        {
                                            BusinessResult gestionErreurLigne;
                                            // A failed emballage lookup goes to
                                            // ThrowBusinessResult before its result is used.
                                            Emballage emb = ((IObjectProvider)base.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).EmballageUIService.DonnerElement(Produit.EmballageId.Value, out gestionErreurLigne);
                                            ThrowBusinessResult(gestionErreurLigne);
                                            if (emb != null)
                                            {
                                                fournView.Qt = Qt != null ? Qt * emb.QtColis : null;
                                            }
                                            else
                                            {
                                                fournView.Qt = 0;
                                            }
                                        }
                                        else
                                        {
                                            fournView.Qt = 0;
                                        }
                                    }
                                    else
                                    {
                                        fournView.Qt = Qt;
                                    }
                                }
                                else if ((ParentView as NomencConsoView).AutoConsoConditionnement.Value && GuidHelper.IsEqual(fournView.ProduitId, CondiId) && 
                                         motifConsommation == ConsommerFournitureBase.QtModifiee)
                                {
                                    // The conditioning line, matched on CondiId, is scaled by the
                                    // same rule as the capsule line. Colis multiplies Qt by
                                    // QtColis, a missing emballage gives 0, and other stock units
                                    // copy Qt.
                                    if (Produit.UniteStockId == StockCst.UniteStockCode.Colis)
                                    {
                                        if (!GuidHelper.IsNullOrEmpty(Produit.EmballageId))
                                        {
                                            BusinessResult gestionErreurLigne;
                                            Emballage emb = ((IObjectProvider)base.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).EmballageUIService.DonnerElement(Produit.EmballageId.Value, out gestionErreurLigne);
                                            ThrowBusinessResult(gestionErreurLigne);
                                            if (emb != null)
                                            {
                                                fournView.Qt = Qt != null ? Qt * emb.QtColis : null;
                                            }
                                            else
                                            {
                                                fournView.Qt = 0;
                                            }
                                        }
                                        else
                                        {
                                            fournView.Qt = 0;
                                        }
                                    }
                                    else
                                    {
                                        fournView.Qt = Qt;
                                    }
                                }
                                else if ((ParentView as NomencConsoView).AutoConsoEmballage.Value && Produit != null && !GuidHelper.IsNullOrEmpty(Produit.EmballageId) && 
                                         GuidHelper.IsEqual(fournView.ProduitId, Produit.EmballageId.Value) && motifConsommation == ConsommerFournitureBase.QtModifiee)
                                {
                                    // The packaging line, matched on the product's EmballageId,
                                    // takes Qt without the QtColis factor.
                                    fournView.Qt = Qt;
                                }
                                else
                                {
                                    // Every other line with a product is kept in the list with a
                                    // zero quantity rather than removed. When the reason is not
                                    // QtModifiee, this applies to every line with a product.
                                    fournView.Qt = 0;
                                }

                                // EndEdit sits inside the try so the finally still resets the
                                // state marker if the commit throws.
                                fournView.EndEdit();
                            }
                            finally
                            {
                                fournView.TraitementLigneEnCours = TraitementLigneCode.Aucun;
                            }
                        }
                    }
                }

                // Si Le produit à consommer produit une consommation (NomencID != null) ou 
                // que la quantité est différente de zéro alors on doit consommer une quantité
                if (actualiserFourniture)
                {
                    ArtAssEn artAssUtil = null; // Nomenclature utilisée pour l'ajout des articles associés
                    ArtAssEn artAsAutresNoms = null; // Nomenclature en cours utilisée pour le traitement des lignes de fourniture existantes
                    
                    // A null Qt passes this test, because a lifted comparison of null with 0 is
                    // true; the quantity products below then come out null. Only commercialisable
                    // and non-commercialisable products have their own nomenclature consumed.
                    if (Qt != 0 && Produit != null)
                    {
                        // Si c'est un type produit (com ou nom impose une consommation du produit lui même
                        if (Produit.TypeProduitId == ProduitCst.TypeProduit.COMMERCIALISABLE ||
                            Produit.TypeProduitId == ProduitCst.TypeProduit.NON_COMMERCIALISABLE)
                        {
                            BusinessResult gestionErreur;

                            if (!GuidHelper.IsNullOrEmpty(NomencId))
                            {
                                // When the nomenclature itself changed, the old one is not
                                // reloaded here. Otherwise the current nomenclature is loaded so
                                // its own lines can be removed, then re-added from the reload
                                // further down.
                                if (motifConsommation != ConsommerFournitureBase.NomencIdModifie)
                                {
                                    // Charger la nomenclature
                                    artAsAutresNoms = ArticleInteropServiceProxy.Instance.ChargerNomenclature(NomencId.Value, EnumHelper.GetDataValue<Produits.ProduitCst.NomencSortie>(ModeNomencSortie), out gestionErreur);
                                    // Without existing lines, or if the current nomenclature
                                    // cannot be loaded, nothing is removed.
                                    if (Fourniture.Count > 0 && artAsAutresNoms != null)
                                    {
                                        // on efface les lignes de fournitures qui appartiennent a la nomenclature, elles sont rajoutées ensuite
                                        int iElt = 0;
                                        // The index advances only when a line is kept, because
                                        // after a Remove the next line moves into the same index.
                                        // Lines from the nomenclature are removed. Lines of
                                        // automatically consumed types are also removed. Pending
                                        // additions are cancelled and skipped. All other lines are
                                        // kept with a zero quantity.
                                        while (iElt < Fourniture.Count)
                                        {
                                            if (artAsAutresNoms.ArticleAssocieCollection.Items.Find(n =>
                                                {
                                                    return GuidHelper.IsEqual(n.ProduitId, Fourniture[iElt].ProduitId);
                                                }) != null)
                                            {
                                                // Chargement marks the line during its removal.
                                                // After the Remove, Fourniture[iElt] is the
                                                // following line, or none if the removed line was
                                                // last. The finally therefore resets whatever state
                                                // the line that moved into this index holds.
                                                Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Chargement;
                                                try
                                                {
                                                    if (Fourniture[iElt].IsAdding)
                                                    {
                                                        // A line still being added has its edit cancelled
                                                        // before it is removed.
                                                        Fourniture[iElt].CancelEdit();
                                                    }
                                                    Fourniture.Remove(Fourniture[iElt]);
                                                }
                                                finally
                                                {
                                                    if (iElt < Fourniture.Count)
                                                    {
                                                        if (Fourniture[iElt].TraitementLigneEnCours != TraitementLigneCode.Aucun)
                                                        {
                                                            Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Aucun;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Si la ligne ne correspond pas a des éléments de Pdt ou de compat on ne la supprimer pas
                                                if (Fourniture[iElt].Produit != null &&
                                                    ((ParentView as NomencConsoView).AutoConsoConditionnement.Value && Fourniture[iElt].Produit.TypeProduitId == ProduitCst.TypeProduit.CONDITIONNEMENT ||
                                                        (ParentView as NomencConsoView).AutoConsoEmballage.Value && Fourniture[iElt].Produit.TypeProduitId == ProduitCst.TypeProduit.EMBALLAGE ||
                                                        (ParentView as NomencConsoView).AutoConsoCapsule.Value && Fourniture[iElt].Produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE ||
                                                        ((ParentView as NomencConsoView).SaisieMetierId == NomencConsoEnum.SaisieMetier.EnsachageVracEnZoneDeVrac && !(ParentView as NomencConsoView).AutoConsoEmballage.Value && Fourniture[iElt].Produit.TypeProduitId == ProduitCst.TypeProduit.EMBALLAGE)
                                                    ))
                                                {
                                                    // The conditioning, packaging and capsule lines
                                                    // removed here are added again at the end by
                                                    // ConsommerCondi, ConsommerEmbal or ConsommerCapsule
                                                    // when their flag is on. In bulk bagging in the vrac
                                                    // zone, packaging lines are removed even with
                                                    // AutoConsoEmballage off.
                                                    Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Chargement;
                                                    try
                                                    {
                                                        if (Fourniture[iElt].IsAdding)
                                                        {
                                                            Fourniture[iElt].CancelEdit();
                                                        }
                                                        Fourniture.Remove(Fourniture[iElt]);
                                                    }
                                                    finally
                                                    {
                                                        if (iElt < Fourniture.Count)
                                                        {
                                                            if (Fourniture[iElt].TraitementLigneEnCours != TraitementLigneCode.Aucun)
                                                            {
                                                                Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Aucun;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (Fourniture[iElt].IsAdding && !Fourniture[iElt].IsModifying)
                                                {
                                                    // A line still being added and not modified only has
                                                    // its addition cancelled; the index then moves on.
                                                    Fourniture[iElt].CancelEdit();
                                                    iElt++;
                                                }
                                                else
                                                {
                                                    // On vide les lignes de fournitures qui sont affichées mais non présentes ds la nomenclature
                                                    // Le 10/09/2003 prod V45.17 - KO suite régression intro. nomenc "non commer" en 45.17
                                                    Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Chargement;
                                                    try
                                                    {
                                                        if (!Fourniture[iElt].IsEditing)
                                                        {
                                                            Fourniture[iElt].BeginEdit();
                                                        }
                                                        // Lines kept outside the nomenclature are zeroed,
                                                        // not removed, inside a BeginEdit and EndEdit pair
                                                        // marked Chargement.
                                                        Fourniture[iElt].Qt = 0;
                                                        Fourniture[iElt].EndEdit();
                                                    }
                                                    finally
                                                    {
                                                        Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Aucun;
                                                    }
                                                    iElt++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }                       
                            else
                            {
                                // Si il n'y a pas de nomenclature on efface les differentes fournitures en cours 
                                if (Fourniture.Count > 0)
                                {
                                    // With no current nomenclature, every existing line is dropped
                                    // before the new nomenclature is loaded.
                                    Fourniture.Clear();
                                }
                            }

                            Client client = null;
                            // On a nomenclature change, the chosen nomenclature is loaded directly
                            // and the client is not looked up.
                            if (motifConsommation == ConsommerFournitureBase.NomencIdModifie)
                            {
                                if (!GuidHelper.IsNullOrEmpty(NomencId))
                                {
                                    // An empty NomencId on a nomenclature change leaves artAssUtil
                                    // null. NomencId then stays empty and no nomenclature line is
                                    // added.
                                    artAssUtil = ArticleInteropServiceProxy.Instance.ChargerNomenclature(NomencId.Value, EnumHelper.GetDataValue<Produits.ProduitCst.NomencSortie>(ModeNomencSortie), out gestionErreur);
                                }
                            }
                            else
                            {
                                string clientCode = string.Empty;
                                if (!GuidHelper.IsNullOrEmpty(ClientId))
                                {               
                                    // The client code is passed to the default-nomenclature
                                    // lookup; an empty ClientId or a client that is not found
                                    // gives an empty code.
                                    client = ((IObjectProvider)base.Module).InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).ClientUIService.DonnerElement(ClientId.Value, out gestionErreur);
                                    ThrowBusinessResult(gestionErreur);
                                    if (client != null)
                                    {
                                        clientCode = client.Code;
                                    }
                                }

                                if (!GuidHelper.IsNullOrEmpty(NomencId))
                                {
                                    artAssUtil = ArticleInteropServiceProxy.Instance.ChargerNomenclature(NomencId.Value, EnumHelper.GetDataValue<Produits.ProduitCst.NomencSortie>(ModeNomencSortie), out gestionErreur);
                                }
                                else if ((ParentView as NomencConsoView).ChgtMultiNomenclatures == NomencConsoEnum.TypeChgtMultiNomenclatures.ViaMultiNomencEtPropsNomenc)
                                {
                                    // When NomencId is empty, both multi-nomenclature modes load
                                    // the product's default nomenclature for the client code. Any
                                    // other ChgtMultiNomenclatures value leaves artAssUtil null,
                                    // so no nomenclature line is added.
                                    artAssUtil = ArticleInteropServiceProxy.Instance.ChargerNomenclatureDefautProduit(this.ProduitId, clientCode, EnumHelper.GetDataValue<Produits.ProduitCst.NomencSortie>(ModeNomencSortie), out gestionErreur);
                                }
                                else if ((ParentView as NomencConsoView).ChgtMultiNomenclatures == NomencConsoEnum.TypeChgtMultiNomenclatures.ViaNomenclatureStandard)
                                {
                                    artAssUtil = ArticleInteropServiceProxy.Instance.ChargerNomenclatureDefautProduit(this.ProduitId, clientCode, EnumHelper.GetDataValue<Produits.ProduitCst.NomencSortie>(ModeNomencSortie), out gestionErreur);
                                }                            
                            }

                            // NomencId and ClientId are written back from the loaded nomenclature
                            // under the re-entry flag, so their Changed handlers do not restart
                            // the recalculation. A nomenclature with no articles counts as none
                            // and clears NomencId. Each write happens only when the value differs,
                            // and an empty client on the nomenclature becomes null.
                            _trtConsommationEnCours = true;
                            try
                            {
                                if (artAssUtil != null && artAssUtil.ArticleAssocieCollection.Items.Count > 0)
                                {
                                    if (!GuidHelper.IsEqual(NomencId, artAssUtil.ArtAssEnId))
                                    {
                                        NomencId = artAssUtil.ArtAssEnId;
                                    }
                                    if (!GuidHelper.IsEqual(ClientId, artAssUtil.ClientId))
                                    {
                                        if (!GuidHelper.IsNullOrEmpty(artAssUtil.ClientId))
                                        {
                                            ClientId = artAssUtil.ClientId;
                                        }
                                        else
                                        {
                                            ClientId = null;
                                        }
                                    }
                                }
                                else if (!GuidHelper.IsNullOrEmpty(NomencId))
                                {                                    
                                    NomencId = null;
                                }
                            }
                            finally
                            {
                                 _trtConsommationEnCours = false;
                            }

                            // [KO 145016] -> Relance du chargement des données
                            if (artAssUtil != null)
                            {
                                // Each associated article becomes one supply line unless the
                                // subscriber vetoes it or its product has no stock unit. Its
                                // quantity is the article quantity times the line quantity: 0.5
                                // per unit with Qt 10 gives 5.
                                foreach (ArticleAssocie articleAssocie in artAssUtil.ArticleAssocieCollection.Items)
                                {
                                    AjouterFournitureEventArgs.AjouterAction actionAFaire = AjouterFournitureEventArgs.AjouterAction.LigneAcceptee;
                                    // Notification pour bloquer l'ajout de multi strate propriété
                                    if (this.OnAjouterFourniture != null)
                                    {
                                        // A fresh event args object per article carries that
                                        // article's ProduitId to the subscriber and brings back
                                        // its decision.
                                        AjouterFournitureEventArgs evenement = new AjouterFournitureEventArgs(articleAssocie.ProduitId);
                                        this.OnAjouterFourniture(this, evenement);
                                        if (evenement.ActionAFaire == AjouterFournitureEventArgs.AjouterAction.NomenclatureEffacee)
                                        {
                                            // NomenclatureEffacee drops every line added so far
                                            // and skips all remaining articles.
                                            Fourniture.Clear();
                                            break;
                                        }
                                        else
                                        {
                                            actionAFaire = evenement.ActionAFaire;
                                        }
                                    }

                                    if (actionAFaire == AjouterFournitureEventArgs.AjouterAction.LigneAcceptee)
                                    {
                                        BusinessResult gestionErreurLigne;
                                        // Articles whose product is not found, or has no stock
                                        // unit, are skipped without a message.
                                        Produit prod = ((IObjectProvider)base.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(articleAssocie.ProduitId, out gestionErreurLigne);
                                        ThrowBusinessResult(gestionErreurLigne);
                                        if (prod != null && !string.IsNullOrEmpty(prod.UniteStockId))
                                        {
                                            // On efface les capsules s'il y en a
                                            if ((ParentView as NomencConsoView).AutoConsoCapsule.Value && prod.TypeProduitId == ProduitCst.TypeProduit.CAPSULE)
                                            {
                                                // With automatic capsules on, adding a capsule from
                                                // the nomenclature first removes every existing
                                                // capsule line, so each capsule article replaces the
                                                // previous one. The index advances only past lines
                                                // that are kept.
                                                int iElt = 0;
                                                while (iElt < Fourniture.Count)
                                                {
                                                    if (Fourniture[iElt].Produit != null && Fourniture[iElt].Produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE)
                                                    {
                                                        Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Chargement;
                                                        try
                                                        {
                                                            if (Fourniture[iElt].IsAdding)
                                                            {
                                                                Fourniture[iElt].CancelEdit();
                                                            }
                                                            Fourniture.Remove(Fourniture[iElt]);
                                                        }
                                                        finally
                                                        {
                                                            if (iElt < Fourniture.Count && Fourniture[iElt].TraitementLigneEnCours != TraitementLigneCode.Aucun)
                                                            {
                                                                Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Aucun;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        iElt++;
                                                    }
                                                }
                                            }

                                            // Fourniture.Add creates the new line, and it stays
                                            // marked Chargement for the whole setup.
                                            NomencConsoFournitureView newItemFourniture = Fourniture.Add();
                                            newItemFourniture.TraitementLigneEnCours = TraitementLigneCode.Chargement;
                                            try
                                            {
                                                if (!newItemFourniture.IsEditing)
                                                {
                                                    newItemFourniture.BeginEdit();
                                                }

                                                newItemFourniture.ProduitId = articleAssocie.ProduitId;
                                                // The article quantity is per unit of the consumed
                                                // product, so it is multiplied by the line's Qt.
                                                newItemFourniture.Qt = articleAssocie.Quantite * Qt;
                                                newItemFourniture.EndEdit();
                                                
                                                // If this changes CapsuleId,
                                                // CapsuleIdProperty_Changed runs while the new line
                                                // is still marked Chargement, so that handler skips
                                                // ConsommerCapsule. The capsule is then handled by
                                                // the ConsommerCapsule call at the end of this
                                                // method.
                                                if ((ParentView as NomencConsoView).AutoConsoCapsule.Value && string.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.Ordinal))
                                                {
                                                    CapsuleId = newItemFourniture.ProduitId;
                                                }
                                            }
                                            finally
                                            {
                                                newItemFourniture.TraitementLigneEnCours = TraitementLigneCode.Aucun;
                                            }
                                        }
                                    }
                                }
                            }                            
                        }
                    }                  

                    // Si la qté est différente de zéro on consomme la bouteille, le condi et l'emballage si nécessaire
                    if (Qt != 0 && Produit != null)
                    {
                        // These helpers run only after the nomenclature lines are in place, and
                        // each only when the parent enables it. ConsommerCondi and ConsommerEmbal
                        // skip when a line of their type already exists. ConsommerCapsule updates
                        // or removes an existing capsule line.
                        if ((ParentView as NomencConsoView).AutoConsoConditionnement.Value)
                        {
                            // On consomme le conditionnement
                            ConsommerCondi();
                        }

                        if ((ParentView as NomencConsoView).AutoConsoEmballage.Value)
                        {
                            // Si il y a un emballagea asssocié on le consomme                  
                            ConsommerEmbal();
                        }

                        if ((ParentView as NomencConsoView).AutoConsoCapsule.Value)
                        {
                            //Consommer la capsule	               
                            ConsommerCapsule();
                        }
                    }
                    else
                    {
                        // Dans tous les cas on efface la fourniture puisque la qté est à zéro
                        if (Fourniture.Count > 0)
                        {
                           // A missing product (ProduitId set but not found) also ends here and
                           // leaves no supply lines.
                           Fourniture.Clear();
                        }
                    }
                }

                // On indique que le changement de nomenclature est terminé
                EnCoursChgtNomenclature = false;
            }
        }

        /// <summary>
        /// Aligns the first capsule line with CapsuleId. The capsule is rejected when the line has
        /// no conditioning, when its non-zero volume differs from the conditioning's volume, or
        /// when it has a volume and is flagged unusable. A rejected capsule also clears CapsuleId.
        /// A capsule line is added only when none exists and a capsule and product are known.
        /// </summary>
        private void ConsommerCapsule()
        {
            if (Fourniture.IsEditing)
            {
                // A pending edit on the list is committed before its lines are scanned.
                Fourniture.EndEdit();
            }
            //Chargement de la capsule	
            Capsule capsule = null;
            // An empty CapsuleId leaves capsule null, so any capsule line found below is removed.
            if (CapsuleId != null)
            {
                BusinessResult gestionErreurLigne;
                capsule = ((IObjectProvider)base.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).CapsuleUIService.DonnerElement(CapsuleId.Value, out gestionErreurLigne);
                ThrowBusinessResult(gestionErreurLigne);
                
                // On ne prend pas cette capsule si soit
                // - le conditionnement est inconnu,
                // - elle n'a pas le même volume que le contenant,
                // - qu'elle est indiquée comme inutilisable
                if (capsule != null && (Conditionnement == null ||
                    (capsule.Volume.HasValue && capsule.Volume.Value != 0 && Conditionnement.Volume != capsule.Volume.Value) ||
                    (capsule.Volume.HasValue && capsule.Inutilisable)))
                {
                    CapsuleId = null;
                    capsule = null;
                }
            }

            bool capsuleTrouvee = false;
            // Only the first capsule line is handled. The loop breaks after it, whether the line
            // was changed, left as is or removed.
            for (int iElt = 0; iElt < Fourniture.Count; iElt++)
            {
                // KO 118193 -> fix
                if (Fourniture[iElt].Produit != null && Fourniture[iElt].Produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE)
                {
                    // Si inexistant
                    // - Mettre à null,
                    // - Effacer la ligne de capsule,
                    // Sinon modifier la capsule si nécessaire
                    if (capsule != null)
                    {
                        // Only a different capsule makes the line change product, under the
                        // Chargement marker.
                        if (!Fourniture[iElt].ProduitId.Equals(capsule.Id))
                        {
                            if (!Fourniture[iElt].IsEditing)
                            {
                                Fourniture[iElt].BeginEdit();
                            }
                            Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Chargement;
                            try
                            {
                                Fourniture[iElt].ProduitId = capsule.Id;
                                // EndEdit runs only when the line product changes. The line keeps
                                // its quantity and lot.
                                Fourniture[iElt].EndEdit();
                            }
                            finally
                            {
                                Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Aucun;
                            }
                        }

                    }
                    else
                    {
                        // KO 118193 / 118190 -> fix
                        Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Chargement;
                        // Without a valid capsule, the capsule line is removed. As in the other
                        // removals, the finally acts on the line that moved into this index.
                        try
                        {
                            if (Fourniture[iElt].IsAdding)
                            {
                                Fourniture[iElt].CancelEdit();
                            }
                            Fourniture.Remove(Fourniture[iElt]);
                        }
                        finally
                        {
                            if (iElt < Fourniture.Count)
                            {
                                if (Fourniture[iElt].TraitementLigneEnCours != TraitementLigneCode.Aucun)
                                {
                                    Fourniture[iElt].TraitementLigneEnCours = TraitementLigneCode.Aucun;
                                }
                            }
                        }
                    }

                    capsuleTrouvee = true;
                    break;
                }
            }

            // Sinon si ligne inexistante et capsule
            // - Ajouter la ligne concernée.
            if (!capsuleTrouvee && capsule != null && Produit != null)
            {
                // The new line takes the parent's default depot, the CapsuleLotId lot and the
                // Quantite stock unit. Its quantity follows the scaling rule of
                // ConsommerFourniture, except that a Colis product with no emballage found leaves
                // Qt unset instead of 0.
                NomencConsoFournitureView newItemFourniture = Fourniture.Add();
                newItemFourniture.TraitementLigneEnCours = TraitementLigneCode.Chargement;
                try
                {
                        if (!newItemFourniture.IsEditing)
                        {
                            newItemFourniture.BeginEdit();
                        }

                        newItemFourniture.DepotId = (ParentView as NomencConsoView).DepotParDefautId;
                        newItemFourniture.ProduitId = capsule.Id;
                        if (Produit.UniteStockId == StockCst.UniteStockCode.Colis)
                        {
                            if (!GuidHelper.IsNullOrEmpty(Produit.EmballageId))
                            {
                                BusinessResult gestionErreurLigne;
                                Emballage emb = ((IObjectProvider)base.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).EmballageUIService.DonnerElement(Produit.EmballageId.Value, out gestionErreurLigne);
                                ThrowBusinessResult(gestionErreurLigne);
                                if (emb != null)
                                {
                                    newItemFourniture.Qt = Qt != null ? Qt * emb.QtColis : null;
                                }
                            }
                        }
                        else
                        {
                            newItemFourniture.Qt = Qt;
                        }
                        // The capsule line is counted in units, whatever the stock unit of the
                        // consumed product.
                        newItemFourniture.UniteStockId = StockCst.UniteStockCode.Quantite;
                        //[133041] : cet init semble dupliquer avec KO 118722
                        newItemFourniture.LotId = CapsuleLotId;

                        newItemFourniture.EndEdit();
                }
                finally
                {
                    newItemFourniture.TraitementLigneEnCours = TraitementLigneCode.Aucun;
                }
            }

        }

        /// <summary>
        /// Adds a conditioning line for CondiId unless the list already holds a line whose product
        /// is of type CONDITIONNEMENT. Nothing is added if the conditioning is not found or has no
        /// stock unit. Produit is read without a null check, so callers test it first, as
        /// ConsommerFourniture does.
        /// </summary>
        private void ConsommerCondi()
        {
            // Vérifie d'abord si nécessaire
            bool condiExistant = false;
            foreach (NomencConsoFournitureView fournView in Fourniture)
            {
                if (fournView.Produit != null && fournView.Produit.TypeProduitId == ProduitCst.TypeProduit.CONDITIONNEMENT)
                {
                    condiExistant = true;
                    break;
                }
            }

            if (!condiExistant)
            {
                BusinessResult gestionErreurLigne;
                // CondiId is a non-nullable Guid and is passed as is, even when empty.
                Conditionnement condi = ((IObjectProvider)base.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement(CondiId, out gestionErreurLigne);
                ThrowBusinessResult(gestionErreurLigne);
                if (condi != null && !string.IsNullOrEmpty(condi.UniteStockId))
                {
                    NomencConsoFournitureView newItemFourniture = Fourniture.Add();
                    newItemFourniture.TraitementLigneEnCours = TraitementLigneCode.Chargement;
                    try
                    {
                        if (!newItemFourniture.IsEditing)
                        {
                            newItemFourniture.BeginEdit();
                        }
                        newItemFourniture.ProduitId = condi.Id;
                        if (Produit.UniteStockId == StockCst.UniteStockCode.Colis)
                        {
                            if (!GuidHelper.IsNullOrEmpty(Produit.EmballageId))
                            {
                                gestionErreurLigne = null;
                                Emballage emb = ((IObjectProvider)base.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).EmballageUIService.DonnerElement(Produit.EmballageId.Value, out gestionErreurLigne);
                                ThrowBusinessResult(gestionErreurLigne);
                                if (emb != null)
                                {
                                    newItemFourniture.Qt = Qt != null ? Qt * emb.QtColis : null;
                                }
                            }
                        }
                        else
                        {
                            newItemFourniture.Qt =  Convert.ToDouble(Qt);
                        }
                        newItemFourniture.DepotId = (ParentView as NomencConsoView).DepotParDefautId;
                        // The line uses the conditioning's own stock unit, not the product's.
                        newItemFourniture.UniteStockId = condi.UniteStockId;
                        newItemFourniture.EndEdit();
                    }
                    finally
                    {
                        newItemFourniture.TraitementLigneEnCours = TraitementLigneCode.Aucun;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one packaging line for the product's EmballageId. Nothing is added when a line of
        /// type EMBALLAGE already exists, when the product is missing or has no emballage, or when
        /// the emballage has no stock unit. Its quantity is the line's Qt with no QtColis factor,
        /// and a null Qt becomes 0.
        /// </summary>
        private void ConsommerEmbal()
        {
            bool emballExistant = false;
            foreach (NomencConsoFournitureView fournView in Fourniture)
            {
                if (fournView.Produit != null && fournView.Produit.TypeProduitId == ProduitCst.TypeProduit.EMBALLAGE)
                {
                    emballExistant = true;
                    break;
                }
            }

            if (!emballExistant && Produit != null && !GuidHelper.IsNullOrEmpty(Produit.EmballageId))
            {
                BusinessResult gestionErreurLigne;
                // The emballage is looked up again here rather than shared with the rescaling
                // code; a failed lookup goes to ThrowBusinessResult.
                Emballage embal = ((IObjectProvider)base.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).EmballageUIService.DonnerElement(Produit.EmballageId.Value, out gestionErreurLigne);
                ThrowBusinessResult(gestionErreurLigne);
                if (embal != null && !string.IsNullOrEmpty(embal.UniteStockId))
                {
                    NomencConsoFournitureView newItemFourniture = Fourniture.Add();
                    newItemFourniture.TraitementLigneEnCours = TraitementLigneCode.Chargement;
                    try
                    {
                        if (!newItemFourniture.IsEditing)
                        {
                            newItemFourniture.BeginEdit();
                        }
                        newItemFourniture.ProduitId = embal.Id;
                        newItemFourniture.Qt = Convert.ToDouble(Qt);
                        newItemFourniture.DepotId = (ParentView as NomencConsoView).DepotParDefautId;
                        newItemFourniture.UniteStockId = embal.UniteStockId;
                        newItemFourniture.EndEdit();
                    }
                    finally
                    {
                        newItemFourniture.TraitementLigneEnCours = TraitementLigneCode.Aucun;
                    }
                }
            }
        }

        //Surcharge des setters pour gérer la consommation des fournitures

        private static void ProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid> e)
        {
            // The static handlers reach the changed view through e.EntityView. A change made
            // outside edit mode triggers no recalculation.
            if (e.EntityView.IsEditing)
            {
                e.EntityView.ConsommerFourniture(ConsommerFournitureBase.ProduitIdModifie);
            }
        }

        private static void QtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, double?> e)
        {
            if (e.EntityView.IsEditing)
            {
                // A quantity change uses QtModifiee, the only reason that rescales capsule,
                // conditioning and packaging lines in the situationASeparer pass.
                e.EntityView.ConsommerFourniture(ConsommerFournitureBase.QtModifiee);
            }
        }

        private static void NomencIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            // This handler also checks the re-entry flag, so NomencId writes made by
            // ConsommerFourniture itself are ignored here. The other handlers rely on the same
            // check inside ConsommerFourniture.
            if (e.EntityView.IsEditing && !e.EntityView._trtConsommationEnCours)
            {
                e.EntityView.ConsommerFourniture(ConsommerFournitureBase.NomencIdModifie);
            }
        }

        /// <summary>
        /// Recalcule des fournitures de la ligne
        /// </summary>
        private static void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            if (e.EntityView.IsEditing)
            {
                // ClientIdModifie asks for confirmation when lines already exist, the same as a
                // product change.
                e.EntityView.ConsommerFourniture(ConsommerFournitureBase.ClientIdModifie);
            }

        }

        /// <summary>
        /// Evenement appelée lors du changement de capsule
        /// </summary>
        private static void CapsuleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            //Consommer la capsule            
            if (e.EntityView.IsEditing)
            {
                // Acts only when the parent enables automatic capsules. If any supply line is
                // marked Chargement, the capsule is not consumed now. This happens, for example,
                // when ConsommerFourniture sets CapsuleId while adding a nomenclature capsule
                // line; ConsommerFourniture then calls ConsommerCapsule itself at its end.
                if ((e.EntityView.ParentView as NomencConsoView).AutoConsoCapsule.Value)
                {
                    // On attend la fin du chargement de toutes les lignes de fournitures liées 
                    // avant de relancer la consommation de capsule sinon il peut être en cours de
                    // chargement et lui est compté comme un élm à supprimé ou modifié (Pb #132035)
                    bool attent = false;
                    foreach (var item in e.EntityView.Fourniture)
                    {
                        if (item.TraitementLigneEnCours == TraitementLigneCode.Chargement)
                        {
                            attent = true;
                            break;
                        }
                    }

                    // [134950] : cette erreur se produit lors de larécupération de l'ID vcapsule 
                    // avant la récupération de la nomenclature surtout aprés un rafraichissement du cache YAC
                    // Si la condition d'attente est remplie : fix pour ne pas consommer la capsule à tord 
                    if (!attent)
                    {
                         e.EntityView.ConsommerCapsule();
                    }
                }
            }

        }

        private static void CapsuleLotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            if (e.EntityView.IsEditing)
            {
                if ((e.EntityView.ParentView as NomencConsoView).AutoConsoCapsule.Value) 
                {
                    // A new capsule lot is copied to the existing capsule line; ConsommerCapsule
                    // sets the lot only on lines it creates.
                    e.EntityView.ActualiserLigneCapsuleLot();
                }
            }
        }

        /// <summary>
        /// Sets LotId on the first line whose product is a capsule, then stops. The line is put in
        /// edit mode if needed, and that edit is left open here.
        /// </summary>
        private void ActualiserLigneCapsuleLot()
        {
            foreach (NomencConsoFournitureView fournView in Fourniture)
            {
                if (fournView.Produit != null && fournView.Produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE)
                {
                    if (!fournView.IsEditing)
                    {
                        fournView.BeginEdit();
                    }
                    fournView.LotId = CapsuleLotId;
                    break;
                }
            }
        }

        #region mise à jour externe (UC01/UC02)

        /// <summary>
        /// Each *Externe_Changed method opens an edit on the line if needed before setting the
        /// value. The Changed handlers act only in edit mode, so this runs the same recalculation
        /// as a change typed by the user. Id has no Changed handler, so this method only opens the
        /// edit and stores the value.
        /// </summary>
        public void IdExterne_Changed(Guid id)
        {
            //ATTENTION - Le code est identique au setter
            if (!IsEditing)
            {
                this.BeginEdit();
            }
            this.Id = id;
        }

        /// <summary>
        /// The value is compared first, so passing the current nomenclature neither opens an edit
        /// nor reloads anything.
        /// </summary>
        public void NomencIdExterne_Changed(Guid? nomencId)
        {
            //ATTENTION - Le code est identique au setter
            if (!GuidHelper.IsEqual(NomencId, nomencId))
            {
                if (!IsEditing)
                {
                    this.BeginEdit();
                }
                this.NomencId = nomencId;
            }
        }

        /// <summary>
        /// A null Qt never equals qt, so the first external quantity always opens an edit and sets
        /// the value.
        /// </summary>
        public void QtExterne_Changed(double qt)
        {
            //ATTENTION - Le code est identique au setter
            if (qt != Qt)
            {
                if (!IsEditing)
                {
                    this.BeginEdit();
                }
                Qt = qt;
            }
        }

        /// <summary>
        /// Unlike the nomenclature, quantity and product variants, no comparison is made here;
        /// SetValue decides whether an unchanged value raises the handler.
        /// </summary>
        public void ClientIdExterne_Changed(Guid? clientId)
        {
            //ATTENTION - Le code est identique au setter
            if (!IsEditing)
            {
                this.BeginEdit();
            }
            ClientId = clientId;            
        }

        /// <summary>
        /// Forces a QtModifiee pass with no property change. With a nomenclature, or with no lines,
        /// the lines are reloaded; otherwise the existing lines are rescaled.
        /// </summary>
        public void ForcerRafraichirNomenclature()
        {
            if (!IsEditing)
            {
                this.BeginEdit();
            }
            this.ConsommerFourniture(ConsommerFournitureBase.QtModifiee);    
        }

        /// <summary>
        /// The product is compared first, so setting the same product does not bring up the
        /// confirmation of a product change.
        /// </summary>
        public void ProduitIdExterne_Changed(Guid produitId)
        {
            //ATTENTION - Le code est identique au setter
            if (!GuidHelper.IsEqual(produitId, this.ProduitId))
            {
                if (!this.IsEditing)
                {
                    this.BeginEdit();
                }
                this.ProduitId = produitId;
            }
        }
        /// <summary>
        /// CondiId has no Changed handler, so setting it does not rebuild the lines. The
        /// conditioning line follows only on the next recalculation, and ConsommerCondi skips it if
        /// a conditioning line already exists.
        /// </summary>
        public void CondiIdExterne_Changed(Guid condiId)
        {
            //ATTENTION - Le code est identique au setter
            if (!IsEditing)
            {
                this.BeginEdit();
            }
            this.CondiId = condiId;
        }
        /// <summary>
        /// Setting CapsuleId goes through CapsuleIdProperty_Changed, which can swap, remove or add
        /// the capsule line.
        /// </summary>
        public void CapsuleIdExterne_Changed(Guid? capsuleId)
        {
            //ATTENTION - Le code est identique au setter
            if (!IsEditing)
            {
                this.BeginEdit();
            }
            this.CapsuleId = capsuleId;
        }
        /// <summary>
        /// Goes through CapsuleLotIdProperty_Changed, which copies the lot to the capsule line.
        /// </summary>
        public void CapsuleLotIdExterne_Changed(Guid? capsuleLotId)
        {
            //ATTENTION - Le code est identique au setter
            if (!IsEditing)
            {
                this.BeginEdit();
            }
            this.CapsuleLotId = capsuleLotId;
        }

        /// <summary>
        /// Same as ClientIdExterne_Changed, but takes a non-nullable Guid, which is converted to
        /// Guid? on assignment.
        /// </summary>
        public void ClentIdExterne_Changed(Guid clentId)
        {
            //ATTENTION - Le code est identique au setter
            if (!IsEditing)
            {
                this.BeginEdit();
            }
            this.ClientId = clentId;
        }

        #endregion

        /// <summary>
        /// Looks the product up through the ProduitDataProvider on every read and holds no copy. An
        /// empty ProduitId gives null without a lookup. A lookup result with errors goes to
        /// ThrowBusinessResult.
        /// </summary>
        public Produit Produit
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(this.ProduitId))
                {
                    BusinessResult gestionErreurLigne;
                    Produit produit = ((IObjectProvider)base.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(this.ProduitId, out gestionErreurLigne);
                    ThrowBusinessResult(gestionErreurLigne);
                    return produit;
                }
                return null;
            }
        }

        /// <summary>
        /// Product family of the line's product, or null when there is no product or family id. It
        /// reads Produit twice, so each read makes two product lookups and one family lookup.
        /// </summary>
        private FamArt FamArt
        {
            get
            {
                if (Produit != null && !GuidHelper.IsNullOrEmpty(Produit.FamPdtId))
                {
                    BusinessResult gestionErreurLigne;
                    FamArt Famille = ((IObjectProvider)base.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement(Produit.FamPdtId.Value, out gestionErreurLigne);
                    ThrowBusinessResult(gestionErreurLigne);
                    return Famille;
                }
                return null;
            }
        }

        /// <summary>
        /// Resolved along a chain: product, then family, then the VinAlc from the ComptaMat
        /// parameter provider. It is null when any link is missing.
        /// </summary>
        public VinAlc VinAlc
        {
            get
            {
                if (FamArt != null && !GuidHelper.IsNullOrEmpty(FamArt.VinAlcId))
                {
                    BusinessResult gestionErreurLigne;
                    VinAlc vinAlc = ((IObjectProvider)base.Module).InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(FamArt.VinAlcId, out gestionErreurLigne);
                    ThrowBusinessResult(gestionErreurLigne);
                    return vinAlc;
                }
                return null;
            }
        }

        /// <summary>
        /// Conditioning for CondiId, looked up on every read. It is null for an empty CondiId,
        /// which makes ConsommerCapsule reject any capsule.
        /// </summary>
        public Conditionnement Conditionnement
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(this.CondiId))
                {
                    BusinessResult gestionErreurLigne;
                    Conditionnement cond = ((IObjectProvider)base.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement(this.CondiId, out gestionErreurLigne);
                    ThrowBusinessResult(gestionErreurLigne);
                    return cond;
                }
                return null;
            }
        }

        /// <summary>
        /// Code shown for the line: the conditioning code when the module's ModeAffichageCondi is
        /// on, otherwise the product code. It is an empty string when the chosen item is missing
        /// and null when no module is attached. The DependOn attributes tie it to ProduitId and
        /// CondiId.
        /// </summary>
        [DependOn("ProduitId")]
        [DependOn("CondiId")]
        public string PdtUtiliseCode
        {
            get
            {
                if (Module == null)
                {
                    return null;
                }
                else 
                {
                    if ((Module as INomencConsoView).ModeAffichageCondi)
                    {
                        if (Conditionnement == null)
                        {
                            return "";
                        }
                        else
                        {
                            return Conditionnement.Code;
                        }
                    }
                    else
                    {
                        if (Produit == null)
                        {
                            return "";
                        }
                        else
                        {
                            return Produit.Code;
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// Unlike the code, the short label falls back to the conditioning when there is no
        /// product, even with ModeAffichageCondi off.
        /// </summary>
        [DependOn("ProduitId")]
        [DependOn("CondiId")]
        public string PdtUtiliseLibCourt
        {
            get
            {
                if (Module == null)
                {
                    return null;
                }
                else 
                {
                    if ((Module as INomencConsoView).ModeAffichageCondi || Produit == null)
                    {
                        if (Conditionnement == null)
                        {
                            return "";
                        }
                        else
                        {
                            return Conditionnement.LibCourt;
                        }

                    }
                    else
                    {
                        return Produit.LibCourt;
                    }
                }
            }
        }

        /// <summary>
        /// Backing field for NomenclatureReadOnly, whose setter raises PropertyChanged only when
        /// the value actually changes.
        /// </summary>
        private bool _nomenclatureReadOnly;
        public bool NomenclatureReadOnly
        {
            get
            {
                return this._nomenclatureReadOnly;
            }
            set
            {
                if (this._nomenclatureReadOnly != value)
                {
                    this._nomenclatureReadOnly = value;
                    base.RaisePropertyChanged("NomenclatureReadOnly");
                }
            }
        }

        /// <summary>
        /// The supply grid is read-only when Qt is 0 or there is no product. A null Qt is not equal
        /// to 0, so a line with a product and no quantity keeps an editable grid.
        /// </summary>
        [DependOn("ProduitId")]
        [DependOn("Qt")]
        public RightType GridFournitureRightType
        {
            get
            {
                return (this.Qt == 0 || this.Produit == null).ReadOnlyToRightType();
            }
        }

        /// <summary>
        /// Indicateur de blocage des saisies
        /// </summary>
        public static readonly ViewBase<NomencConsoLigne>.ViewValueProperty<NomencConsoLigneView, bool> ForcerEditionProperty = new ViewBase<NomencConsoLigne>.ViewValueProperty<NomencConsoLigneView, bool>("ForcerEdition", ViewPropertyOptions.NoTracking);
        public bool ForcerEdition
        {
            get { return this.GetValue<bool>(ForcerEditionProperty); }
            set { this.SetValue<bool>(ForcerEditionProperty, value); }
        }

        /// <summary>
        /// Property descriptors through which GetValue and SetValue reach the entity's values;
        /// their string names must match the entity's members. The Changed events of six of them
        /// are wired in the static constructor.
        /// </summary>
        public static readonly EntityInstanceProperty<NomencConsoLigne, NomencConsoLigneView> NomencConsoLigneViewInstance = new EntityInstanceProperty<NomencConsoLigne, NomencConsoLigneView>();
        public static readonly EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid> IdProperty = new EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid>("Id");
        public static readonly EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid> ProduitIdProperty = new EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid>("ProduitId");
        public static readonly EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid> CondiIdProperty = new EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid>("CondiId");
        public static readonly EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid?> CapsuleIdProperty = new EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid?>("CapsuleId");
        public static readonly EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid?> CapsuleLotIdProperty = new EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid?>("CapsuleLotId");
        public static readonly EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid?> ClientIdProperty = new EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid?>("ClientId");
        public static readonly EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid?> NomencIdProperty = new EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, Guid?>("NomencId");
        public static readonly EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, double?> QtProperty = new EntityValueProperty<NomencConsoLigne, NomencConsoLigneView, double?>("Qt");
        public static readonly EntityListProperty<NomencConsoLigne, NomencConsoLigneView, NomencConsoFourniture, NomencConsoFournitureView> FournitureProperty = new EntityListProperty<NomencConsoLigne, NomencConsoLigneView, NomencConsoFourniture, NomencConsoFournitureView>("Fourniture");

        /// <summary>
        /// Runs once per type, so the handlers are shared by every NomencConsoLigneView and find
        /// their instance through e.EntityView. Id, CondiId and Fourniture get no handler.
        /// </summary>
        static NomencConsoLigneView()
        {
            ProduitIdProperty.Changed += ProduitIdProperty_Changed;
            QtProperty.Changed += QtProperty_Changed;
            NomencIdProperty.Changed += NomencIdProperty_Changed;
            ClientIdProperty.Changed += ClientIdProperty_Changed;
            CapsuleIdProperty.Changed += CapsuleIdProperty_Changed;
            CapsuleLotIdProperty.Changed += CapsuleLotIdProperty_Changed;
        }

        public Guid Id
        {
            get { return this.GetValue<Guid>(IdProperty); }
            set { this.SetValue<Guid>(IdProperty, value); }
        }

        /// <summary>
        /// Non-nullable Guid; the code tests it with GuidHelper.IsNullOrEmpty rather than against
        /// null.
        /// </summary>
        public Guid ProduitId
        {
            get { return this.GetValue<Guid>(ProduitIdProperty); }
            set { this.SetValue<Guid>(ProduitIdProperty, value); }
        }

        public Guid CondiId
        {
            get { return this.GetValue<Guid>(CondiIdProperty); }
            set { this.SetValue<Guid>(CondiIdProperty, value); }
        }

        public Guid? CapsuleId
        {
            get { return this.GetValue<Guid?>(CapsuleIdProperty); }
            set { this.SetValue<Guid?>(CapsuleIdProperty, value); }
        }

        public Guid? CapsuleLotId
        {
            get { return this.GetValue<Guid?>(CapsuleLotIdProperty); }
            set { this.SetValue<Guid?>(CapsuleLotIdProperty, value); }
        }

        public Guid? ClientId
        {
            get { return this.GetValue<Guid?>(ClientIdProperty); }
            set { this.SetValue<Guid?>(ClientIdProperty, value); }
        }

        public Guid? NomencId
        {
            get { return this.GetValue<Guid?>(NomencIdProperty); }
            set { this.SetValue<Guid?>(NomencIdProperty, value); }
        }

        public double? Qt
        {
            get { return this.GetValue<double?>(QtProperty); }
            set { this.SetValue<double?>(QtProperty, value); }
        }

        /// <summary>
        /// Read-only list of supply lines; ConsommerFourniture and its helpers add, remove, clear
        /// and edit its items in place.
        /// </summary>
        public ListView<NomencConsoFournitureView> Fourniture
        {
            get { return this.GetValue<ListView<NomencConsoFournitureView>>(FournitureProperty); }
        }

		/// <summary>
		/// Reason passed to ConsommerFourniture. It selects the switch branch, and QtModifiee also
		/// enables rescaling of the capsule, conditioning and packaging lines.
		/// </summary>
		private enum ConsommerFournitureBase
		{
			NomencIdModifie,
			ProduitIdModifie,
		  	QtModifiee, 
			ClientIdModifie
		}
    }
}
