/*
 * Builds and prints the shipping slip for one expedition through the reporting engine. Imprimer
 * stores the expedition id and the two sort lists in fields. It then loads the shipping parameters
 * to pick the form code, the number of copies and the printer, and settles where the output goes:
 * a choice dialog, a direct PDF export, or settings shared by a grouped run. Rendering raises
 * three events that call back into this class. NeedReport supplies the form stream,
 * NeedUniqueFieldsData fills the company header fields, and NeedIterationData builds either the
 * parcel-content table or the associated-article table. Every step merges its result into GlobalBr
 * and stops or skips work once that result has failed.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Rendering;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
#endregion

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>Impression du bordereau d'expédition.</summary>
    public class ImpressionBordereauExpedition : ImpressionExpedition, IDocliBaseRGTransformationLibelle, IDocenBaseRGTransformationComplement, IDocenBaseRGTransformationFournisseurDonnees
    {
        #region Déclarations

        /// <summary>
        /// Filled lazily by the IterationChampReserve getter, or directly through its setter. It
        /// holds only the reserved field names of an iteration built and initialised for that
        /// purpose, not the iteration cached in _iterationExpedition.
        /// </summary>
        private BordereauExpeditionBaseRGChampReserve _iterationChampReserve;
        /// <summary>
        /// Cached iteration used to resolve report fields into RG fields and to split requested
        /// fields by source; created and initialised on the first read of IterationExpedition.
        /// </summary>
        private BordereauExpeditionBaseRGIteration _iterationExpedition;

        /// <summary>
        /// Set by Imprimer before anything is loaded or rendered. The render callbacks read it
        /// through DonnerExpeditionId, so they only see the right expedition when Imprimer has run
        /// first.
        /// </summary>
        private Guid _expeditionId;
        /// <summary>
        /// Document order passed both to the unique-field load and to the slip data service, so
        /// rows come back in the order the caller chose.
        /// </summary>
        private List<Guid> _ordreTriDocumentId;
        /// <summary>
        /// Parcel (colisage) order handed to the slip data service together with the document
        /// order.
        /// </summary>
        private List<Guid> _ordreTriColisageId;

        /// <summary>
        /// Per-document cache of billing addresses, keyed by document id; created on first use by
        /// DocenFac and filled by DonnerAdresseFacturation.
        /// </summary>
        private Dictionary<Guid, Adresse> _docenFac;
        /// <summary>
        /// Per-document cache of delivery addresses, keyed by document id; created on first use by
        /// DocenLiv and filled by DonnerAdresseLivraison.
        /// </summary>
        private Dictionary<Guid, Adresse> _docenLiv;
        #endregion

        #region Propriétés
        /// <summary>Type de la forme d'expédition utilisée avec l'impression.</summary>
        protected virtual String TypFormExpedition
        {
            // Form type sent to the print-choice dialog and used to load the report stream in
            // RequestBehavior_NeedReport.
            get { return CommonCst.TypForm.TypFormEXPBordereauExpedition; }
        }

        /// <summary>Code de la forme d'expédition utilisée avec l'impression si non paramétré.</summary>
        protected virtual String CodeFormExpedition(ParamExped paramExped)
        {
            // A form code set in the shipping parameters wins. Otherwise the first form listed for
            // the slip form type is used. With no parameters and an empty list the result is null,
            // and Imprimer then skips printing because CodeForm is empty.
            if (paramExped != null && !string.IsNullOrEmpty(paramExped.ImpBordExpFormCode))
            {
                return paramExped.ImpBordExpFormCode;
            }
            BusinessResult br;
            IEnumerable<FormImpression> listeForm = InstanceFor<FormImpressionUIService>().DonnerListeSuivantTypForm(CommonCst.TypForm.TypFormEXPBordereauExpedition, out br);
            GlobalBr.Merge(br);
            // The test reads the accumulated GlobalBr, not only this call's result. If any earlier
            // step has failed, null is returned even when forms were listed.
            return GlobalBr.IsSuccess && listeForm.ToList().Count > 0 ? listeForm.ToList()[0].FormImpressionId : null;
        }

        /// <summary>Nombre d'exemplaires par défaut pour l'impression.</summary>
        protected virtual int NbExemplaires(ParamExped paramExped)
        {
            // paramExped is dereferenced without a check. Imprimer calls this only after the
            // parameter load has left GlobalBr successful.
            return paramExped.ImpBordExpNb;
        }

        /* Méthodes spécifiques pour la consolidation des articles associés */
        protected virtual String NomIterationArtAss
        {
            // Iteration name that RequestBehavior_NeedIterationData compares with the requested
            // iteration to route it to the associated-article table.
            get { return "ARTASS"; }
        }

        /// <summary>Nom de l'imprimante de la forme d'expédition utilisée avec l'impression.</summary>
        protected virtual String NomImprimanteFormExpedition(ParamExped paramExped)
        {
            // The printer comes from the same form list as CodeFormExpedition. When no list is
            // available, or GlobalBr has already failed, the result is null.
            BusinessResult br;
            IEnumerable<FormImpression> listeForm = InstanceFor<FormImpressionUIService>().DonnerListeSuivantTypForm(CommonCst.TypForm.TypFormEXPBordereauExpedition, out br);
            GlobalBr.Merge(br);
            if (GlobalBr.IsSuccess && listeForm.ToList().Count > 0)
            {
                if (paramExped != null)
                {
                    // The configured form is matched on its id, ignoring case. If no form matches,
                    // or no parameters were given, the first form's printer is returned instead.
                    FormImpression formParametree = listeForm.FirstOrDefault(f => String.Compare(f.FormImpressionId, paramExped.ImpBordExpFormCode, StringComparison.OrdinalIgnoreCase) == 0);
                    if (formParametree != null)
                    {
                        return formParametree.Imprimante;
                    }
                }
                return listeForm.ToList()[0].Imprimante;
            }
            return null;
        }

        /// <summary>
        /// Makes sure the service returns every column that EstLigneConsolidable compares, even
        /// when the report form does not show them. Each name is added only if no entry matches it
        /// ignoring case, so the list never holds duplicates. The tax-state and circulation-type
        /// columns are added only for the wine-trade edition, which is the same condition under
        /// which EstLigneConsolidable compares them.
        /// </summary>
        private void AjouterChampIdentifiantConsolidation(List<String> champsImpression)
        {
            //On ajoute les champs pour identifier le document (article composé + article panaché)
            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.ColisPanache.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(IterationChampReserve.ColisPanache);
            }
            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.ColisCompose.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(IterationChampReserve.ColisCompose);
            }
            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.DocumentId.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(IterationChampReserve.DocumentId);
            }

            // Les champs suivants doivent toujours être pris en compte pour les consolidations, même si elles ne figurent pas dans le formulaire
            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.CondiEmbal.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(IterationChampReserve.CondiEmbal);
            }
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.EtatFiscal.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(IterationChampReserve.EtatFiscal);
            }
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.TypeCirculation.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(IterationChampReserve.TypeCirculation);
            }
            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.CodeArticleTri.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(IterationChampReserve.CodeArticleTri);
            }
            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.ColisageQtParColis.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(IterationChampReserve.ColisageQtParColis);
            }
            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.BordExpedCapaciteTheorique.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(IterationChampReserve.BordExpedCapaciteTheorique);
            }
            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.ColisageDetailArtAssEnId.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(IterationChampReserve.ColisageDetailArtAssEnId);
            }
            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.ColisageDetailLibarId.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(IterationChampReserve.ColisageDetailLibarId);
            }
        }

        /// <summary>Champs réservés des expéditions.</summary>
        protected virtual BordereauExpeditionBaseRGChampReserve IterationChampReserve
        {
            // The first read builds and initialises an iteration just to obtain its reserved field
            // names, then keeps those names. Later reads return the stored object until the setter
            // replaces it.
            get
            {
                if (_iterationChampReserve == null)
                {
                    BordereauExpeditionBaseRGIteration iterationExpedition;
                    InitialiserIterationExpedition(out iterationExpedition);
                    _iterationChampReserve = iterationExpedition.NomChampRGReserve;
                }
                return _iterationChampReserve;
            }
            set
            {
                _iterationChampReserve = value;
            }
        }

        /// <summary>
        /// Stays true until the getter or the setter has assigned the reserved field names.
        /// </summary>
        protected bool IterationChampReserveNonAssignee
        {
            get
            {
                return _iterationChampReserve == null;
            }
        }

        /// <summary>Itération sur les expédition.</summary>
        protected BordereauExpeditionBaseRGIteration IterationExpedition
        {
            get
            {
                if (_iterationExpedition == null)
                {
                    // The field is passed as the out argument, so the iteration is created and
                    // initialised once and then reused for each later read.
                    InitialiserIterationExpedition(out _iterationExpedition);
                }
                return _iterationExpedition;
            }
        }

        private void InitialiserIterationExpedition(out BordereauExpeditionBaseRGIteration iterationExpedition)
        {
            // Creation goes through the virtual factory and is followed by Initialiser, so a
            // derived iteration is always initialised before any field lookup.
            iterationExpedition = CreerIterationExpeditionBaseRGIteration();
            iterationExpedition.Initialiser();
        }

        /// <summary>
        /// Créer l'itération sur les expéditions.
        /// </summary>
        protected virtual BordereauExpeditionBaseRGIteration CreerIterationExpeditionBaseRGIteration()
        {
            // Virtual factory: a derived class can return a specialised iteration, and both
            // IterationExpedition and IterationChampReserve will use it.
            return new BordereauExpeditionBaseRGIteration();
        }
        #endregion

        #region Méthodes RRG
        /// <summary>
        /// Asks the slip service for the expedition's rows, limited to the requested columns and
        /// ordered by the two sort lists held in fields. The service status is returned through
        /// brTemp for the caller to merge.
        /// </summary>
        protected virtual DataTable RenvoyerDtResultatService(List<string> champsImpression, out BusinessResult brTemp)
        {
            return ServiceProviderHelper<IImpressionExpeditionService>.Instance.ChargerBordereauExpedition(DonnerExpeditionId(), DonnerOrdreTriDocumentId(), DonnerOrdreTriColisageId(), champsImpression, out brTemp);
        }

        /// <summary>
        /// Decides whether ligneOrigine can be merged into ligneDestination, the last row already
        /// kept. Both rows must be neither mixed nor composed parcels (CODE_NON on both) and must
        /// belong to the same document. Each optional column then has to match, and a column
        /// missing from the table counts as a match. For the lot column, a product with neither lot
        /// stock management nor lot indication merges whatever the lot. Example: two rows of the
        /// same document, same article and 6 units per parcel, for a product without lot handling,
        /// are merged even if their lot values differ.
        /// </summary>
        private bool EstLigneConsolidable(DataRow ligneOrigine, DataRow ligneDestination, DataColumnCollection colonnes, ProduitBase produit)
        {
            if (ligneOrigine[IterationChampReserve.ColisPanache].ToString() == CommonCst.CODE_NON &&
                ligneOrigine[IterationChampReserve.ColisPanache].ToString() == ligneDestination[IterationChampReserve.ColisPanache].ToString() &&
                ligneOrigine[IterationChampReserve.ColisCompose].ToString() == CommonCst.CODE_NON &&
                ligneOrigine[IterationChampReserve.ColisCompose].ToString() == ligneDestination[IterationChampReserve.ColisCompose].ToString() &&
                GuidHelper.IsEqual((Guid)ligneOrigine[IterationChampReserve.DocumentId], (Guid)ligneDestination[IterationChampReserve.DocumentId]))
            {
                if (colonnes[IterationChampReserve.CondiEmbal] == null || ligneOrigine[IterationChampReserve.CondiEmbal].ToString() == ligneDestination[IterationChampReserve.CondiEmbal].ToString())
                {
                    if (colonnes[IterationChampReserve.CodeArticleTri] == null || ligneOrigine[IterationChampReserve.CodeArticleTri].ToString() == ligneDestination[IterationChampReserve.CodeArticleTri].ToString())
                    {
                        // The double casts unbox the cell values directly, so these columns must
                        // hold double values. A DBNull or another numeric type in the cell throws
                        // InvalidCastException.
                        if (colonnes[IterationChampReserve.ColisageQtParColis] == null || (double)ligneOrigine[IterationChampReserve.ColisageQtParColis] == (double)ligneDestination[IterationChampReserve.ColisageQtParColis])
                        {
                            if (colonnes[IterationChampReserve.BordExpedCapaciteTheorique] == null || (double)ligneOrigine[IterationChampReserve.BordExpedCapaciteTheorique] == (double)ligneDestination[IterationChampReserve.BordExpedCapaciteTheorique])
                            {
                                //Implémentation Décompo boîte panachée
                                if (colonnes[IterationChampReserve.ColisageDetailArtAssEnId] == null || ligneOrigine[IterationChampReserve.ColisageDetailArtAssEnId].ToString() == ligneDestination[IterationChampReserve.ColisageDetailArtAssEnId].ToString())
                                {
                                    if (colonnes[IterationChampReserve.ColisageDetailLibarId] == null || ligneOrigine[IterationChampReserve.ColisageDetailLibarId].ToString() == ligneDestination[IterationChampReserve.ColisageDetailLibarId].ToString())
                                    {
                                        if (!InfosAppliUIContext.DefaultContext.EstLogicielViticole || colonnes[IterationChampReserve.EtatFiscal] == null || ligneOrigine[IterationChampReserve.EtatFiscal].ToString() == ligneDestination[IterationChampReserve.EtatFiscal].ToString())
                                        {
                                            if (!InfosAppliUIContext.DefaultContext.EstLogicielViticole || colonnes[IterationChampReserve.TypeCirculation] == null || ligneOrigine[IterationChampReserve.TypeCirculation].ToString() == ligneDestination[IterationChampReserve.TypeCirculation].ToString())
                                            {
                                                // When the lot column exists, a missing product or
                                                // missing stock-and-lot settings make the rows
                                                // non-mergeable, so such rows always stay separate.
                                                return colonnes[IterationChampReserve.DocliLot] == null || (produit != null && produit.ProduitParamStockEtLot != null &&  // produit peut être null si le produit de la ligne d'expédition n'est plus trouvé.
                                                    ((!produit.ProduitParamStockEtLot.GestionStockLot && !produit.ProduitParamStockEtLot.IndicationLot) || ligneOrigine[IterationChampReserve.DocliLot].ToString() == ligneDestination[IterationChampReserve.DocliLot].ToString()));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Each source row is compared only with the last row kept, so only consecutive rows are
        /// merged. The rows are read through DefaultView.ToTable(), so the sort set by
        /// RenseignerOrdreTri decides which rows end up next to each other. Example: parcel counts
        /// A 3, A 2, B 1, A 1 give A 5, B 1, A 1.
        /// </summary>
        private DataTable ConsoliderTableResultat(DataTable dtExpedition)
        {
            // Clone copies the columns without the rows. The result is therefore a separate table,
            // which stays usable after the caller disposes dtExpedition.
            DataTable dtRetour = dtExpedition.Clone();
            DataRow nouvelleLigne;

            ProduitBase produit;
            bool gsProduit = false;
            List<int> colonneCorrectionExpedition = new List<int>();
            // Records the index of the parcel-count column to add up on a merge, and notes whether
            // a lot column exists, which decides if a product is loaded for each row.
            for (int i = 0; i < dtRetour.Columns.Count; i++)
            {
                if (dtRetour.Columns[i].ColumnName.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.ColisageNbColis.ToUpper(CultureInfo.InvariantCulture))
                {
                    colonneCorrectionExpedition.Add(i);
                }
                if (dtRetour.Columns[i].ColumnName.ToUpper(CultureInfo.InvariantCulture) == IterationChampReserve.DocliLot.ToUpper(CultureInfo.InvariantCulture))
                {
                    gsProduit = true;
                }
            }

            foreach (DataRow ligne in dtExpedition.DefaultView.ToTable().Rows)
            {
                BusinessResult br;
                if (gsProduit)
                {
                    // A product is loaded only when the lot column is present. The
                    // InteropProduitId column is then guaranteed, because ConstruireTableResultat
                    // requests it whenever the lot column is requested.
                    produit = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId((Guid)ligne[IterationChampReserve.InteropProduitId], ProduitBaseChargementEnum.ParamStockEtLot, out br);
                    GlobalBr.Merge(br);
                }
                else
                {
                    produit = null;
                }

                if (dtRetour.Rows.Count > 0 && this.EstLigneConsolidable(ligne, dtRetour.Rows[dtRetour.Rows.Count - 1], dtRetour.Columns, produit))
                {
                    foreach (int colonne in colonneCorrectionExpedition)
                    {
                        if (dtRetour.Columns[colonne].ColumnName.ToUpper(CultureInfo.CurrentUICulture) == IterationChampReserve.ColisageNbColis.ToUpper(CultureInfo.CurrentUICulture))
                        {
                            // The parcel counts are unboxed as int, so the column must hold Int32
                            // values. The merged row keeps the other values of the first row of
                            // its run.
                            dtRetour.Rows[dtRetour.Rows.Count - 1][colonne] = (int)dtRetour.Rows[dtRetour.Rows.Count - 1][colonne] + (int)ligne[colonne];
                            break;
                        }
                    }
                }
                else
                {
                    nouvelleLigne = dtRetour.NewRow();
                    // ItemArray returns a new array, and ToArray copies it again; only the values
                    // are copied, so the source row is not modified.
                    nouvelleLigne.ItemArray = ligne.ItemArray.ToArray();
                    dtRetour.Rows.Add(nouvelleLigne);
                }
            }
            return dtRetour;
        }

        /// <summary>
        /// Builds the parcel-content table for the report. It collects the iteration's fields, the
        /// fields behind its sort descriptions and a set of always-needed fields, then loads the
        /// rows from the service. Rows are enriched from products, documents, carriers, clients,
        /// client families and companies only when such fields are requested. Finally it sets the
        /// sort and merges consecutive rows.
        /// </summary>
        private DataTable ConstruireTableResultat(Iteration iterations)
        {
            DataTable dtExpedition = null;
            string codeLangueDefaut = InfosDossierUIContext.DefaultContext.LangueDefaut;
            bool articleLibelle = false;

            List<string> listeChamps = new List<string>();

            foreach (Field champ in iterations.Fields)
            {
                listeChamps.Add(champ.Name);
            }

            //Gestion des sortdescriptions
            if (iterations.SortDescriptions != null)
            {
                foreach (SortDescription sortDescription in iterations.SortDescriptions)
                {
                    // A sort description names a report field. Its RG column name is added so that
                    // the column exists in the table when RenseignerOrdreTri builds the sort
                    // expression.
                    RGChampBase champIteration = IterationExpedition.DonnerChampRG(sortDescription.FieldName);
                    if (!listeChamps.Exists(c => c.Equals(champIteration.NomRG, StringComparison.OrdinalIgnoreCase)))
                        listeChamps.Add(champIteration.NomRG);
                }
            }

            //Pour l'affectation des numéros de lignes, il est necessaire de récupérer certaine valeurs minimum
            if (!listeChamps.Exists(c => c.Equals(IterationChampReserve.CodeArticle, StringComparison.OrdinalIgnoreCase)))
                listeChamps.Add(IterationChampReserve.CodeArticle);
            // Document type, document number and company also act as tie-breakers in the composite
            // sort keys that RenseignerOrdreTri writes for the document, delivered-party and
            // carrier sorts.
            if (!listeChamps.Exists(c => c.Equals(IterationChampReserve.DocenOrdreLiv, StringComparison.OrdinalIgnoreCase)))
                listeChamps.Add(IterationChampReserve.DocenOrdreLiv);
            if (!listeChamps.Exists(c => c.Equals(IterationChampReserve.NrDocument, StringComparison.OrdinalIgnoreCase)))
                listeChamps.Add(IterationChampReserve.NrDocument);
            if (!listeChamps.Exists(c => c.Equals(IterationChampReserve.TypeDocument, StringComparison.OrdinalIgnoreCase)))
                listeChamps.Add(IterationChampReserve.TypeDocument);
            if (!listeChamps.Exists(c => c.Equals(IterationChampReserve.Societe, StringComparison.OrdinalIgnoreCase)))
                listeChamps.Add(IterationChampReserve.Societe);
            if (!listeChamps.Exists(c => c.Equals(IterationChampReserve.ArticleCompose, StringComparison.OrdinalIgnoreCase)))
                listeChamps.Add(IterationChampReserve.ArticleCompose);
            if (!listeChamps.Exists(c => c.Equals(IterationChampReserve.ColisPanache, StringComparison.OrdinalIgnoreCase)))
                listeChamps.Add(IterationChampReserve.ColisPanache);
            if (!listeChamps.Exists(c => c.Equals(IterationChampReserve.CodeArticleTri, StringComparison.OrdinalIgnoreCase)))
                listeChamps.Add(IterationChampReserve.CodeArticleTri);

            // The delivered-party and carrier sort keys write these raw column names into the
            // DataView sort expression. A DataView sort that names a column absent from the table
            // raises an error, so the column has to be requested.
            if (listeChamps.Exists(c => c.Equals(IterationChampReserve.BordExpedTriTiersLivre, StringComparison.OrdinalIgnoreCase)) && !listeChamps.Contains("AdresLiv_Tiers"))
                listeChamps.Add("AdresLiv_Tiers");
            // The composite document sort orders on type, number and company, so all three are
            // requested when that sort key is present.
            if (listeChamps.Exists(c => c.Equals(IterationChampReserve.BordExpedTriDocument, StringComparison.OrdinalIgnoreCase)))
            {
                if (!listeChamps.Contains(IterationChampReserve.TypeDocument))
                    listeChamps.Add(IterationChampReserve.TypeDocument);
                if (!listeChamps.Contains(IterationChampReserve.NrDocument))
                    listeChamps.Add(IterationChampReserve.NrDocument);
                if (!listeChamps.Contains(IterationChampReserve.Societe))
                    listeChamps.Add(IterationChampReserve.Societe);
            }
            // The article, packaging and title-type sort needs its three columns in the table as
            // well.
            if (listeChamps.Exists(c => c.Equals(IterationChampReserve.BordExpedTriArticleEmballageTitreMvt, StringComparison.OrdinalIgnoreCase)))
            {
                if (!listeChamps.Contains(IterationChampReserve.CodeArticle))
                    listeChamps.Add(IterationChampReserve.CodeArticle);
                if (!listeChamps.Contains(IterationChampReserve.Emballage))
                    listeChamps.Add(IterationChampReserve.Emballage);
                if (!listeChamps.Contains(IterationChampReserve.BordExpedTypeTitre))
                    listeChamps.Add(IterationChampReserve.BordExpedTypeTitre);
            }
            if (listeChamps.Exists(c => c.Equals(IterationChampReserve.BordExpedTriTransporteur, StringComparison.OrdinalIgnoreCase)) && !listeChamps.Contains("Docen_Trans"))
                listeChamps.Add("Docen_Trans");

            //Les champs suivants doivent toujours être pris en compte pour les consolidations, même si elles ne figurent pas dans le formulaire
            AjouterChampIdentifiantConsolidation(listeChamps);

            // When the article label is requested, articleLibelle is set. Rows without a document
            // line later get their label from the product's long label.
            if (listeChamps.Exists(c => c.Equals(IterationChampReserve.LibarLib, StringComparison.OrdinalIgnoreCase)))
            {
                articleLibelle = true;
                if (!listeChamps.Exists(c => c.Equals(IterationChampReserve.ArticleLibarLib, StringComparison.OrdinalIgnoreCase)))
                    listeChamps.Add(IterationChampReserve.ArticleLibarLib);
            }

            // The lot comparison needs the product id so that ConsoliderTableResultat can load the
            // product's lot settings.
            if (listeChamps.Exists(c => c.Equals(IterationChampReserve.DocliLot, StringComparison.OrdinalIgnoreCase)) && !listeChamps.Exists(c => c.Equals(IterationChampReserve.InteropProduitId, StringComparison.OrdinalIgnoreCase)))
            {
                listeChamps.Add(IterationChampReserve.InteropProduitId);
            }

            // The finally block disposes the table returned by the service. The success path
            // returns the clone built by ConsoliderTableResultat, so the table handed to the
            // report is a different object.
            try
            {
                BusinessResult br;
                dtExpedition = RenvoyerDtResultatService(listeChamps, out br);
                GlobalBr.Merge(br);
                if (GlobalBr.IsSuccess)
                {
                    // Each list keeps only the requested fields that belong to one source:
                    // article, document header, document line, carrier, client, conditioning
                    // article, packaging article, client family or company. An empty or null list
                    // means that source is never loaded.
                    List<RGChampBase> listeChampArticle, listeChampDocen, listeChampDocli, listeChampTransporteur, listeChampClient;
                    List<RGChampBase> listeChampArtCondi, listeChampArtEmbal, listeChampFamTiers;
                    List<RGChampBase> listeChampSocieteDocument;

                    //Champs des listes articles
                    listeChampArticle = IterationExpedition.ChampsArticleInterop(listeChamps);
                    listeChampDocen = IterationExpedition.ChampsDocenInterop(listeChamps);

                    listeChampDocli = IterationExpedition.ChampsDocliInterop(listeChamps);

                    listeChampTransporteur = IterationExpedition.ChampsTransInterop(listeChamps);
                    listeChampClient = IterationExpedition.ChampsClientInterop(listeChamps);
                    listeChampArtCondi = IterationExpedition.ChampsArticleCondiInterop(listeChamps);
                    listeChampArtEmbal = IterationExpedition.ChampsArticleEmbalInterop(listeChamps);
                    listeChampFamTiers = IterationExpedition.ChampsFamtiInterop(listeChamps);
                    listeChampSocieteDocument = IterationExpedition.ChampsSocieteInterop(listeChamps);
                    
                    //Pour les zones libres liste et produit liste
                    List<RGChampBase>[] listeChampArticleZLL = new List<RGChampBase>[4];
                    // Indexes 0 to 3 hold free-list zones 1 to 4. The same positions are used for
                    // the label dictionaries and for the per-row fill calls.
                    listeChampArticleZLL[0] = IterationExpedition.ChampsArticleZoneLibreListeInterop(listeChamps, 1);
                    listeChampArticleZLL[1] = IterationExpedition.ChampsArticleZoneLibreListeInterop(listeChamps, 2);
                    listeChampArticleZLL[2] = IterationExpedition.ChampsArticleZoneLibreListeInterop(listeChamps, 3);
                    listeChampArticleZLL[3] = IterationExpedition.ChampsArticleZoneLibreListeInterop(listeChamps, 4);

                    bool existChampZoneLibreListe = ImpressionExpedition.ExisterChampZoneLibreListe(listeChampArticleZLL);

                    // The code-to-label dictionaries are built once here, before the row loop, so
                    // each row is only looked up in memory.
                    Dictionary < String, String >[] dicoZoneLibreListe = new Dictionary<String, String>[4];
                    //Construire la table comportant les libellés pour chaque code de ZLL.
                    ConstruireTableResultatArticleZllist(1, listeChampArticleZLL[0], out dicoZoneLibreListe[0]);
                    ConstruireTableResultatArticleZllist(2, listeChampArticleZLL[1], out dicoZoneLibreListe[1]);
                    ConstruireTableResultatArticleZllist(3, listeChampArticleZLL[2], out dicoZoneLibreListe[2]);
                    ConstruireTableResultatArticleZllist(4, listeChampArticleZLL[3], out dicoZoneLibreListe[3]);

                    //Pour les caractéristiques libres.
                    List<RGChampBase>[] listeChampArticleCL = new List<RGChampBase>[9];
                    // Nine free characteristics, zone number n stored at index n - 1, prepared
                    // through ConstructionArticleCaracLibre before the rows are read.
                    listeChampArticleCL[0] = ConstruireArticleCaracLibre(1, IterationExpedition.ChampsProduitCaracteristiqueLibreInterop(listeChamps, 1));
                    listeChampArticleCL[1] = ConstruireArticleCaracLibre(2, IterationExpedition.ChampsProduitCaracteristiqueLibreInterop(listeChamps, 2));
                    listeChampArticleCL[2] = ConstruireArticleCaracLibre(3, IterationExpedition.ChampsProduitCaracteristiqueLibreInterop(listeChamps, 3));
                    listeChampArticleCL[3] = ConstruireArticleCaracLibre(4, IterationExpedition.ChampsProduitCaracteristiqueLibreInterop(listeChamps, 4));
                    listeChampArticleCL[4] = ConstruireArticleCaracLibre(5, IterationExpedition.ChampsProduitCaracteristiqueLibreInterop(listeChamps, 5));
                    listeChampArticleCL[5] = ConstruireArticleCaracLibre(6, IterationExpedition.ChampsProduitCaracteristiqueLibreInterop(listeChamps, 6));
                    listeChampArticleCL[6] = ConstruireArticleCaracLibre(7, IterationExpedition.ChampsProduitCaracteristiqueLibreInterop(listeChamps, 7));
                    listeChampArticleCL[7] = ConstruireArticleCaracLibre(8, IterationExpedition.ChampsProduitCaracteristiqueLibreInterop(listeChamps, 8));
                    listeChampArticleCL[8] = ConstruireArticleCaracLibre(9, IterationExpedition.ChampsProduitCaracteristiqueLibreInterop(listeChamps, 9));

                    bool existChampCaracLibre = ImpressionExpedition.ExisterChampProduitCarac(listeChampArticleCL);

                    // Enrichment runs only if at least one list, free-list zone or free
                    // characteristic is requested. Otherwise the service rows go straight to
                    // sorting and merging.
                    if ((listeChampArticle != null && listeChampArticle.Count > 0) || (listeChampDocen != null && listeChampDocen.Count > 0) ||
                        (listeChampDocli != null && listeChampDocli.Count > 0) || (listeChampTransporteur != null && listeChampTransporteur.Count > 0) || (listeChampClient != null && listeChampClient.Count > 0) ||
                             (listeChampArtCondi != null && listeChampArtCondi.Count > 0) || (listeChampArtEmbal != null && listeChampArtEmbal.Count > 0) || (listeChampFamTiers != null && listeChampFamTiers.Count > 0) || existChampZoneLibreListe || existChampCaracLibre ||
                        (listeChampSocieteDocument != null && listeChampSocieteDocument.Count > 0))
                    {
                        ///////// Important : il faut charger les documents & les lignes dans l'ordre du dtrésultat, de manière à avoir la mise 
                        /////////    en cache de tout ce qui existe (d'où un temps de chargement ultra-court) !
                        ProduitBaseChargementEnum chargementProduit = ImpressionExpedition.DonnerProduitChargementEnum(listeChampArticle, existChampZoneLibreListe, existChampCaracLibre);

                        // Loading flags start at zero and only the parts that the requested fields
                        // need are ORed in. Carrier and client fields add Tiers because both read
                        // the document's third-party data.
                        DocumentChargementEnum chargementD = (DocumentChargementEnum)0;
                        if (listeChampDocen != null)
                        {
                            chargementD |= DocenBaseRGTransformation.ChargementEnum(listeChampDocen);
                        }
                        DocumentDetailChargementEnum chargementDL = (DocumentDetailChargementEnum)0;
                        if (listeChampDocli != null)
                        {
                            chargementDL |= DocliBaseRGTransformation.ChargementEnum(listeChampDocli);
                        }

                        if ((listeChampTransporteur != null && listeChampTransporteur.Count > 0) || (listeChampClient != null && listeChampClient.Count > 0))
                        {
                            chargementD |= DocumentChargementEnum.Tiers;
                        }

                        ProduitBaseChargementEnum chargementArtCondi = (ProduitBaseChargementEnum)0;
                        if (listeChampArtCondi != null)
                        {
                            chargementArtCondi |= ArticleBaseRGTransformation.ChargementEnum(listeChampArtCondi);
                        }

                        ProduitBaseChargementEnum chargementArtEmbal = (ProduitBaseChargementEnum)0;
                        if (listeChampArtEmbal != null)
                        {
                            chargementArtEmbal |= ArticleBaseRGTransformation.ChargementEnum(listeChampArtEmbal);
                        }

                        // Stays null when no carrier list exists, and the carrier block below is
                        // then skipped. A non-null list, even an empty one, gives a value.
                        TiersCst.TransporteurChargementEnum? chargementTransporteur = null;
                        if (listeChampTransporteur != null)
                        {
                            chargementTransporteur = TransporteurInteropBaseRGTransformation.ChargementEnum(listeChampTransporteur);
                        }

                        ClientChargementEnum chargementClient = (ClientChargementEnum)0;
                        if (listeChampClient != null)
                        {
                            chargementClient |= ClientBaseTransformation.ChargementEnum(listeChampClient);
                        }

                        Guid articleId = Guid.Empty;
                        // Rows that follow another row with the same parcel id get the same-parcel
                        // field forced to CODE_OUI. Example: parcel ids X, X, Y mark only the
                        // second X row. Only consecutive rows are compared, so the marking depends
                        // on the service's row order.
                        RGChampBase memeColis = IterationExpedition.DonnerChampParId(BordereauExpeditionBaseRGChampCst.MemeColis);
                        // The field is dropped when the iteration did not request its column,
                        // because writing to an absent column would throw.
                        if (memeColis != null && listeChamps.IndexOf(memeColis.NomRG) == -1)
                            memeColis = null;//On evite un plantage au cas ou le champ est paramétré dans le formulaire mais pas le formulaire

                        // Each lookup is checked right after it runs, and the first failure ends
                        // the whole loop. Later rows keep their raw service values and GlobalBr
                        // carries the error.
                        foreach (DataRow uneLigne in dtExpedition.Rows)
                        {
                            if (memeColis != null)
                            {
                                //Boîtes, sets, Lot associés
                                if (GuidHelper.IsEqual(articleId, (Guid)uneLigne[IterationChampReserve.ColisageId]))
                                {
                                    //On force que les valeurs manquantes soit Oui sur les boîtes suivantes.
                                    uneLigne.BeginEdit();
                                    uneLigne[memeColis.NomRG] = CommonCst.CODE_OUI;
                                    uneLigne.EndEdit();
                                }
                                articleId = (Guid)uneLigne[IterationChampReserve.ColisageId];
                            }


                            ProduitBase produit;
                            // The product is loaded through the base helper from the product id
                            // column. The fill calls below receive it even when it is null.
                            ChargerProduit(listeChampArticle, existChampZoneLibreListe, existChampCaracLibre, chargementProduit, uneLigne, IterationChampReserve.InteropProduitId, out produit);
                            if (!GlobalBr.IsSuccess)
                            {
                                break;
                            }
                            ArticleBaseRGTransformation.RenseignerColonnesInterop(uneLigne, listeChampArticle, produit, codeLangueDefaut);

                            ImpressionExpedition.RenseignerZoneLibreListe(1, listeChampArticleZLL[0], produit, dicoZoneLibreListe[0], uneLigne);
                            ImpressionExpedition.RenseignerZoneLibreListe(2, listeChampArticleZLL[1], produit, dicoZoneLibreListe[1], uneLigne);
                            ImpressionExpedition.RenseignerZoneLibreListe(3, listeChampArticleZLL[2], produit, dicoZoneLibreListe[2], uneLigne);
                            ImpressionExpedition.RenseignerZoneLibreListe(4, listeChampArticleZLL[3], produit, dicoZoneLibreListe[3], uneLigne);

                            RenseignerArticCaracLibre(1, listeChampArticleCL[0], produit, uneLigne);
                            RenseignerArticCaracLibre(2, listeChampArticleCL[1], produit, uneLigne);
                            RenseignerArticCaracLibre(3, listeChampArticleCL[2], produit, uneLigne);
                            RenseignerArticCaracLibre(4, listeChampArticleCL[3], produit, uneLigne);
                            RenseignerArticCaracLibre(5, listeChampArticleCL[4], produit, uneLigne);
                            RenseignerArticCaracLibre(6, listeChampArticleCL[5], produit, uneLigne);
                            RenseignerArticCaracLibre(7, listeChampArticleCL[6], produit, uneLigne);
                            RenseignerArticCaracLibre(8, listeChampArticleCL[7], produit, uneLigne);
                            RenseignerArticCaracLibre(9, listeChampArticleCL[8], produit, uneLigne);

                            ProduitBase produitCondi;
                            // The conditioning product comes from its own id column and its own
                            // loading flags, separately from the line's product.
                            ChargerArticCondi(listeChampArtCondi, chargementArtCondi, uneLigne, IterationChampReserve.InteropCondiProduitId, out produitCondi);
                            if (!GlobalBr.IsSuccess)
                            {
                                break;
                            }
                            ArticleBaseRGTransformation.RenseignerColonnesInterop(uneLigne, listeChampArtCondi, produitCondi, codeLangueDefaut);


                            ProduitBase produitEmbal;
                            // Convert.ToString returns an empty string for DBNull, so a row
                            // without a packaging product id is left unloaded instead of throwing
                            // on the Guid cast.
                            if (listeChampArtEmbal != null && listeChampArtEmbal.Count > 0 && !String.IsNullOrEmpty(Convert.ToString(uneLigne[IterationChampReserve.InteropEmbalProduitId], CultureInfo.InvariantCulture)))
                            {
                                produitEmbal = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId((Guid)uneLigne[IterationChampReserve.InteropEmbalProduitId], chargementArtEmbal, out br);
                                GlobalBr.Merge(br);
                            }
                            else
                            {
                                produitEmbal = null;
                            }
                            if (!GlobalBr.IsSuccess)
                            {
                                break;
                            }
                            ArticleBaseRGTransformation.RenseignerColonnesInterop(uneLigne, listeChampArtEmbal, produitEmbal, codeLangueDefaut);



                            DocumentBase Document;
                            // A document is needed for header, line, carrier and client fields.
                            // Rows without a document id get null, and the fill calls then receive
                            // null.
                            if ((listeChampDocen != null && listeChampDocen.Count > 0) ||
                                (listeChampDocli != null && listeChampDocli.Count > 0) ||
                                (listeChampTransporteur != null && listeChampTransporteur.Count > 0) ||
                                (listeChampClient != null && listeChampClient.Count > 0))
                            {
                                if (!String.IsNullOrEmpty(Convert.ToString(uneLigne[IterationChampReserve.DocumentId], CultureInfo.InvariantCulture)))
                                {
                                    Guid documentId = (Guid)uneLigne[IterationChampReserve.DocumentId];
                                    Document = InstanceFor<DocumentUIService>().DonnerDocumentBaseParId(
                                        documentId, chargementD, chargementDL, out br);
                                    GlobalBr.Merge(br);
                                }
                                else
                                    Document = null;
                            }
                            else
                                Document = null;
                            
                            if (!GlobalBr.IsSuccess)
                            {
                                break;
                            }

                            string nrIdentification = string.Empty;
                            if (Document != null)
                            {
                                // The client is read only to obtain its identification number for
                                // the header fields. Document.DocumentTiers is dereferenced here
                                // without a null check.
                                BusinessResult<Lanlavik.GC.GestionCom.Tiers.Client> client = InstanceFor<ClientUIService>().DonnerElement(Document.DocumentTiers.TiersId);
                                GlobalBr.Merge(client);

                                if (!GlobalBr.IsSuccess)
                                {
                                    break;
                                }
                                if (client.Value != null)
                                {
                                    nrIdentification = client.Value.NrIdentification;
                                }
                            }
                            // This object is passed for both provider parameters. The header
                            // transformation can then call back into the label, address and
                            // country lookups below, and those lookups use the address caches.
                            DocenBaseRGTransformation.RenseignerColonnesInterop(uneLigne, listeChampDocen, Document, this, this, nrIdentification);

                            // The matching line is found by a linear search on its id over the
                            // loaded document lines, and only the first match is used.
                            if (listeChampDocli != null && Document != null && !String.IsNullOrEmpty(Convert.ToString(uneLigne[IterationChampReserve.DocDetailId], CultureInfo.InvariantCulture)))
                            {
                                foreach (DocumentDetailBase docliLoop in Document.Lignes)
                                {
                                    if (GuidHelper.IsEqual(docliLoop.Id, (Guid)uneLigne[IterationChampReserve.DocDetailId]))
                                    {
                                        DocliBaseRGTransformation.RenseignerColonnesInterop(uneLigne, listeChampDocli, docliLoop, this);
                                        break;
                                    }
                                }
                            }

                            // Only rows without a document line get this label. It is the
                            // product's long label, or null when the product or its complement is
                            // missing.
                            if (articleLibelle && String.IsNullOrEmpty(Convert.ToString(uneLigne[IterationChampReserve.DocDetailId], CultureInfo.InvariantCulture)))
                                uneLigne[IterationChampReserve.LibarLib] = (produit != null && produit.ProduitComplementeInterop != null) ? produit.ProduitComplementeInterop.LibLong : null;

                            // A carrier is loaded only if carrier fields were requested and the
                            // document names a carrier. Its flags come from
                            // chargementTransporteur.
                            if (Document != null && Document.DocumentTiers != null && chargementTransporteur != null && !GuidHelper.IsNullOrEmpty(Document.DocumentTiers.TransporteurId))
                            {
                                TransporteurExpedition transporteurExpedition =
                                    InstanceFor<TransporteurExpeditionUIService>().
                                        ChargerTransporteurExpeditionParIdSuivantInfos(Document.DocumentTiers.
                                                                                          TransporteurId.Value,
                                                                                      chargementTransporteur.Value, out br);
                                GlobalBr.Merge(br);
                                if (!GlobalBr.IsSuccess)
                                {
                                    break;
                                }

                                TransporteurInteropBaseRGTransformation.RenseignerColonnesInterop(uneLigne, listeChampTransporteur, transporteurExpedition);

                                // With the company part loaded, the first Adresse carrier field
                                // gets the head-office address complement appended. If the field
                                // already holds text, a line break goes first. Example: "12 Main
                                // St" becomes "12 Main St" plus a new line plus "Building B". The
                                // breaks in this block leave only the field loop.
                                if ((chargementTransporteur.Value & TiersCst.TransporteurChargementEnum.Entreprise) == TiersCst.TransporteurChargementEnum.Entreprise)
                                {
                                    foreach (RGChampBase champTransporteur in listeChampTransporteur)
                                    {
                                        if (champTransporteur.NomId == TransporteurInteropBaseRGChampCst.Adresse)
                                        {
                                            Transporteur transporteur = InstanceFor<TransporteurUIService>().DonnerElement(transporteurExpedition.Id, out br);
                                            GlobalBr.Merge(br);
                                            if (!GlobalBr.IsSuccess || transporteur == null || transporteur.Entreprise == null || transporteur.Entreprise.Description == null || transporteur.Entreprise.Description.AdresseSiegeSocial == null || String.IsNullOrEmpty(transporteur.Entreprise.Description.AdresseSiegeSocial.Complement))
                                            {
                                                break;
                                            }

                                            if (! String.IsNullOrEmpty(uneLigne[champTransporteur.NomRG].ToString()))
                                            {
                                                uneLigne[champTransporteur.NomRG] += System.Environment.NewLine;
                                            }

                                            uneLigne[champTransporteur.NomRG] += transporteur.Entreprise.Description.AdresseSiegeSocial.Complement;

                                            break;
                                        }
                                    }
                                }
                            }

                            // The client is loaded with its own flags when client or client-family
                            // fields are requested. The family is then read through the client's
                            // family id, so no family is looked up without a client.
                            if ((listeChampClient != null && listeChampClient.Count > 0) || (listeChampFamTiers != null && listeChampFamTiers.Count > 0))
                            {
                                ClientBase clientExpedition;
                                if (Document != null && !GuidHelper.IsNullOrEmpty(Document.DocumentTiers.TiersId))
                                {
                                    clientExpedition = InstanceFor<ClientBaseUIService>().
                                        DonnerClientBaseParId(Document.
                                                                            DocumentTiers.TiersId, chargementClient,
                                                                       out br);
                                    GlobalBr.Merge(br);
                                    
                                    if (!GlobalBr.IsSuccess)
                                    {
                                        break;
                                    }
                                    
                                    ClientInteropBaseRGTransformation.RenseignerColonnesInterop(uneLigne, listeChampClient,
                                                                                                clientExpedition);
                                }
                                else
                                {
                                    clientExpedition = null;
                                }

                                if (listeChampFamTiers != null && listeChampFamTiers.Count > 0 && clientExpedition != null)
                                {
                                    FamilleTiers familleTiers =
                                        InstanceFor<FamTiersUIService>().DonnerElement(
                                            clientExpedition.FamTiersId, out br);
                                    GlobalBr.Merge(br);

                                    if (!GlobalBr.IsSuccess)
                                    {
                                        break;
                                    }

                                    FamtiBaseRGTransformation.RenseignerColonnesInterop(uneLigne, listeChampFamTiers,
                                                                                        familleTiers);
                                }
                            }

                            // The document's company is loaded only when company fields exist and
                            // the row carries a company id.
                            if (listeChampSocieteDocument != null && listeChampSocieteDocument.Count > 0
                                && !String.IsNullOrEmpty(Convert.ToString(uneLigne[IterationChampReserve.InteropSocieteDocumentId], CultureInfo.InvariantCulture)))
                            {
                                Guid societeId = (Guid)uneLigne[IterationChampReserve.InteropSocieteDocumentId];
                                EntrepriseFacturante societe = this.EntrepriseFacturanteUIService.DonnerElement(societeId, out br);
                                GlobalBr.Merge(br);

                                if (!GlobalBr.IsSuccess)
                                {
                                    break;
                                }

                                SocieteInteropBaseRGTransformation.RenseignerColonnesInterop(uneLigne, listeChampSocieteDocument, societe);
                            }
                        }

                        // Commits the edits made while filling the rows. This resets their row
                        // state to unchanged before the view is sorted and copied.
                        dtExpedition.AcceptChanges();
                    }

                    //On renseigne le ligneOrdre pour pouvoir tout reprendre
                    RenseignerOrdreTri(iterations, dtExpedition);

                    //On Consolide le DT
                    return ConsoliderTableResultat(dtExpedition);
                }
                else
                {
                    // A failed service load yields an empty table with invariant culture, so the
                    // report receives no rows instead of a null reader.
                    return new DataTable {Locale = CultureInfo.InvariantCulture};
                }
            }
            finally
            {
                // Also covers the case where an exception leaves the method early.
                if (dtExpedition != null)
                {
                    dtExpedition.Dispose();
                }
            }
        }

        /// <summary>Renseigne l'ordre de tri de la vue par défaut du datatable.</summary>
        private void RenseignerOrdreTri(Iteration iterations, DataTable dtExpedition)
        {

            // Builds the DataView sort expression from the iteration's sort descriptions, joined
            // by commas. Each special sort key is expanded into several columns, and every column
            // in the expansion gets the DESC suffix when the direction is descending. Example: the
            // document key descending gives TypeDocument DESC, NrDocument DESC, Societe DESC.
            StringBuilder ordreTri = new StringBuilder();
            if (iterations.SortDescriptions != null)
            {
                foreach (Lanlavik.Reporting.Data.ReportDescription.SortDescription sortDescription in iterations.SortDescriptions)
                {
                    string descendant = sortDescription.SortDirection == SortDirection.Descending ? " DESC " : string.Empty;
                    if (ordreTri.Length != 0)
                    {
                        ordreTri.Append(@", ");
                    }

                    if (String.Compare(sortDescription.FieldName, IterationChampReserve.BordExpedTriDocument, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        ordreTri.AppendFormat(CultureInfo.InvariantCulture, " {0}{3}, {1}{3}, {2}{3}", IterationChampReserve.TypeDocument, IterationChampReserve.NrDocument, IterationChampReserve.Societe, descendant);
                    }
                    else if (String.Compare(sortDescription.FieldName, IterationChampReserve.BordExpedTriArticleEmballageTitreMvt, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        ordreTri.AppendFormat(CultureInfo.InvariantCulture, " {0}{3}, {1}{3}, {2}{3}", IterationChampReserve.CodeArticle, IterationChampReserve.Emballage, IterationChampReserve.BordExpedTypeTitre, descendant);
                    }
                    else if (String.Compare(sortDescription.FieldName, IterationChampReserve.BordExpedTriTiersLivre, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        ordreTri.AppendFormat(CultureInfo.InvariantCulture, " AdresLiv_Tiers {3}, {0}{3}, {1}{3}, {2}{3}", IterationChampReserve.TypeDocument, IterationChampReserve.NrDocument, IterationChampReserve.Societe, descendant);
                    }
                    else if (String.Compare(sortDescription.FieldName, IterationChampReserve.BordExpedTriTransporteur, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        ordreTri.AppendFormat(CultureInfo.InvariantCulture, " Docen_Trans {3}, {0}{3}, {1}{3}, {2}{3}", IterationChampReserve.TypeDocument, IterationChampReserve.NrDocument, IterationChampReserve.Societe, descendant);
                    }
                    else
                    {
                        // Any other field formats the DataColumn found under the sort field name.
                        ordreTri.AppendFormat(CultureInfo.InvariantCulture, " {0}{1}", dtExpedition.Columns[sortDescription.FieldName], descendant);
                    }
                }
            }

            if (ordreTri.Length != 0)
            {
                // The sort is set on DefaultView, which ConsoliderTableResultat reads through
                // ToTable, so it decides which rows are consecutive when they are merged.
                dtExpedition.DefaultView.Sort = ordreTri.ToString();
                dtExpedition.DefaultView.ApplyDefaultSort = true;
            }
        }
        #endregion
        
        #region Méthodes pour l'impression
        /// <summary>Imprimer</summary>
        public RetourImpressionExpedition Imprimer(Guid expeditionId, List<Guid> ordreTriDocumentId, List<Guid> ordreTriColisageId, String cheminFichierPdf, ReportGInfoRetour infoRetourGroupee, bool estImpressionGroupee, out BusinessResult br)
        {
            // Prints or exports the slip for one expedition and returns the destination settings
            // for reuse. A grouped run passes the previous result back in infoRetourGroupee, so
            // the dialog is shown only once. The printer and file name changed for this run are
            // restored before returning.
            RetourImpressionExpedition retour = new RetourImpressionExpedition();
            string nomImprimanteOrigine, nomFichierOrigine = string.Empty;
            // These fields must be set before any load. DonnerExpeditionId and the sort-list
            // accessors read them here and again inside the render callbacks.
            _expeditionId = expeditionId;
            _ordreTriDocumentId = ordreTriDocumentId;
            _ordreTriColisageId = ordreTriColisageId;

            // Loads the unique header fields of the expedition. A failure is kept in GlobalBr and
            // later prevents printing.
            ChampsUniques = ImpressionExpeditionInteropServiceProxy.Instance.ChargerInfosChampsUnique(DonnerExpeditionId(), DonnerOrdreTriDocumentId(), out br);
            GlobalBr.Merge(br);

            //Charger les infos pour la forme.
            BusinessResult br1;
            ReportGChoixImpression retourChoixImpression = new ReportGChoixImpression();
            retourChoixImpression.TypeForme = TypFormExpedition;

            ParamExped paramPourImp;
            // If the parameters fail to load, the form code and copy count stay unset.
            // paramPourImp is still passed on to NomImprimanteFormExpedition, which accepts null.
            paramPourImp = ServiceProviderHelper<IParamExpedService>.Instance.Charger(out br1);
            GlobalBr.Merge(br1);
            if (GlobalBr.IsSuccess)
            {
                retourChoixImpression.CodeForme = CodeFormExpedition(paramPourImp);
                retourChoixImpression.NbExemplaires = NbExemplaires(paramPourImp);
                // In a grouped run the user cannot change the form or the number of copies, so
                // every expedition is printed alike.
                if (estImpressionGroupee)
                {
                    retourChoixImpression.EstCodeFormeDesactive = true;
                    retourChoixImpression.EstNbExemplaireDesactive = true;
                }
            }

            //Ouverture de la fenêtre d'impression
            if (GlobalBr.IsSuccess)
            {
                // There are three paths. With no shared settings and no PDF path, the choice
                // dialog opens. With a PDF path, an export is built without any dialog. With
                // shared settings, they are reused with this form's code.
                if (infoRetourGroupee == null)
                {
                    if (string.IsNullOrEmpty(cheminFichierPdf))
                    {
                        InfoRetour = ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(retourChoixImpression, out br1);
                        infoRetourGroupee = InfoRetour;
                        GlobalBr.Merge(br1);
                    }
                    else
                    {
                        InfoRetour = new ReportGInfoRetour();
                        InfoRetour.CodeForm = retourChoixImpression.CodeForme;
                        // The PDF path is split into a folder with a trailing separator and a file
                        // name. Example: folder/slip.pdf gives folder/ and slip.pdf.
                        InfoRetour.CheminFichierExport = Path.GetDirectoryName(cheminFichierPdf) + Path.DirectorySeparatorChar;
                        InfoRetour.NomFichier = Path.GetFileName(cheminFichierPdf);
                        InfoRetour.TypeExportFichier = ReportGInfoRetourTypeExportFichier.Pdf;
                        InfoRetour.Destination = ReportGInfoRetourDestination.Exporter;
                        InfoRetour.Abandon = false;
                        infoRetourGroupee = InfoRetour;
                    }
                }
                else
                {
                    InfoRetour = infoRetourGroupee;
                    InfoRetour.CodeForm = retourChoixImpression.CodeForme;
                    
                    if (InfoRetour.Destination == ReportGInfoRetourDestination.Exporter)
                    {
                        nomFichierOrigine = infoRetourGroupee.NomFichier;
                        // In a grouped export each form type writes its own file. Example:
                        // export.pdf becomes the form type, an underscore and export.pdf. The
                        // original name is restored at the end.
                        InfoRetour.NomFichier = retourChoixImpression.TypeForme + "_" + InfoRetour.NomFichier;
                    }
                }
                
            }
            nomImprimanteOrigine = InfoRetour != null ? InfoRetour.NomImprimante : null;
            // Only a grouped run switches to the form's own printer, and only when it differs from
            // the chosen one, ignoring case.
            if (InfoRetour != null && String.Compare(InfoRetour.NomImprimante, NomImprimanteFormExpedition(paramPourImp), StringComparison.OrdinalIgnoreCase) != 0 && estImpressionGroupee)
            {
                InfoRetour.NomImprimante = NomImprimanteFormExpedition(paramPourImp);
            }

            //Impression du document
            if (GlobalBr.IsSuccess && InfoRetour != null && !InfoRetour.Abandon && !String.IsNullOrEmpty(InfoRetour.CodeForm))
            {
                ImpressionGestionComChampUniqueRG imprChampBase = new ImpressionGestionComChampUniqueRG();
                imprChampBase.DtEdition = DateTime.Now;
                imprChampBase.SocieteId = InfosDomaine.SocieteId;

                RenseignerInfoBase(imprChampBase);

                // The events are attached before ImprimerDocumentVers, which raises them during
                // rendering. The table is therefore built at that moment, and the document is
                // disposed right after.
                using (DocumentRender document = new DocumentRender())
                {
                    Lanlavik.Reporting.Data.Behaviors.Request.DataSourceRequestBehavior data = new Lanlavik.Reporting.Data.Behaviors.Request.DataSourceRequestBehavior();
                    data.NeedReport += RequestBehavior_NeedReport;
                    data.NeedUniqueFieldsData += RequestBehavior_NeedUniqueFieldsData;
                    data.NeedIterationData += RequestBehavior_NeedIterationData;
                    document.RequestBehaviors.Add(data);

                    ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(document, InfoRetour, out br1);
                }

                GlobalBr.Merge(br1);
                // The flag is set only for destinations other than the printer; for printing it
                // keeps the value from a new RetourImpressionExpedition.
                if (InfoRetour.Destination != ReportGInfoRetourDestination.Imprimer)
                {
                    retour.EstImpressionCorrect = true;
                }
            }

            // The returned result is a new object holding everything merged into GlobalBr,
            // including the failures of the render callbacks.
            br = new BusinessResult();
            br.Merge(GlobalBr);

            if (InfoRetour != null)
            {
                InfoRetour.NomImprimante = nomImprimanteOrigine;
            }
            // Puts back the file name of the shared settings, so the next expedition of a grouped
            // run applies its prefix to the original name.
            if (!String.IsNullOrEmpty(nomFichierOrigine))
            {
                infoRetourGroupee.NomFichier = nomFichierOrigine;
            }
            retour.InfoRetour = infoRetourGroupee;

            return retour;
        }

        /// <summary>
        /// Only the root iteration named CONTENUCOLIS and the associated-article iteration get
        /// data. Any other iteration request leaves DataSource unset.
        /// </summary>
        private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {
            //Si itération sur la racine, il faut mettre le datareader sur l'itérateur racine
            if (e.Iteration.IsRoot && e.Iteration.Name == "CONTENUCOLIS")
            {
                e.DataSource = new DataTableReader(ConstruireTableResultat(e.Iteration));
            }
            else if (e.Iteration.Name == NomIterationArtAss)
            {
                e.DataSource = new DataTableReader(ConstruireTableArticleAssocie(e.Iteration));
            }
        }

        /// <summary>
        /// Fields that AssignedUniqueField does not handle are filled from the company by data
        /// column name, and unknown names are left untouched. The loop stops once GlobalBr has
        /// failed.
        /// </summary>
        private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            foreach (FieldData fieldData in e.FieldsData)
            {
                //méthode pour remplir tous les champs unique d'une valeur fixe par défaut
                if (!AssignedUniqueField(fieldData))
                {
                    if (!GlobalBr.IsSuccess)
                    {
                        break;
                    }

                    switch (fieldData.Field.DataColumnName)
                    {
                        case "Socie_Code":
                            fieldData.Value = Societe.Dossier.Code;
                            break;
                        case "Socie_Lib":
                            fieldData.Value = EntrepriseFacturanteRules.DonnerRaisonSociale(Societe);
                            break;
                        case "Socie_NrTva":
                            fieldData.Value = Societe.Dossier.Entreprise.NrTvaIntracommunautaire;
                            break;
                        case "Socie_NrAccise":
                            fieldData.Value = EntrFisc.NrAccise;
                            break;
                        case "Socie_NrSiret":
                            fieldData.Value = EntrepriseFacturanteRules.DonnerSiret(Societe);
                            break;
                        case "Socie_Siren":
                            fieldData.Value = Societe.Dossier.Entreprise.Siren;
                            break;
                        case "Socie_Nr_Ape":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.CodeApe2;
                            break;
                        case "Socie_Capital":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.MontantCapital;
                            break;
                        case "Socie_NomCommercial":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.NomCommercial;
                            break;
                        case "AdresSocie_Lib":
                            // This label joins the address line and its complement with a fixed
                            // carriage return and line feed, and always adds the separator even
                            // when the complement is empty.
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse + "\r\n" + Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Complement;
                            break;
                        case "AdresSocie_Cp":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.CodePostal;
                            break;
                        case "AdresSocie_Commu":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Commune;
                            break;
                        case "AdresSocie_Pays":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays;
                            break;
                        case "AdresSocie_Tel1":
                            fieldData.Value = ((Lanlavik.CFGIP.General.Tiers.Tiers)Societe.Dossier.Entreprise).Coordonnees.TelephoneFixe;
                            break;
                        case "AdresSocie_Tel2":
                            fieldData.Value = ((Lanlavik.CFGIP.General.Tiers.Tiers)Societe.Dossier.Entreprise).Coordonnees.TelephonePortable;
                            break;
                        case "AdresSocie_Tel3":
                            // Pas de champ d'adresse tel3
                            fieldData.Value = string.Empty;
                            break;
                        case "AdresSocie_Fax1":
                            fieldData.Value = ((Lanlavik.CFGIP.General.Tiers.Tiers)Societe.Dossier.Entreprise).Coordonnees.TelephoneFax;
                            break;
                        case "AdresSocie_Fax2":
                            // Pas de champ d'adresse fax2
                            fieldData.Value = string.Empty;
                            break;

                        case "AdresSocie_cAdresseSansLeNom":
                            // Address without the name: the address line, then the complement on
                            // its own line if present, then a line holding the postal code and a
                            // space (when present) followed by the town. Example: 1 Main St /
                            // Building B / 75000 Town.
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse +
                            ((!string.IsNullOrEmpty(Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Complement)) ? (Environment.NewLine + Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Complement) : string.Empty) +
                            Environment.NewLine +
                            ((!string.IsNullOrEmpty(Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.CodePostal)) ? (Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.CodePostal + " ") : string.Empty) +
                            Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Commune;
                            break;
                        case "AdresSocie_AdresseSeule":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse;
                            break;
                        case "AdresSocie_AdresseComplementSeul":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Complement;
                            break;
                        case "AdresSocie_CPDistrib":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.CodePostalBureauDistrib;
                            break;
                        case "AdresSocie_CommuneDistrib":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.CommuneBureauDistrib;
                            break;
                        case "AdresSocie_Cedex":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Cedex;
                            break;
                        case "AdresSocie_BP":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.BoitePostale;
                            break;
                        case "AdresSocie_Province":
                            fieldData.Value = Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Province;
                            break;

                    }
                }
            }
        }

        /// <summary>
        /// Uses the form code chosen for this run, or the first form of the slip type as a
        /// fallback. On a failed load the stream is not set and the error goes to GlobalBr, which
        /// Imprimer merges into its result.
        /// </summary>
        private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
        {
            BusinessResult br;
            string codeForm = !String.IsNullOrEmpty(InfoRetour.CodeForm) ? InfoRetour.CodeForm : CodeFormExpedition(null);
            Stream reportStream = FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(TypFormExpedition, codeForm, out br);
            if (br.IsSuccess)
            {
                e.ReportStream = reportStream;
                e.ReportName = codeForm;
            }
            else
            {
                GlobalBr.Merge(br);
            }
        }
        #endregion

        #region Articles associés
        /// <summary>
        /// The helper is created for this expedition with the current context and disposed once the
        /// table is built. It receives the column names that link rows to documents and lines, and
        /// it merges its errors into GlobalBr.
        /// </summary>
        private DataTable ConstruireTableArticleAssocie(Iteration iterations)
        {
            using (ImpressionExpeditionArticleAssocie impressionExpAss = new ImpressionExpeditionArticleAssocie(DonnerExpeditionId(), Context))
            {
                return impressionExpAss.ConstruireTableArticleAssocie(iterations, IterationChampReserve.DocumentId, IterationChampReserve.DocDetailId, GlobalBr);
            }
        }
        #endregion



        #region Méthodes de l'interface IDocenBaseRGTransformationFournisseurDonnees

        /// <summary>Donner le libellé d'une ligne de l'itération ZONE pour le code donné en paramètre pour le champ ZON_1.</summary>
        public String GetLibelleZoneLibre1(String codeZoneLibre1)
        {
            // This lookup and the ones below share one pattern: an empty key returns null without
            // a call. A null item, or an accumulated GlobalBr failure from any earlier step, also
            // gives null.
            if (!String.IsNullOrEmpty(codeZoneLibre1))
            {
                BusinessResult br;
                ZoneLibreListeLigne zoneLibreListeLigne1 = InstanceFor<ZoneLibreListeLigne1UIService>().DonnerElement(codeZoneLibre1, out br);
                GlobalBr.Merge(br);

                if (GlobalBr.IsSuccess && zoneLibreListeLigne1 != null)
                {
                    return zoneLibreListeLigne1.Libelle;
                }
            }
            return null;
        }

        /// <summary>Donner le libellé d'une ligne de l'itération ZONE pour le code donné en paramètre pour le champ ZON_2.</summary>
        public String GetLibelleZoneLibre2(String codeZoneLibre2)
        {
            if (!String.IsNullOrEmpty(codeZoneLibre2))
            {
                BusinessResult br;
                ZoneLibreListeLigne zoneLibreListeLigne2 = InstanceFor<ZoneLibreListeLigne2UIService>().DonnerElement(codeZoneLibre2, out br);
                GlobalBr.Merge(br);

                if (GlobalBr.IsSuccess && zoneLibreListeLigne2 != null)
                {
                    return zoneLibreListeLigne2.Libelle;
                }
            }
            return null;
        }

        /// <summary>Donner le libellé d'un lot.</summary>
        public String GetLibelleLot(Guid? lotId)
        {
            // Returns the lot number of the lot. A null or empty id returns null without a service
            // call.
            if (!GuidHelper.IsNullOrEmpty(lotId))
            {
                BusinessResult br;
                Lot lot = InstanceFor<LotUIService>().DonnerElement(lotId.Value, out br);
                GlobalBr.Merge(br);

                if (GlobalBr.IsSuccess && lot != null)
                {
                    return lot.NrLot;
                }
            }
            return null;
        }

        /// <summary>Donner le code d'un tiers.</summary>
        public String DonnerCodeTiers(Guid tiersId)
        {
            // Returns the code of the third party, read through the third-party service.
            if (!GuidHelper.IsNullOrEmpty(tiersId))
            {
                BusinessResult br;
                Lanlavik.GC.GestionCom.Tiers.Tiers tiers = InstanceFor<TiersUIService>().DonnerElement(tiersId, out br);
                GlobalBr.Merge(br);

                if (GlobalBr.IsSuccess && tiers != null)
                {
                    return tiers.Code;
                }
            }
            return null;
        }

        /// <summary>Donner le PaysLibelle.</summary>
        public String DonnerPaysLibelle(String codePaysISO)
        {
            if (!string.IsNullOrEmpty(codePaysISO))
            {
                BusinessResult br;
                Pays pays = InstanceFor<PaysUIService>().DonnerElement(codePaysISO, out br);
                GlobalBr.Merge(br);

                if (GlobalBr.IsSuccess && pays != null)
                {
                    return pays.Libelle;
                }
            }
            return null;
        }

        /// <summary>Donner le titre.</summary>
        public String DonnerTitreLibelle(String codeTitre)
        {
            if (!string.IsNullOrEmpty(codeTitre))
            {
                // The title is read through a probe object that carries only the code.
                BusinessResult<Titre> brTitre = InstanceFor<ParametresTiersBusinessDataProvider>().LireTitre(new Titre { Code = codeTitre });
                GlobalBr.Merge(brTitre);

                if (GlobalBr.IsSuccess && brTitre.Value != null)
                {
                    return brTitre.Value.Libelle;
                }
            }
            return null;
        }

        /// <summary>Donner le TypePort libellé.</summary>
        public String DonnerTypePortLibelle(String codeTypePort)
        {
            if (!String.IsNullOrEmpty(codeTypePort))
            {
                BusinessResult br;
                TypePort typePort = InstanceFor<TypePortUIService>().DonnerElement(codeTypePort, out br);
                GlobalBr.Merge(br);

                if (GlobalBr.IsSuccess && typePort != null)
                {
                    return typePort.Libelle;
                }
            }
            return null;
        }

        /// <summary>Donner le pays de la société.</summary>
        public String DonnerPaysSociete(Guid societeId)
        {
            // Success is tested on this call's own result, not on GlobalBr. An earlier failure
            // therefore does not blank the country, although the failure of this call is still
            // merged.
            BusinessResult br;
            EntrepriseFacturante societeDeFacturation = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(societeId, out br);
            GlobalBr.Merge(br);

            if (br.IsSuccess && societeDeFacturation != null)
            {
                return societeDeFacturation.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays;
            }
            return null;
        }

        /// <summary>Donner l'adresse de la société.</summary>
        public Adresse DonnerAdresseSociete(Guid societeId)
        {
            // Returns the head-office address of the billing company, provided GlobalBr is still
            // successful.
            BusinessResult br;
            EntrepriseFacturante societeDeFacturation = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(societeId, out br);
            GlobalBr.Merge(br);

            if (GlobalBr.IsSuccess && societeDeFacturation != null)
            {
                return societeDeFacturation.Dossier.Entreprise.Description.AdresseSiegeSocial;
            }
            return null;
        }
        #endregion

        #region Zones libres document
        /// <summary>
        /// No empty-code check here: the service result is returned as given, even when the call
        /// failed.
        /// </summary>
        public ZoneLibreListeLigne DonnerZoneLibreListeDocument(string code)
        {
            BusinessResult br;
            ZoneLibreListeLigne zoneLibreListeDocument = InstanceFor<ZoneLibreListeDocumentUIService>().DonnerElement(code, out br);
            GlobalBr.Merge(br);

            return zoneLibreListeDocument;
        }
        #endregion

        #region OverrideEnvironnement

        /// <summary>
        /// Overrides the base accessor so that the base class reads the expedition set by Imprimer.
        /// </summary>
        protected override Guid DonnerExpeditionId()
        {
            return _expeditionId;
        }

        protected override List<Guid> DonnerOrdreTriDocumentId()
        {
            return _ordreTriDocumentId;
        }

        /// <summary>
        /// Gives the parcel order used by RenvoyerDtResultatService.
        /// </summary>
        protected List<Guid> DonnerOrdreTriColisageId()
        {
            return _ordreTriColisageId;
        }
        #endregion

        #region Gestion des adresses de livraison et de facturation
        /// <summary>
        /// Created on first use and kept for the lifetime of this object, so the addresses stay
        /// cached across all rows and callbacks.
        /// </summary>
        private Dictionary<Guid, Adresse> DocenFac
        {
            get
            {
                if (_docenFac == null)
                {
                    _docenFac = new Dictionary<Guid, Adresse>();
                }

                return _docenFac;
            }
        }

        private Dictionary<Guid, Adresse> DocenLiv
        {
            get
            {
                if (_docenLiv == null)
                {
                    _docenLiv = new Dictionary<Guid, Adresse>();
                }

                return _docenLiv;
            }
        }
        
        /// <summary>Donner l'adresse de livraison d'un document.</summary>
        public Adresse DonnerAdresseLivraison(Guid documentId)
        {
            // The cache is checked first. On a miss the address is loaded and stored even when it
            // is null after a failure. Example: a document whose load failed returns null on every
            // later call without a new request.
            Adresse adresseLivraison;

            if (!DocenLiv.TryGetValue(documentId, out adresseLivraison))
            {
                BusinessResult<Adresse> br = DocumentInteropServiceProxy.Instance.ChargerAdresseLivraisonDocument(documentId);
                GlobalBr.Merge(br);

                adresseLivraison = br.Value;
                DocenLiv.Add(documentId, adresseLivraison);
            }

            return adresseLivraison;
        }

        /// <summary>Donner l'adresse de facturation d'un document.</summary>
        public Adresse DonnerAdresseFacturation(Guid documentId)
        {
            // Same caching as the delivery address, with its own dictionary so the two kinds of
            // address never mix for one document id.
            Adresse adresseFac;

            if (!DocenFac.TryGetValue(documentId, out adresseFac))
            {
                BusinessResult<Adresse> br = DocumentInteropServiceProxy.Instance.ChargerAdresseFacturationDocument(documentId);
                GlobalBr.Merge(br);

                adresseFac = br.Value;
                DocenFac.Add(documentId, adresseFac);
            }

            return adresseFac;
        }
        #endregion
    }
}
