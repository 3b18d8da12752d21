/*
 * Turns one bottling record (MisesBt) into the records other modules store: a stock movement with
 * its detail lines, a declarative excise movement (MvtComptaMat) spread over several registers,
 * empty-bottle lots, cellar interventions for the bottling and its losses, and a miscellaneous
 * movement. Every method is static and reads its reference data from a provider object passed in,
 * writing into targets it builds or receives. Unit-conversion errors are gathered in
 * BusinessResult objects instead of being thrown. Many stock and excise lines are deep copies of a
 * base line whose register, direction or nature is then overridden, so fields set on the base
 * before a copy are inherited by that copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Produit = Lanlavik.GC.GestionCom.Produits.Produit;
using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Has no fields and every member is static, so a call sees only its arguments and the provider
    /// data they carry.
    /// </summary>
    public class MisesBtTransformation
    {
        #region Transfert Mises B.T. vers Mvt Stock

        /// <summary>
        /// Méthode de transformation d'un objet MisesBt en un objet MvtStock
        /// </summary>
        /// <param name="miseATransformer">L'object a transformé</param>
        /// <param name="fournisseurDonnees">Objet fournissuer de données necessaires à la transformation</param>
        /// <param name="businessResult">Le BusinessResult à mettre à jour</param>
        /// <returns>Et de retour la variable MvtStock complété</returns>
        public static MvtStock MisesBtVersMvtStockTransformation(MisesBt miseATransformer
                                                                , FournisseurMisesBtMvtComptaMat fournisseurDonnees
                                                                , Guid? mvtComptaMatId
                                                                , BusinessResult businessResult
                                                                , bool estLogicielCuve)
        {
            // The bottling, the provider and the result are read below without further null
            // checks, so all three are required; mvtComptaMatId may be null and is only copied
            // onto the header.
            Requires.NotNull(miseATransformer, "miseATransformer");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(businessResult, "businessResult");

            // The header takes the bottling's own MvtStockId, comment, date and piece number,
            // while its nature is always MiseEnBouteille whatever the bottling holds.
            MvtStock mvtStock = new MvtStock();
            mvtStock.MvtStockId = miseATransformer.MvtStockId;
            mvtStock.Commentaire = miseATransformer.Commentaire;
            mvtStock.Dt = miseATransformer.Dt;
            mvtStock.MvtStockNatureId = StockCst.MvtStockNatureCode.MiseEnBouteille;
            mvtStock.NrPiece = miseATransformer.NrPiece;
            mvtStock.MvtComptaMatId = mvtComptaMatId;

            // With no products or no conditionings loaded in the provider, no detail line is built
            // and the bare header goes straight to the final control at the end of the method.
            if (fournisseurDonnees.DicoProduit.Count != 0 && fournisseurDonnees.DicoConditionnement.Count != 0)
            {
                // brConversion is the out slot shared by every unit conversion below; each call is
                // followed at once by a Merge into businessResult, so no conversion error is
                // overwritten by the next one.
                BusinessResult brConversion;
                //Alcool pur produit utilisé qui va au sec
                MvtStockDetail mvtStockDetailUtilise = new MvtStockDetail();

                Produit produitUtilise = fournisseurDonnees.ProduitUtilise(miseATransformer.ProduitUtiliseId);
                // The used-bulk lines are built for every VinAlc type except beer, and beer still
                // gets them when EstPaiementMiseBt is set; beer not paid at bottling goes straight
                // to the bottled lines.
                VinAlc vinAlcUtilise = fournisseurDonnees.VinAlcUtiliseDuProduit(produitUtilise.Id);

                //Pour les vracs on ignore les bieres, pour les non paiement de droits
                if (vinAlcUtilise.TypeVinAlcId.Value != ParametreCst.TypeVinAlcCode.Biere || vinAlcUtilise.EstPaiementMiseBt)
                {
                    // The line is added to the movement before its fields are set; being a
                    // reference, the values filled afterwards show in the collection. It is also
                    // the template for the liqueur, pure-alcohol and beer copies below, so every
                    // field set on it before those copies is inherited by them.
                    mvtStock.MvtStockDetail.Add(mvtStockDetailUtilise);
                    mvtStockDetailUtilise.Dt = miseATransformer.Dt;
                    mvtStockDetailUtilise.SocieteId = miseATransformer.SocieteId;
                    mvtStockDetailUtilise.DepotId = miseATransformer.ProduitUtiliseDepotId;
                    mvtStockDetailUtilise.EmplacementId = miseATransformer.EmplacementUtiliseId;
                    mvtStockDetailUtilise.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    //récupère le couple conditionnement Emballage
                    Conditionnement condiUtilise = null;
                    Emballage emballageUtilise = null;
                    // Bulk products use the provider's bulk conditioning and no packaging;
                    // packaged products take the conditioning and packaging named on the product
                    // record. The pair feeds Centilisation and every volume-to-quantity conversion
                    // below.
                    if (String.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal))
                    {
                        //pdt vrac
                        condiUtilise = fournisseurDonnees.CondiVrac();
                        emballageUtilise = null;
                    }
                    else
                    {
                        //pdt conditionné
                        condiUtilise = fournisseurDonnees.CondiUtilise(produitUtilise.CondiProduitId);
                        emballageUtilise = fournisseurDonnees.EmballageUtilise(produitUtilise.EmballageId);
                    }
                    // The synchronisation state is Sync when estLogicielCuve is true and ASync
                    // otherwise; the copies made from this line keep that state.
                    if (estLogicielCuve)
                    {
                        mvtStockDetailUtilise.EtatSynchroId = StockCst.EtatSynchroMvtStock.Sync;
                    }
                    else
                    {
                        mvtStockDetailUtilise.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                    }
                    mvtStockDetailUtilise.CondiId = condiUtilise.Id;
                    mvtStockDetailUtilise.Centilisation = condiUtilise.Volume;
                    mvtStockDetailUtilise.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    mvtStockDetailUtilise.LotId = miseATransformer.LotUtiliseId;
                    mvtStockDetailUtilise.MillesimeId = miseATransformer.MillesimeId;
                    mvtStockDetailUtilise.CuveeId = miseATransformer.CuveeUtiliseId;
                    // The used bulk leaves stock; the copies made from this line all set their own
                    // direction explicitly.
                    mvtStockDetailUtilise.MvtStockSensId = StockCst.MvtStockSensCode.Sortie; //Sortie
                    mvtStockDetailUtilise.ProduitId = miseATransformer.ProduitUtiliseId;
                    mvtStockDetailUtilise.Degre = miseATransformer.Degre;
                    //enlève les ecart
                    decimal volEcarts = 0;
                    // Gaps (Ecarts) are subtracted from the used volume, while liqueur and
                    // additional-product volumes are summed together into volLiqueur and added
                    // back.
                    foreach (MisesBtEcarts laLigneEcart in miseATransformer.Ecarts)
                    {
                        volEcarts += laLigneEcart.Volume;
                    }
                    decimal volLiqueur = 0;
                    foreach (MisesBtLiqueur laLigneLiqueur in miseATransformer.Liqueurs)
                    {
                        volLiqueur += laLigneLiqueur.Volume;
                    }
                    foreach (MisesBtProduitAdditionnel laLigneAdditionnel in miseATransformer.ProduitsAdditionnels)
                    {
                        volLiqueur += laLigneAdditionnel.Volume;
                    }
                    // Example: VolUtilise 1000, gaps 30, liqueurs 10 and additional products 5
                    // give 1000 - 30 + 15 = 985 leaving stock on this line.
                    mvtStockDetailUtilise.Volume = miseATransformer.VolUtilise - volEcarts + volLiqueur;
                    // For bulk the stock quantity is the volume itself in the volume unit;
                    // otherwise the volume is converted into the product's stock unit from the
                    // conditioning volume and packaging count, with 0 and a null code passed when
                    // either is missing.
                    if (String.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal))
                    {
                        mvtStockDetailUtilise.Quantite = System.Convert.ToDouble(mvtStockDetailUtilise.Volume);
                        mvtStockDetailUtilise.UniteStockId = StockCst.UniteStockCode.Volume;
                    }
                    else
                    {
                        mvtStockDetailUtilise.Quantite = StockRules.ConvVolumeVersQtStock(mvtStockDetailUtilise.Volume, produitUtilise.UniteStockId,
                                                                        condiUtilise == null ? 0 : condiUtilise.Volume, condiUtilise == null ? null : condiUtilise.Code,
                                                                        emballageUtilise == null ? 0 : emballageUtilise.QtColis, emballageUtilise == null ? null : emballageUtilise.Code,
                                                                        out brConversion);
                        // The conversion result is merged before the unit is set, so a failed
                        // conversion still leaves a line carrying the product's unit and whatever
                        // quantity the conversion returned.
                        businessResult.Merge(brConversion);
                        mvtStockDetailUtilise.UniteStockId = produitUtilise.UniteStockId;
                    }

                    //Contenants
                    if (miseATransformer.ListeContenantId != null && miseATransformer.ListeContenantId.Count > 0)
                    {
                        // Container ids are copied before any clone is made, so the liqueur,
                        // pure-alcohol and beer copies carry the same containers.
                        foreach (Guid contenantId in miseATransformer.ListeContenantId)
                        {
                            mvtStockDetailUtilise.ListeContenantId.Add(contenantId);
                        }
                    }

                    if (volLiqueur > 0)
                    {
                        // When liqueurs or additional products were added back above, a copy of
                        // the used line re-enters exactly that volume, so the net exit on the bulk
                        // stays VolUtilise minus gaps. Example: 985 out and 15 in leave 970 out.
                        // Its quantity is simply the volume as a double.
                        MvtStockDetail mvtStockDetailLiqueurs = CloneableManager.DeepCopy(mvtStockDetailUtilise);
                        mvtStock.MvtStockDetail.Add(mvtStockDetailLiqueurs);
                        mvtStockDetailLiqueurs.Volume = volLiqueur;
                        mvtStockDetailLiqueurs.Quantite = Convert.ToDouble(mvtStockDetailLiqueurs.Volume);
                        mvtStockDetailLiqueurs.MvtStockSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                    }

                    //ajoute le mouvement de prise en charge d'alcool pur
                    if (vinAlcUtilise != null)
                    {
                        if (VinAlcRules.EstConcerneParAlcoolPur(vinAlcUtilise.TypeVinAlcId, vinAlcUtilise.QualiteAlcId, vinAlcUtilise.DematLibelleFiscal))
                        {
                            if (produitUtilise.Degre != null && produitUtilise.Degre != 0)
                            {
                                // The first copy exits the volume restated at the product's
                                // degree: VolUtilise × bottling degree ÷ product degree. Example:
                                // 1000 at 12 with a product at 100 gives 120. Its quantity is
                                // converted with the same conditioning and packaging as the used
                                // line.
                                MvtStockDetail mvtStockDetailAlcoolPur = CloneableManager.DeepCopy(mvtStockDetailUtilise);
                                mvtStock.MvtStockDetail.Add(mvtStockDetailAlcoolPur);
                                mvtStockDetailAlcoolPur.Degre = produitUtilise.Degre;
                                mvtStockDetailAlcoolPur.MvtStockSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                                mvtStockDetailAlcoolPur.Volume = miseATransformer.VolUtilise * Convert.ToDecimal(miseATransformer.Degre) / Convert.ToDecimal(produitUtilise.Degre.Value);
                                mvtStockDetailAlcoolPur.Quantite = StockRules.ConvVolumeVersQtStock(mvtStockDetailAlcoolPur.Volume, produitUtilise.UniteStockId,
                                                                        condiUtilise == null ? 0 : condiUtilise.Volume, condiUtilise == null ? null : condiUtilise.Code,
                                                                        emballageUtilise == null ? 0 : emballageUtilise.QtColis, emballageUtilise == null ? null : emballageUtilise.Code,
                                                                        out brConversion);
                                businessResult.Merge(brConversion);

                                //On ajoute le ligne avec le volume de départ et non le volume utilisé pour BT
                                mvtStockDetailAlcoolPur = CloneableManager.DeepCopy(mvtStockDetailUtilise);
                                mvtStock.MvtStockDetail.Add(mvtStockDetailAlcoolPur);
                                mvtStockDetailAlcoolPur.MvtStockSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                                mvtStockDetailAlcoolPur.Volume = miseATransformer.VolUtilise;
                                mvtStockDetailAlcoolPur.Quantite = StockRules.ConvVolumeVersQtStock(mvtStockDetailAlcoolPur.Volume, produitUtilise.UniteStockId,
                                                                        condiUtilise == null ? 0 : condiUtilise.Volume, condiUtilise == null ? null : condiUtilise.Code,
                                                                        emballageUtilise == null ? 0 : emballageUtilise.QtColis, emballageUtilise == null ? null : emballageUtilise.Code,
                                                                        out brConversion);
                                businessResult.Merge(brConversion);
                                mvtStockDetailAlcoolPur.Degre = miseATransformer.Degre;
                            }
                        }
                    }

                    //-------------------------------------
                    // Creation Sortie des liqueurs
                    //-------------------------------------
                    var produitDeriveMCR = fournisseurDonnees.ProduitDeriveUtilise(ParametreCst.ProduitDerive.MCR);
                    // Each liqueur becomes its own exit line for the MCR derived product fetched
                    // once before the loop, with quantity equal to volume, Centilisation 1 and the
                    // Quantite stock unit; unlike the copies above it gets a fresh Id and no
                    // conditioning, lot or vintage.
                    foreach (MisesBtLiqueur laLigneLiqueur in miseATransformer.Liqueurs)
                    {
                        MvtStockDetail mvtStockDetailLiqueurs = new MvtStockDetail
                                                            {
                                                                Id = Guid.NewGuid(),
                                                                Dt = miseATransformer.Dt,
                                                                SocieteId = miseATransformer.SocieteId,
                                                                DepotId = miseATransformer.ProduitUtiliseDepotId,
                                                                EmplacementId = miseATransformer.EmplacementUtiliseId,
                                                                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                                                                MvtStockSensId = StockCst.MvtStockSensCode.Sortie,//Sortie
                                                                ProduitId = produitDeriveMCR.Id,
                                                                Quantite = Convert.ToDouble(laLigneLiqueur.Volume),
                                                                Volume = laLigneLiqueur.Volume,
                                                                Centilisation = 1,
                                                                UniteStockId = StockCst.UniteStockCode.Quantite,
                                                                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun
                                                            };
                        // The liqueur's container is recorded only when its ContenantId has a
                        // value.
                        if (!laLigneLiqueur.ContenantId.IsNullOrEmpty())
                        {
                            mvtStockDetailLiqueurs.ListeContenantId.Add(laLigneLiqueur.ContenantId);
                        }

                        // Same Sync/ASync rule as the used line.
                        if (estLogicielCuve)
                        {
                            mvtStockDetailLiqueurs.EtatSynchroId = StockCst.EtatSynchroMvtStock.Sync;
                        }
                        else
                        {
                            mvtStockDetailLiqueurs.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                        }
                        mvtStock.MvtStockDetail.Add(mvtStockDetailLiqueurs);
                    }

                    //-------------------------------------
                    // Creation Sortie des produits additionnels
                    //-------------------------------------
                    foreach (MisesBtProduitAdditionnel mbtAdditionnel in miseATransformer.ProduitsAdditionnels)
                    {
                        // Additional products exit under their own product id with the same fixed
                        // values as liqueurs, but with no container and no EtatSynchroId assigned
                        // here.
                        MvtStockDetail mvtStockDetailPdtAddi = new MvtStockDetail
                                                                {
                                                                    Id = Guid.NewGuid(),
                                                                    Dt = miseATransformer.Dt,
                                                                    SocieteId = miseATransformer.SocieteId,
                                                                    DepotId = miseATransformer.ProduitUtiliseDepotId,
                                                                    EmplacementId = miseATransformer.EmplacementUtiliseId,
                                                                    DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                                                                    MvtStockSensId = StockCst.MvtStockSensCode.Sortie,//Sortie
                                                                    ProduitId = mbtAdditionnel.ProduitAdditionnelId,
                                                                    Quantite = Convert.ToDouble(mbtAdditionnel.Volume),
                                                                    Volume = mbtAdditionnel.Volume,
                                                                    Centilisation = 1,
                                                                    UniteStockId = StockCst.UniteStockCode.Quantite,
                                                                    EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun
                                                                };

                        mvtStock.MvtStockDetail.Add(mvtStockDetailPdtAddi);
                    }

                    //ajoute la ligne de prise en charge des spiritueux issus d'une biere
                    if (vinAlcUtilise.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.Biere)
                    {
                        // This copy re-enters the used line as an entry. Since beer reaches this
                        // block only when EstPaiementMiseBt is set, the line exists only for beer
                        // paid at bottling.
                        MvtStockDetail mvtStockDetailBiere = CloneableManager.DeepCopy(mvtStockDetailUtilise);
                        mvtStock.MvtStockDetail.Add(mvtStockDetailBiere);
                        mvtStockDetailBiere.MvtStockSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                    }
                }

                // The bottled lines are built only if businessResult is still successful, which
                // covers errors the caller already put in it as well as the conversions above;
                // this check also runs when the used-bulk block was skipped.
                if (businessResult.IsSuccess)
                {
                    foreach (MisesBtDetails laLigneDetail in miseATransformer.Details)
                    {
                        MvtStockDetail mvtStockDetailMise = new MvtStockDetail();
                        // Product, conditioning and family of each detail line come from the
                        // provider; the family is used only to choose the synchronisation state.
                        Produit produitMise = fournisseurDonnees.ProduitUtilise(laLigneDetail.ProduitId);
                        Conditionnement condiMise = fournisseurDonnees.CondiUtilise(laLigneDetail.CondiId);
                        FamArt famArtMise = fournisseurDonnees.FamArtUtilise(produitMise.FamPdtId);

                        //Creation Entree du VIN OBTENU
                        mvtStock.MvtStockDetail.Add(mvtStockDetailMise);
                        // A fresh Id is given here because each supply line of this detail stores
                        // it as its ParentMvtStockDetailId.
                        mvtStockDetailMise.Id = Guid.NewGuid();
                        mvtStockDetailMise.Dt = miseATransformer.Dt;
                        mvtStockDetailMise.SocieteId = miseATransformer.SocieteId;
                        // The bottled goods enter the obtained-wine depot at the detail's own
                        // location, with the bottler recorded as supplier.
                        mvtStockDetailMise.DepotId = miseATransformer.VinObtenuDepotId;
                        mvtStockDetailMise.EmplacementId = laLigneDetail.EmplacementId;
                        mvtStockDetailMise.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                        // Unlike the used line, the state here is chosen by MisesBtRules from the
                        // flag, the conditioning, the product and its family.
                        mvtStockDetailMise.EtatSynchroId = MisesBtRules.DetermineEtatSynchroMvtStockDetail(estLogicielCuve, condiMise, produitMise, famArtMise);
                        mvtStockDetailMise.FournisseurTiersId = miseATransformer.EmbouteilleurId;

                        VinAlc vinAlcMise = fournisseurDonnees.VinAlcUtiliseDuProduit(laLigneDetail.ProduitId);
                        // Duty status follows the VinAlc of the detail's own product: Acquitte
                        // when duty is paid at bottling, otherwise Suspendu.
                        if (vinAlcMise.EstPaiementMiseBt)
                        {
                            mvtStockDetailMise.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                        }
                        else
                        {
                            mvtStockDetailMise.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        }

                        mvtStockDetailMise.ProduitId = laLigneDetail.ProduitId;
                        mvtStockDetailMise.CondiId = laLigneDetail.CondiId;
                        mvtStockDetailMise.Centilisation = condiMise.Volume;
                        mvtStockDetailMise.EmbalId = laLigneDetail.EmballageId;
                        mvtStockDetailMise.LotId = laLigneDetail.LotId;
                        // Vintage and cuvée come from the bottling's obtained fields for a bulk
                        // product and from the product record for a packaged one.
                        if (String.Equals(produitMise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal))
                        {
                            mvtStockDetailMise.MillesimeId = miseATransformer.MillesimeObtenuId;
                        }
                        else
                        {
                            mvtStockDetailMise.MillesimeId = produitMise.MillesimeId;
                        }
                        if (String.Equals(produitMise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal))
                        {
                            mvtStockDetailMise.CuveeId = miseATransformer.CuveeObtenueId;
                        }
                        else
                        {
                            mvtStockDetailMise.CuveeId = produitMise.CuveeId;
                        }
                        mvtStockDetailMise.MvtStockSensId = StockCst.MvtStockSensCode.Entree; //Entree
                        mvtStockDetailMise.NomenclatureId = laLigneDetail.NomenclatureId;
                        // Every bottled line carries the bottling's degree rather than the
                        // product's.
                        mvtStockDetailMise.Degre = miseATransformer.Degre;
                        // Quantity, price and unit are taken from the detail line as entered, and
                        // the volume is derived from them with ConvQtStockVersVolume, the reverse
                        // of the conversion used for the bulk exit.
                        mvtStockDetailMise.Quantite = laLigneDetail.Quantite;
                        mvtStockDetailMise.PrixUnitaire = laLigneDetail.PrixUnitaire;
                        mvtStockDetailMise.UniteStockId = laLigneDetail.UniteStockId;
                        // Conditioning and packaging are fetched again through the ids just
                        // stored; null results become 0 and a null code in the conversion.
                        var condi = fournisseurDonnees.CondiUtilise(mvtStockDetailMise.CondiId);
                        var emballage = fournisseurDonnees.EmballageUtilise(mvtStockDetailMise.EmbalId);
                        mvtStockDetailMise.Volume = StockRules.ConvQtStockVersVolume(mvtStockDetailMise.Quantite, mvtStockDetailMise.UniteStockId,
                                                        condi == null ? 0 : condi.Volume,
                                                        condi == null ? null : condi.Code,
                                                        emballage == null ? 0 : emballage.QtColis, emballage == null ? null : emballage.Code,
                                                        out brConversion);
                        businessResult.Merge(brConversion);

                        // Supply lines are added only while the accumulated result is successful,
                        // so a failed volume conversion on this detail also suppresses its
                        // supplies.
                        if (businessResult.IsSuccess)
                        {

                            //Création sorties des fournitures
                            foreach (MisesBtFournitures laLigneFourniture in laLigneDetail.Fournitures)
                            {
                                MvtStockDetail mvtStockDetailFourniture = new MvtStockDetail();
                                mvtStock.MvtStockDetail.Add(mvtStockDetailFourniture);
                                // Each supply exits from its own depot, location, lot and
                                // supplier, linked to the bottled line through
                                // ParentMvtStockDetailId and sharing its NomenclatureId; it
                                // carries a quantity and a Pmpa price but no volume.
                                mvtStockDetailFourniture.ParentMvtStockDetailId = mvtStockDetailMise.Id;
                                mvtStockDetailFourniture.Dt = miseATransformer.Dt;
                                mvtStockDetailFourniture.FournisseurTiersId = laLigneFourniture.FournisseurId;
                                mvtStockDetailFourniture.SocieteId = miseATransformer.SocieteId;
                                mvtStockDetailFourniture.DepotId = laLigneFourniture.DepotId;
                                mvtStockDetailFourniture.EmplacementId = laLigneFourniture.EmplacementId;
                                mvtStockDetailFourniture.ProduitId = laLigneFourniture.ProduitId;
                                mvtStockDetailFourniture.LotId = laLigneFourniture.LotId;
                                mvtStockDetailFourniture.NomenclatureId = laLigneDetail.NomenclatureId;
                                mvtStockDetailFourniture.MvtStockSensId = StockCst.MvtStockSensCode.Sortie; //Sortie
                                mvtStockDetailFourniture.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                                mvtStockDetailFourniture.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                                mvtStockDetailFourniture.Quantite = laLigneFourniture.Qt;
                                mvtStockDetailFourniture.PrixUnitaire = laLigneFourniture.Pmpa;
                                mvtStockDetailFourniture.UniteStockId = laLigneFourniture.UniteStockId;
                            }
                        }
                    }
                }

            }

            // MvtStockRules.Controler runs on every path, including when no detail was built, and
            // reports into businessResult; the movement is returned whatever that result says, so
            // callers must inspect businessResult.
            MvtStockRules.Controler(mvtStock, fournisseurDonnees, businessResult);

            return mvtStock;
        }
        #endregion

        #region Transfert Mises BT Vers Mvt ComptaMat

        /// <summary>
        /// Methode de transformation d'un objet MisesBt en un objet MvtComptaMat Declaratif
        /// </summary>
        /// <param name="miseATransformer">L'object a transformé</param>
        /// <param name="fournisseurDonnees">Objet fournissuer de données necessaires à la transformation</param>
        /// <param name="estCuveAutonome">indique si on est en cuve autonome (donc pas de mvt comptamat)</param>
        /// <returns>Et de retour la variable MvtComptaMat complété</returns>
        public static MvtComptaMat MisesBtVersMvtComptaMatTransformation(MisesBt miseATransformer
                                                                       , FournisseurMisesBtMvtComptaMat fournisseurDonnees
                                                                       , bool estCuveAutonome
                                                                       , bool estRegistreDeCave
                                                                       , out BusinessResult businessResult)
        {
            // The result is created here as an out parameter, so errors already held by the caller
            // do not block this conversion, unlike the stock conversion above.
            Requires.NotNull(miseATransformer, "miseATransformer");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            MvtComptaMat mvtComptaMat = new MvtComptaMat();
            businessResult = new BusinessResult();
            // The header gets a new Id and takes its reference piece and bottler label from the
            // provider, not from the bottling.
            mvtComptaMat.Id = Guid.NewGuid();
            mvtComptaMat.DtReference = miseATransformer.Dt;
            mvtComptaMat.PieceReference = fournisseurDonnees.PieceReference;
            mvtComptaMat.Observations = miseATransformer.Commentaire;
            mvtComptaMat.Embouteilleur = fournisseurDonnees.LibEmbouteilleur;

            //on ne declare pas dans ce cas ( cuve autonome)
            if (estCuveAutonome)
            {
                // In autonomous-tank mode only this header is returned: no detail line and no
                // control.
                return mvtComptaMat;
            }

            // Lines are produced only when products, families and VinAlc values are all loaded.
            // The steps run in this order: bulk exits, bottled entries, cellar register, liqueurs
            // and additional products, then the control over the whole set.
            if (fournisseurDonnees.DicoProduit.Count != 0 && fournisseurDonnees.DicoFamArt.Count != 0 && fournisseurDonnees.DicoVinAlc.Count != 0)
            {
                //Alcool pur produit utilisé qui va au sec
                MouvementerVracUtiliseVersMvtComptaMat(miseATransformer, fournisseurDonnees, mvtComptaMat);

                //Creation Entree du produit OBTENU
                businessResult.Merge(MouvementerProduitFiniVersMvtComptaMat(miseATransformer, fournisseurDonnees, mvtComptaMat));
                if (!businessResult.IsSuccess)
                {
                    // On failure null is returned instead of the partly filled movement, so
                    // callers treat null as an error and read businessResult for the reason.
                    return null;
                }

                businessResult.Merge(MisesBtVersMvtComptaMatRegistreDeCave(miseATransformer, mvtComptaMat, estRegistreDeCave, fournisseurDonnees));
                if (!businessResult.IsSuccess)
                {
                    return null;
                }

                //Creation Sortie des liqueurs du MCR
                MouvementerLiqueurMCRVersMvtComptaMat(miseATransformer, fournisseurDonnees, mvtComptaMat);
                // The control receives the campaign, VinAlc dictionary, fiscal labels, closing
                // months, register flags, declarant statuses and the fiscal warehouse with its
                // parameters, and writes its findings into the same businessResult.
                MvtComptaMatRules.Controler(mvtComptaMat, fournisseurDonnees.CampagneCorrespondante, fournisseurDonnees.DicoVinAlc,
                                                fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                                                fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.DicoStatutDeclarant, fournisseurDonnees.EntrepotFiscal,
                                                fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id), businessResult);
            }

            return mvtComptaMat;
        }

        #region Vrac Utilisé
        /// <summary>
        /// renseigne sur mvtComptaMat, les mouvements liés à l'alcool pur utilisé en vrac
        /// </summary>
        /// <param name="miseATransformer"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <param name="mvtComptaMat"></param>
        private static void MouvementerVracUtiliseVersMvtComptaMat(MisesBt miseATransformer, FournisseurMisesBtMvtComptaMat fournisseurDonnees, MvtComptaMat mvtComptaMat)
        {
            MvtComptaMatDetail mvtComptaMatVracUtilise;

            //Recupere les différents objets necessaire au traitement
            Produit produitUtilise = fournisseurDonnees.ProduitUtilise(miseATransformer.ProduitUtiliseId);
            FamArt famArtUtilise = fournisseurDonnees.FamArtUtilise(produitUtilise.FamPdtId);
            VinAlc vinAlcUtilise = fournisseurDonnees.VinAlcUtilise(famArtUtilise.VinAlcId);
            Lot lotUtilise = fournisseurDonnees.LotUtilise(miseATransformer.LotUtiliseId);

            //Pour les vracs on ignore les bieres, pour les non paiement de droits
            if (vinAlcUtilise.TypeVinAlcId.Value != ParametreCst.TypeVinAlcCode.Biere || vinAlcUtilise.EstPaiementMiseBt)
            {
                // Same beer rule as the stock conversion: beer not paid at bottling produces no
                // bulk exit in any register.
                mvtComptaMatVracUtilise = new MvtComptaMatDetail();
                mvtComptaMat.Details.Add(mvtComptaMatVracUtilise);

                // The base line is a bulk departure on the EntrSortInt register, held in
                // suspension; every register copy below is cloned from it and inherits these
                // fields.
                mvtComptaMatVracUtilise.Id = Guid.NewGuid();
                mvtComptaMatVracUtilise.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                mvtComptaMatVracUtilise.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                mvtComptaMatVracUtilise.Dt = miseATransformer.Dt;
                mvtComptaMatVracUtilise.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.EntrSortInt);
                mvtComptaMatVracUtilise.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                mvtComptaMatVracUtilise.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                mvtComptaMatVracUtilise.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Depart);
                mvtComptaMatVracUtilise.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Vrac);
                // Container ids are appended before cloning so every register copy lists them too.
                mvtComptaMatVracUtilise.ListeContenantId.AddRange(miseATransformer.ListeContenantId);
                mvtComptaMatVracUtilise.VinAlcId = vinAlcUtilise.Id;
                mvtComptaMatVracUtilise.ProduitId = produitUtilise.Id;
                mvtComptaMatVracUtilise.Reference = produitUtilise.Code;
                //calcul le volume en prenant en compte les ecarts
                decimal volEcarts = 0;
                foreach (MisesBtEcarts laLigneEcart in miseATransformer.Ecarts)
                {
                    volEcarts += laLigneEcart.Volume;
                }
                // Unlike the stock exit, liqueurs and additional products are not added back: 1000
                // used with 30 in gaps declares 970, with quantity equal to that volume and
                // Centilisation 1.
                mvtComptaMatVracUtilise.Volume = miseATransformer.VolUtilise - volEcarts;
                mvtComptaMatVracUtilise.Centilisation = 1;
                mvtComptaMatVracUtilise.Quantite = System.Convert.ToDouble(mvtComptaMatVracUtilise.Volume);
                mvtComptaMatVracUtilise.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie); //Sortie
                mvtComptaMatVracUtilise.Degre = miseATransformer.Degre;
                mvtComptaMatVracUtilise.MillesimeId = miseATransformer.MillesimeId;
                // The bulk leaves a MobileCuve container with a Vrac conditioning type, while the
                // bottled entries use Bouteille.
                mvtComptaMatVracUtilise.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.MobileCuve);
                mvtComptaMatVracUtilise.TypeConditionnementId = TypeConditionnementEnum.Vrac;
                // The lot number is set only when the provider knows the lot.
                if (lotUtilise != null)
                {
                    mvtComptaMatVracUtilise.NrLot = lotUtilise.NrLot;
                }

                //Registre Proprietaire pour Douane, Registre ES en Espagne , ou registre ES en France avec selon entrepot fiscal
                if (vinAlcUtilise.EstPaiementMiseBt || (fournisseurDonnees.ListeInfosLieesEntrFisc.First().ParamEntrFisc.EstDematDRM && !string.IsNullOrEmpty(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlcUtilise.DematLibelleFiscal))))
                {
                    // A RegISProprietaire copy is added when duty is paid at bottling, or when the
                    // first entry of ListeInfosLieesEntrFisc has EstDematDRM set and the fiscal
                    // label maps to a non-empty spirits raw-material label. First() needs at least
                    // one entry, but is evaluated only when EstPaiementMiseBt is false.
                    MvtComptaMatDetail lLigneMtvComptaMatRegISProprietaire = CloneableManager.DeepCopy(mvtComptaMatVracUtilise);
                    mvtComptaMat.Details.Add(lLigneMtvComptaMatRegISProprietaire);
                    lLigneMtvComptaMatRegISProprietaire.Id = Guid.NewGuid();
                    lLigneMtvComptaMatRegISProprietaire.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegISProprietaire);
                }

                //Creation du mvtComptaMat pour la prise en charge des spiritueux dus à la biere
                if (vinAlcUtilise.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.Biere)
                {
                    // Beer reaches here only when paid at bottling, so the exit copy just made
                    // exists too; this copy enters the same volume on RegISProprietaire as
                    // ReadmissionConditionneesDouble.
                    MvtComptaMatDetail mvtComptaMatBiere = CloneableManager.DeepCopy(mvtComptaMatVracUtilise);
                    mvtComptaMat.Details.Add(mvtComptaMatBiere);
                    mvtComptaMatBiere.Id = Guid.NewGuid();
                    mvtComptaMatBiere.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegISProprietaire);
                    mvtComptaMatBiere.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree); //Entree
                    mvtComptaMatBiere.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ReadmissionConditionneesDouble); //ReadmissionConditionneesDouble
                }

                // Spanish register lines are cloned from the base line here, so in Details they
                // come before any pure-alcohol line.
                MouvementerVracUtiliseVersMvtComptaMatpourEspagne(miseATransformer, fournisseurDonnees, mvtComptaMat, mvtComptaMatVracUtilise);

                //Creation du mvtComptaMat pour la prise en charge de l'alcool pur
                if (VinAlcRules.EstConcerneParAlcoolPur(vinAlcUtilise.TypeVinAlcId, vinAlcUtilise.QualiteAlcId, vinAlcUtilise.DematLibelleFiscal))
                {
                    if (produitUtilise.Degre != null && produitUtilise.Degre != 0)
                    {
                        // Same pure-alcohol pair as the stock conversion, on RegAlcoolPur as
                        // AlcoolPrisEnChrgPur: an exit restated at the product's degree (1000 at
                        // 12 over 100 gives 120), then an entry of the plain VolUtilise at the
                        // bottling's degree. Both overwrite the gap-reduced volume inherited from
                        // the base line.
                        MvtComptaMatDetail mvtComptaMatAlcoolPurSortie = CloneableManager.DeepCopy(mvtComptaMatVracUtilise);
                        mvtComptaMat.Details.Add(mvtComptaMatAlcoolPurSortie);
                        mvtComptaMatAlcoolPurSortie.Id = Guid.NewGuid();
                        mvtComptaMatAlcoolPurSortie.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegAlcoolPur);
                        mvtComptaMatAlcoolPurSortie.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.AlcoolPrisEnChrgPur); //AlcoolPrisEnChrgPur
                        mvtComptaMatAlcoolPurSortie.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        mvtComptaMatAlcoolPurSortie.Degre = produitUtilise.Degre.GetValueOrDefault();
                        mvtComptaMatAlcoolPurSortie.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie); //Sortie
                        mvtComptaMatAlcoolPurSortie.Volume = miseATransformer.VolUtilise * Convert.ToDecimal(miseATransformer.Degre) / Convert.ToDecimal(produitUtilise.Degre.Value);
                        mvtComptaMatAlcoolPurSortie.Quantite = Convert.ToDouble(mvtComptaMatAlcoolPurSortie.Volume);

                        //On ajoute le ligne avec le volume de départ et non le volume utilisé pour BT
                        mvtComptaMatAlcoolPurSortie = CloneableManager.DeepCopy(mvtComptaMatVracUtilise);
                        mvtComptaMat.Details.Add(mvtComptaMatAlcoolPurSortie);
                        mvtComptaMatAlcoolPurSortie.Id = Guid.NewGuid();
                        mvtComptaMatAlcoolPurSortie.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegAlcoolPur);
                        mvtComptaMatAlcoolPurSortie.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.AlcoolPrisEnChrgPur); //AlcoolPrisEnChrgPur
                        mvtComptaMatAlcoolPurSortie.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        mvtComptaMatAlcoolPurSortie.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree); //Entree
                        mvtComptaMatAlcoolPurSortie.Volume = miseATransformer.VolUtilise;
                        mvtComptaMatAlcoolPurSortie.Quantite = Convert.ToDouble(mvtComptaMatAlcoolPurSortie.Volume);
                        mvtComptaMatAlcoolPurSortie.Degre = miseATransformer.Degre;
                    }
                }
            }
        }

        /// <summary>
        /// renseigne sur mvtComptaMat, les mouvements liés à l'alcool pur utilisé en vrac en Espagne
        /// </summary>
        /// <param name="miseATransformer"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <param name="mvtComptaMat"></param>
        /// <param name="mvtComptaMatDetail"></param>
        private static void MouvementerVracUtiliseVersMvtComptaMatpourEspagne(MisesBt miseATransformer, FournisseurMisesBtMvtComptaMat fournisseurDonnees, MvtComptaMat mvtComptaMat, MvtComptaMatDetail mvtComptaMatDetail)
        {
            // Applies only to a fiscal warehouse whose postal country equals Spain's ISO2 code.
            // The first copy goes to RegES as a SalidaEspiritusVinosAlcSpirit exit.
            if (fournisseurDonnees.EntrepotFiscal.AdressePostale.Pays == CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso2])
            {
                MvtComptaMatDetail mvtComptaMatDetailES = CloneableManager.DeepCopy(mvtComptaMatDetail);
                mvtComptaMat.Details.Add(mvtComptaMatDetailES);
                mvtComptaMatDetailES.Id = Guid.NewGuid();
                mvtComptaMatDetailES.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegES);
                mvtComptaMatDetailES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.SalidaEspiritusVinosAlcSpirit; //SalidaEspiritusVinosAlcSpirit

                // The second line is cloned from the RegES copy, so it keeps that movement type,
                // and moves to EmplesAlcoholETDensidad with the container codes written into
                // InfoContenants.
                MvtComptaMatDetail mvtComptaMatDetailEmploiES = CloneableManager.DeepCopy(mvtComptaMatDetailES);
                mvtComptaMat.Details.Add(mvtComptaMatDetailEmploiES);
                mvtComptaMatDetailEmploiES.Id = Guid.NewGuid();
                mvtComptaMatDetailEmploiES.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.EmplesAlcoholETDensidad);
                foreach (Guid contenantId in miseATransformer.ListeContenantId)
                {
                    // Codes are joined with ";", a separator being added before each container
                    // once the text is non-empty; starting from an empty text with both codes
                    // known, containers C1 and C3 give "C1;C3".
                    if (!String.IsNullOrEmpty(mvtComptaMatDetailEmploiES.InfoContenants))
                    {
                        mvtComptaMatDetailEmploiES.InfoContenants += ";";
                    }
                    string codeContenant;
                    if (fournisseurDonnees.ListeCodeContenant.TryGetValue(contenantId, out codeContenant))
                    {
                        mvtComptaMatDetailEmploiES.InfoContenants += codeContenant;
                    }
                }
            }
        }
        #endregion

        #region Produit Fini
        /// <summary>
        /// renseigne sur mvtComptaMat, les mouvements liés au produit fini obtenu
        /// </summary>
        /// <param name="miseATransformer"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <param name="mvtComptaMat"></param>
        private static BusinessResult MouvementerProduitFiniVersMvtComptaMat(MisesBt miseATransformer, FournisseurMisesBtMvtComptaMat fournisseurDonnees, MvtComptaMat mvtComptaMat)
        {
            var bResult = new BusinessResult();
            MvtComptaMatDetail mvtComptaMatObtenu;
            Produit produitDetail;
            Conditionnement condiDetail;
            Lot lotDetail;

            //Recupere les différents objets necessaire au traitement
            Produit produitObtenu = fournisseurDonnees.ProduitUtilise(miseATransformer.ProduitObtenuId);
            FamArt famArtObtenu = fournisseurDonnees.FamArtUtilise(produitObtenu.FamPdtId);
            VinAlc vinAlcObtenu = fournisseurDonnees.VinAlcUtilise(famArtObtenu.VinAlcId);
            // Each detail yields one entry line on EntrSortInt, plus the register and Spanish
            // copies made at the end of each pass.
            foreach (MisesBtDetails laLigneDetail in miseATransformer.Details)
            {
                produitDetail = fournisseurDonnees.ProduitUtilise(laLigneDetail.ProduitId);

                //Creation Entree du VIN OBTENU
                mvtComptaMatObtenu = new MvtComptaMatDetail();
                mvtComptaMat.Details.Add(mvtComptaMatObtenu);
                mvtComptaMatObtenu.Id = Guid.NewGuid();
                mvtComptaMatObtenu.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                mvtComptaMatObtenu.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                mvtComptaMatObtenu.Dt = miseATransformer.Dt;
                mvtComptaMatObtenu.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.EntrSortInt);
                mvtComptaMatObtenu.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                mvtComptaMatObtenu.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                mvtComptaMatObtenu.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Depart);
                mvtComptaMatObtenu.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Vrac);
                mvtComptaMatObtenu.VinAlcId = vinAlcObtenu.Id;
                mvtComptaMatObtenu.ProduitId = produitDetail.Id;
                mvtComptaMatObtenu.Reference = produitDetail.Code;
                // Quantity starts as the entered quantity and is replaced below when the detail's
                // unit is not Quantite.
                mvtComptaMatObtenu.Quantite = System.Convert.ToDouble(laLigneDetail.Quantite);
                mvtComptaMatObtenu.ListeContenantId.AddRange(laLigneDetail.ListeContenantId);
                condiDetail = fournisseurDonnees.CondiUtilise(laLigneDetail.CondiId);
                mvtComptaMatObtenu.Centilisation = condiDetail.Volume;
                var emballage = fournisseurDonnees.EmballageUtilise(laLigneDetail.EmballageId);
                BusinessResult brConversion;
                // The volume is derived from the entered quantity and unit; when that unit is not
                // Quantite (compared case-insensitively), the volume is converted back into the
                // Quantite unit, so the declared quantity is expressed in that unit either way.
                mvtComptaMatObtenu.Volume = StockRules.ConvQtStockVersVolume(laLigneDetail.Quantite, laLigneDetail.UniteStockId,
                                                condiDetail.Volume, condiDetail.Code,
                                                emballage == null ? 0 : emballage.QtColis, emballage == null ? null : emballage.Code,
                                                out brConversion);
                bResult.Merge(brConversion);
                //Dans le cas ou l'unité n'est pas la quantité on recalcule la quantité 
                if (!String.Equals(laLigneDetail.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                {
                    mvtComptaMatObtenu.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatObtenu.Volume, StockCst.UniteStockCode.Quantite,
                                                        condiDetail.Volume, condiDetail.Code, 
                                                        emballage == null ? 0 : emballage.QtColis, emballage == null ? null : emballage.Code,
                                                        out brConversion);
                    bResult.Merge(brConversion);
                }
                mvtComptaMatObtenu.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree); //Entree
                // As in the stock conversion, the bottled lines carry the bottling's degree.
                mvtComptaMatObtenu.Degre = miseATransformer.Degre;

                // Vintage as decided in DeterminerMillesime: obtained vintage for bulk, product
                // vintage otherwise.
                DeterminerMillesime(miseATransformer, mvtComptaMatObtenu, produitDetail);

                mvtComptaMatObtenu.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Bouteille);
                // Container type is always Bouteille here; the conditioning type comes from
                // ProduitRules for the detail's conditioning.
                mvtComptaMatObtenu.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiDetail);
                lotDetail = fournisseurDonnees.LotUtilise(laLigneDetail.LotId);
                // Lot data is set only when the lot is known: its number, and for a product
                // ProduitRules places in the Champagne RCA context, a commercialisation type
                // derived from the lot's type, registration flag, number, draw date and the
                // bottling date.
                if (lotDetail != null)
                {
                    mvtComptaMatObtenu.NrLot = lotDetail.NrLot;
                    var resultProduitRCA = ProduitRules.EstProduitContexteChampagneRCA(produitDetail, vinAlcObtenu,
                                                 fournisseurDonnees.AppellationRCA(vinAlcObtenu.InaoAppelationId),
                                                 fournisseurDonnees.EstConcerneRegistreDeCave,
                                                 condiDetail);
                    bResult.Merge(resultProduitRCA);
                    if (bResult.IsSuccess && resultProduitRCA.Value)
                    {
                        //type comercialisation
                        var resultTypeComercia = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lotDetail.TypeCommercialisation),
                                                                     lotDetail.EstInscritComptaMatCommercialisation, lotDetail.NrLot, lotDetail.DtTirage, miseATransformer.Dt);
                        bResult.Merge(resultTypeComercia);
                        // A failure here returns at once: the current line stays in Details
                        // without its register or Spanish copies and later details are skipped;
                        // the caller then discards the whole movement.
                        if (!bResult.IsSuccess)
                        {
                            return bResult;
                        }
                        mvtComptaMatObtenu.TypeCommercialisation = resultTypeComercia.Value;
                    }
                }

                // Register copies are made before the Spanish ones; the register step may switch
                // this base line to RegISProprietaire with nature ReadmissionConditionneesDouble
                // for unpaid beer, and the Spanish copies made after it inherit that nature.
                MouvementerProduitFiniVersMvtComptaMatPourRegistreES(fournisseurDonnees, mvtComptaMat, vinAlcObtenu, mvtComptaMatObtenu);

                MouvementerProduitFiniVersMvtComptaMatPourEspagne(miseATransformer, fournisseurDonnees, mvtComptaMat, mvtComptaMatObtenu);
            }
            return bResult;
        }

        /// <summary>
        /// For bulk products (matched case-insensitively) the vintage is the bottling's obtained
        /// vintage; otherwise it is the product's own, and the early return keeps the first from
        /// being overwritten.
        /// </summary>
        private static void DeterminerMillesime(MisesBt miseATransformer, MvtComptaMatDetail mvtComptaMatDetail, Produit produitMise)
        {
            //Pour les vracs, le millésime vient du mvt de compta mat
            if (string.Equals(produitMise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
            {
                mvtComptaMatDetail.MillesimeId = miseATransformer.MillesimeObtenuId;
                return;
            }

            //pour les conditionnés, le millésime vient du produit
            mvtComptaMatDetail.MillesimeId = produitMise.MillesimeId;
        }

        /// <summary>
        /// Applies two independent rules: a RegISProprietaire copy under the same condition as for
        /// the bulk exit, marked Acquitte when duty is paid at bottling; and, for beer not paid at
        /// bottling, the base line itself is moved to RegISProprietaire as
        /// ReadmissionConditionneesDouble rather than copied.
        /// </summary>
        private static void MouvementerProduitFiniVersMvtComptaMatPourRegistreES(FournisseurMisesBtMvtComptaMat fournisseurDonnees, MvtComptaMat mvtComptaMat, VinAlc vinAlcObtenu, MvtComptaMatDetail mvtComptaMatObtenu)
        {
            //Registre Proprietaire pour Douane, Registre ES en Espagne , ou registre ES en France avec selon entrepot fiscal
            if (vinAlcObtenu.EstPaiementMiseBt || (fournisseurDonnees.ListeInfosLieesEntrFisc.First().ParamEntrFisc.EstDematDRM && !string.IsNullOrEmpty(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlcObtenu.DematLibelleFiscal))))
            {
                MvtComptaMatDetail lLigneMvtComptaMatProduitRegistreProp = CloneableManager.DeepCopy(mvtComptaMatObtenu);
                mvtComptaMat.Details.Add(lLigneMvtComptaMatProduitRegistreProp);
                lLigneMvtComptaMatProduitRegistreProp.Id = Guid.NewGuid();
                lLigneMvtComptaMatProduitRegistreProp.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegISProprietaire);

                if (vinAlcObtenu.EstPaiementMiseBt) //Registre Propriétaire
                {
                    lLigneMvtComptaMatProduitRegistreProp.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                }
            }


            if (vinAlcObtenu.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.Biere && !vinAlcObtenu.EstPaiementMiseBt)
            {
                mvtComptaMatObtenu.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegISProprietaire);
                mvtComptaMatObtenu.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ReadmissionConditionneesDouble); //ReadmissionConditionneesDouble
            }
        }

        /// <summary>
        /// Mirrors the bulk Spanish lines but as entries (EntradaEspiritusVinosAlcSpirit). Both
        /// copies are cloned from the base line, so the movement type is set on each;
        /// InfoContenants lists the codes of the bottling's ListeContenantId, not those of the
        /// detail.
        /// </summary>
        private static void MouvementerProduitFiniVersMvtComptaMatPourEspagne(MisesBt miseATransformer, FournisseurMisesBtMvtComptaMat fournisseurDonnees, MvtComptaMat mvtComptaMat, MvtComptaMatDetail mvtComptaMatDetail)
        {
            if (fournisseurDonnees.EntrepotFiscal.AdressePostale.Pays == CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso2])
            {
                MvtComptaMatDetail mvtComptaMatDetailES = CloneableManager.DeepCopy(mvtComptaMatDetail);
                mvtComptaMat.Details.Add(mvtComptaMatDetailES);
                mvtComptaMatDetailES.Id = Guid.NewGuid();
                mvtComptaMatDetailES.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegES);
                mvtComptaMatDetailES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.EntradaEspiritusVinosAlcSpirit; //EntradaEspiritusVinosAlcSpirit

                MvtComptaMatDetail mvtComptaMatDetailEmploiES = CloneableManager.DeepCopy(mvtComptaMatDetail);
                mvtComptaMat.Details.Add(mvtComptaMatDetailEmploiES);
                mvtComptaMatDetailEmploiES.Id = Guid.NewGuid();
                mvtComptaMatDetailEmploiES.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.EntradasAlcoholETDensidad);
                mvtComptaMatDetailEmploiES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.EntradaEspiritusVinosAlcSpirit; //EntradaEspiritusVinosAlcSpirit
                foreach (Guid contenantId in miseATransformer.ListeContenantId)
                {
                    if (!String.IsNullOrEmpty(mvtComptaMatDetailEmploiES.InfoContenants))
                    {
                        mvtComptaMatDetailEmploiES.InfoContenants += ";";
                    }
                    string codeContenant;
                    if (fournisseurDonnees.ListeCodeContenant.TryGetValue(contenantId, out codeContenant))
                    {
                        mvtComptaMatDetailEmploiES.InfoContenants += codeContenant;
                    }
                }
            }
        }
        #endregion

        #region Produit ajouter
        /// <summary>
        /// renseigne sur mvtComptaMat, les mouvements liés à la partie produits ajoutés
        /// </summary>
        /// <param name="miseATransformer"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <param name="mvtComptaMat"></param>
        private static void MouvementerLiqueurMCRVersMvtComptaMat(MisesBt miseATransformer, FournisseurMisesBtMvtComptaMat fournisseurDonnees, MvtComptaMat mvtComptaMat)
        {
            //-------------------------------------
            //Creation Sortie des liqueurs du MCR
            //-------------------------------------
            foreach (MisesBtLiqueur laLigneLiqueur in miseATransformer.Liqueurs)
            {
                // Each liqueur yields four lines with the same volume: the MCR-register exit of
                // the MCR derived product, copies on RegISProprietaireMCR and RegISProprietaire,
                // and one on EntrSortInt with nature Vrac. A liqueur without container is
                // described through Guid.Empty, from GetValueOrDefault.
                MvtComptaMatDetail mvtComptaMatLiqueur = new MvtComptaMatDetail
                                                    {
                                                        Id = Guid.NewGuid(),
                                                        EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                                                        CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                                                        Dt = miseATransformer.Dt,
                                                        RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MCR),
                                                        DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                                                        Centilisation = 1,
                                                        EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                                                        TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Reception),
                                                        MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.LiquesDouble),
                                                        ProduitDeriveId = EnumHelper.GetDataValue(ParametreCst.ProduitDerive.MCR),
                                                        Volume = laLigneLiqueur.Volume,
                                                        Quantite = Convert.ToDouble(laLigneLiqueur.Volume),
                                                        MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), //Sortie
                                                        InfoContenants = MvtComptaMatRules.DonnerInfoContenants(new List<Guid>() { laLigneLiqueur.ContenantId.GetValueOrDefault() }, fournisseurDonnees.ListeCodeContenant),
                                                    };
                mvtComptaMat.Details.Add(mvtComptaMatLiqueur);
                //Registre Proprietaire pour Douane
                MvtComptaMatDetail mvtComptaMatLiqueurRegProp = new MvtComptaMatDetail();
                // This DeepCopy overload fills the fresh target from the source; only the Id and
                // register are then changed.
                CloneableManager.DeepCopy(mvtComptaMatLiqueur, mvtComptaMatLiqueurRegProp);
                mvtComptaMatLiqueurRegProp.Id = Guid.NewGuid();
                mvtComptaMatLiqueurRegProp.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegISProprietaireMCR);
                mvtComptaMat.Details.Add(mvtComptaMatLiqueurRegProp);
                //
                MvtComptaMatDetail mvtComptaMatLiqueurRegInt = new MvtComptaMatDetail();
                CloneableManager.DeepCopy(mvtComptaMatLiqueur, mvtComptaMatLiqueurRegInt);
                mvtComptaMatLiqueurRegInt.Id = Guid.NewGuid();
                mvtComptaMatLiqueurRegInt.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegISProprietaire);
                mvtComptaMat.Details.Add(mvtComptaMatLiqueurRegInt);
                //
                MvtComptaMatDetail mvtComptaMatLiqueurRegSortieDepartFr = new MvtComptaMatDetail();
                CloneableManager.DeepCopy(mvtComptaMatLiqueur, mvtComptaMatLiqueurRegSortieDepartFr);
                mvtComptaMatLiqueurRegSortieDepartFr.Id = Guid.NewGuid();
                mvtComptaMatLiqueurRegSortieDepartFr.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.EntrSortInt);
                mvtComptaMatLiqueurRegSortieDepartFr.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Vrac);
                mvtComptaMat.Details.Add(mvtComptaMatLiqueurRegSortieDepartFr);
            }

            //-------------------------------------
            //Creation Sortie des produits additionnels
            //-------------------------------------

            foreach (MisesBtProduitAdditionnel mbtAdditionnel in miseATransformer.ProduitsAdditionnels)
            {
                // Each additional product yields three lines: the MCR-register exit as
                // ProdAddDouble for the PRA derived product, a RegISProprietaireMCR copy and an
                // EntrSortInt copy as Vrac. Unlike liqueurs there is no RegISProprietaire copy and
                // no container information.
                MvtComptaMatDetail mvtComptaMatProduitADDI = new MvtComptaMatDetail
                {
                    Id = Guid.NewGuid(),
                    EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                    CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                    Dt = miseATransformer.Dt,
                    RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MCR),
                    DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                    Centilisation = 1,
                    EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                    TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Reception),
                    MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ProdAddDouble),
                    ProduitDeriveId = EnumHelper.GetDataValue(ParametreCst.ProduitDerive.PRA),
                    Volume = mbtAdditionnel.Volume,
                    Quantite = Convert.ToDouble(mbtAdditionnel.Volume),
                    MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), //Sortie
                };
                mvtComptaMat.Details.Add(mvtComptaMatProduitADDI);
                //Registre Proprietaire pour Douane
                MvtComptaMatDetail mvtComptaMatLiqueurRegProp = new MvtComptaMatDetail();
                CloneableManager.DeepCopy(mvtComptaMatProduitADDI, mvtComptaMatLiqueurRegProp);
                mvtComptaMatLiqueurRegProp.Id = Guid.NewGuid();
                mvtComptaMatLiqueurRegProp.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegISProprietaireMCR);
                mvtComptaMat.Details.Add(mvtComptaMatLiqueurRegProp);
                //
                MvtComptaMatDetail mvtComptaMatLiqueurRegSortieDepartFr = new MvtComptaMatDetail();
                CloneableManager.DeepCopy(mvtComptaMatProduitADDI, mvtComptaMatLiqueurRegSortieDepartFr);
                mvtComptaMatLiqueurRegSortieDepartFr.Id = Guid.NewGuid();
                mvtComptaMatLiqueurRegSortieDepartFr.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.EntrSortInt);
                mvtComptaMatLiqueurRegSortieDepartFr.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Vrac);
                mvtComptaMat.Details.Add(mvtComptaMatLiqueurRegSortieDepartFr);
            }
        }

        #endregion

        #region Registre de Cave
        /// <summary>
        /// Adds lines only when estRegistreDeCave is true and VinAlcRules says the used wine's
        /// appellation falls under the register given the provider's flag; the returned result then
        /// reflects only the bottled part, since the bulk part does no conversion.
        /// </summary>
        private static BusinessResult MisesBtVersMvtComptaMatRegistreDeCave(MisesBt miseATransformer, MvtComptaMat mvtComptaMat, bool estRegistreDeCave, FournisseurMisesBtMvtComptaMat fournisseurDonnees)
        {
            var result = new BusinessResult();
            if (estRegistreDeCave)
            {
                Produit produitUtilise = fournisseurDonnees.ProduitUtilise(miseATransformer.ProduitUtiliseId);
                VinAlc vinAlcUtiliseDuProduit = fournisseurDonnees.VinAlcUtiliseDuProduit(miseATransformer.ProduitUtiliseId);
                // The obtained VinAlc is looked up from the obtained product and used for every
                // bottled line.
                VinAlc vinAlcObtenu = fournisseurDonnees.VinAlcUtiliseDuProduit(miseATransformer.ProduitObtenuId);


                //Initialisation du mouvement seulement si le vin est concerne registre de cave
                if (VinAlcRules.EstMiseBtDeconditConcerneRegistreCercle(vinAlcUtiliseDuProduit.InaoAppelationId, fournisseurDonnees.EstConcerneRegistreDeCave))
                {

                    Lot lotUtilise = fournisseurDonnees.LotUtilise(miseATransformer.LotUtiliseId);
                    // One bulk exit, then one entry per detail line, all on RegISProprietaire.
                    AlimenterMvtComptaMatVracRegistreDeCave(miseATransformer, mvtComptaMat, vinAlcUtiliseDuProduit, produitUtilise, lotUtilise, fournisseurDonnees);
                    result.Merge(AlimenterMvtComptaMatLogeRegistreDeCave(miseATransformer, mvtComptaMat, vinAlcObtenu, fournisseurDonnees));


                }
            }
            return result;
        }

        private static void AlimenterMvtComptaMatVracRegistreDeCave(MisesBt miseATransformer, MvtComptaMat mvtComptaMat,
                                                                        VinAlc vinAlcUtilise, Produit produitUtilise,
                                                                        Lot lotUtilise, FournisseurMisesBtMvtComptaMat fournisseurDonnees)
        {
            // Same shape as the EntrSortInt bulk exit but on RegISProprietaire, with container
            // codes as text in InfoContenants instead of ids, and with no beer, alcohol or Spanish
            // variants. Volume is VolUtilise minus gaps, e.g. 1000 - 30 = 970.
            MvtComptaMatDetail mvtComptaMatVracUtilise = new MvtComptaMatDetail();
            mvtComptaMat.Details.Add(mvtComptaMatVracUtilise);

            mvtComptaMatVracUtilise.Id = Guid.NewGuid();
            mvtComptaMatVracUtilise.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
            mvtComptaMatVracUtilise.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
            mvtComptaMatVracUtilise.Dt = miseATransformer.Dt;
            mvtComptaMatVracUtilise.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegISProprietaire);
            mvtComptaMatVracUtilise.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            mvtComptaMatVracUtilise.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            mvtComptaMatVracUtilise.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Depart);
            mvtComptaMatVracUtilise.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Vrac);
            mvtComptaMatVracUtilise.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(miseATransformer.ListeContenantId, fournisseurDonnees.ListeCodeContenant);
            mvtComptaMatVracUtilise.VinAlcId = vinAlcUtilise.Id;
            mvtComptaMatVracUtilise.ProduitId = produitUtilise.Id;
            mvtComptaMatVracUtilise.Reference = produitUtilise.Code;
            //calcul le volume en prenant en compte les ecarts
            decimal volEcarts = 0;
            foreach (MisesBtEcarts laLigneEcart in miseATransformer.Ecarts)
            {
                volEcarts += laLigneEcart.Volume;
            }
            mvtComptaMatVracUtilise.Volume = miseATransformer.VolUtilise - volEcarts;
            mvtComptaMatVracUtilise.Centilisation = 1;
            mvtComptaMatVracUtilise.Quantite = System.Convert.ToDouble(mvtComptaMatVracUtilise.Volume);
            mvtComptaMatVracUtilise.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie); //Sortie
            mvtComptaMatVracUtilise.Degre = miseATransformer.Degre;
            mvtComptaMatVracUtilise.MillesimeId = miseATransformer.MillesimeId;
            mvtComptaMatVracUtilise.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.MobileCuve);
            mvtComptaMatVracUtilise.TypeConditionnementId = TypeConditionnementEnum.Vrac;
            if (lotUtilise != null)
            {
                mvtComptaMatVracUtilise.NrLot = lotUtilise.NrLot;
            }


        }

        private static BusinessResult AlimenterMvtComptaMatLogeRegistreDeCave(MisesBt miseATransformer, MvtComptaMat mvtComptaMat, VinAlc vinAlc,
                                                                  FournisseurMisesBtMvtComptaMat fournisseurDonnees)
        {
            var bResult = new BusinessResult();
            MvtComptaMatDetail mvtComptaMatObtenu;
            Produit produitDetail;
            Conditionnement condiDetail;
            Lot lotDetail;
            //Recupere les différents objets necessaire au traitement
            foreach (MisesBtDetails laLigneDetail in miseATransformer.Details)
            {
                produitDetail = fournisseurDonnees.ProduitUtilise(laLigneDetail.ProduitId);

                //Creation Entree du VIN OBTENU Loge
                mvtComptaMatObtenu = new MvtComptaMatDetail();
                mvtComptaMat.Details.Add(mvtComptaMatObtenu);
                mvtComptaMatObtenu.Id = Guid.NewGuid();
                mvtComptaMatObtenu.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                mvtComptaMatObtenu.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                mvtComptaMatObtenu.Dt = miseATransformer.Dt;
                mvtComptaMatObtenu.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegISProprietaire);
                mvtComptaMatObtenu.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                mvtComptaMatObtenu.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                mvtComptaMatObtenu.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Depart);
                mvtComptaMatObtenu.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Vrac);
                mvtComptaMatObtenu.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(miseATransformer.ListeContenantId, fournisseurDonnees.ListeCodeContenant);
                mvtComptaMatObtenu.VinAlcId = vinAlc.Id;
                mvtComptaMatObtenu.ProduitId = produitDetail.Id;
                mvtComptaMatObtenu.Reference = produitDetail.Code;
                mvtComptaMatObtenu.Quantite = System.Convert.ToDouble(laLigneDetail.Quantite);
                condiDetail = fournisseurDonnees.CondiUtilise(laLigneDetail.CondiId);
                mvtComptaMatObtenu.Centilisation = condiDetail.Volume;
                var emballage = fournisseurDonnees.EmballageUtilise(laLigneDetail.EmballageId);
                BusinessResult brConversion;
                mvtComptaMatObtenu.Volume = StockRules.ConvQtStockVersVolume(laLigneDetail.Quantite, laLigneDetail.UniteStockId,
                                                condiDetail.Volume, condiDetail.Code,
                                                emballage == null ? 0 : emballage.QtColis, emballage == null ? null : emballage.Code,
                                                out brConversion);
                bResult.Merge(brConversion);
                //Dans le cas ou l'unité n'est pas la quantité on recalcule la quantité 
                if (!String.Equals(laLigneDetail.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                {
                    mvtComptaMatObtenu.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatObtenu.Volume, StockCst.UniteStockCode.Quantite,
                                                        condiDetail.Volume, condiDetail.Code, 
                                                        emballage == null ? 0 : emballage.QtColis, emballage == null ? null : emballage.Code,
                                                        out brConversion);
                    bResult.Merge(brConversion);
                }
                mvtComptaMatObtenu.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree); //Entree
                mvtComptaMatObtenu.Degre = miseATransformer.Degre;
                //Pour les vracs, le millésime vient du mvt de compta mat
                if (String.Equals(produitDetail.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    mvtComptaMatObtenu.MillesimeId = miseATransformer.MillesimeObtenuId;
                }
                else
                {
                    //pour les conditionnés, le millésime vient du produit
                    mvtComptaMatObtenu.MillesimeId = produitDetail.MillesimeId;
                }
                mvtComptaMatObtenu.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Bouteille);
                mvtComptaMatObtenu.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiDetail);
                lotDetail = fournisseurDonnees.LotUtilise(laLigneDetail.LotId);
                if (lotDetail != null)
                {
                    mvtComptaMatObtenu.NrLot = lotDetail.NrLot;
                }

                //calcul type commercialisation
                var contexteChamRCA = VinAlcRules.EstContexteChampagneRCA(vinAlc.Id,
                    (idVinAlc) => { return new BusinessResult<VinAlc> { Value = vinAlc }; },
                     (appeId) =>
                     {
                         var appellation = fournisseurDonnees.AppellationRCA(vinAlc.InaoAppelationId);
                         return new BusinessResult<INAOAppellation> { Value = appellation };
                     }, true);
                // EstContexteChampagneRCA receives lambdas that ignore the ids passed to them and
                // answer with the VinAlc already at hand and its appellation from the provider.
                // The type is NonDeclarable in that context and NonConcerne otherwise.
                bResult.Merge(contexteChamRCA);
                if (contexteChamRCA.Value)
                {
                    mvtComptaMatObtenu.TypeCommercialisation = TypeCommercialisationEnum.NonDeclarable;
                }
                else
                {
                    mvtComptaMatObtenu.TypeCommercialisation = TypeCommercialisationEnum.NonConcerne;
                }
            }

            return bResult;
        }

        #endregion

        #endregion

        #region Transfert Mises B.T. Vers Liste Lot Bouteille
        /// <summary>
        /// Transformation d'une mise BT en une liste de mise à jour ou d'ajout de lot de bouteilles
        /// </summary>
        /// <param name="miseBt">Mises bt</param>
        /// <param name="fournisseur">Fournisseur pour les données supplementaires</param>
        /// <returns>une liste de lot de bouteilles</returns>
        public static List<LotBouteilles> MisesBtVersListeLotBouteille(MisesBt miseBt, FournisseurAncetreMvtBase fournisseur)
        {
            // Builds one empty-bottle lot per detail line and returns them without storing
            // anything; every detail must have a LotId, since its Value is read.
            Requires.NotNull(miseBt, "miseBt");
            Requires.NotNull(fournisseur, "fournisseur");

            var listeARetourner = new List<LotBouteilles>();
            //on boucle sur chaque détail de mise
            foreach (MisesBtDetails detail in miseBt.Details)
            {
                // Quantity goes through Convert.ToInt32, which rounds to nearest with ties to even
                // (12.5 becomes 12); capacity is quantity times conditioning volume, so 600 at
                // 0.75 gives 450, and 0 when the conditioning is unknown.
                var lot = new LotBouteilles
                {
                    Id = System.Guid.NewGuid(),
                    EntrepriseId = miseBt.SocieteId,
                    LotId = detail.LotId.Value,
                    Code = detail.CodeContenant,
                    CondiBtId = detail.CondiId,
                    DtPremUti = miseBt.Dt,
                    FournisseurId = miseBt.EmbouteilleurId,
                    LieuId = miseBt.VinObtenuDepotId,
                    Quantite = System.Convert.ToInt32(detail.Quantite),
                    Capacite = System.Convert.ToDecimal(detail.Quantite) * (fournisseur.CondiUtilise(detail.CondiId) == null ? 0 : fournisseur.CondiUtilise(detail.CondiId).Volume),
                    TypeLotBouteilles = TypeLotBouteillesEnum.Vide
                };
                listeARetourner.Add(lot);
            }
            return listeARetourner;
        }
        #endregion

        #region Transfert Mises BT Vers Intervention
        /// <summary>
        /// Refreshes an existing intervention's header from the bottling; Prestataires and
        /// Collaborateurs are cleared before refilling, so repeated calls replace rather than
        /// append.
        /// </summary>
        public static void TransfererEnteteMiseBtVersIntervention(Intervention intervention, MisesBt mise)
        {
            Requires.NotNull(intervention, "intervention");
            Requires.NotNull(mise, "mise");

            intervention.Heure = mise.Heure;
            intervention.Observations = mise.Commentaire;
            intervention.Dt = mise.Dt;

            intervention.Prestataires.Clear();

            if (!mise.EmbouteilleurId.IsNullOrEmpty())
            {
                intervention.Prestataires.Add(mise.EmbouteilleurId.Value);
            }

            intervention.Collaborateurs.Clear();
            if(!mise.ListeCollaborateursId.IsNullOrEmpty())
            {
                intervention.Collaborateurs.AddRange(mise.ListeCollaborateursId);
            }
        }

        /// <summary>
        /// Builds a loss intervention of type Perte at the used product's depot with the bottling's
        /// header data; its loss details and the matching info dictionary come from
        /// MisesBtVersPerte.
        /// </summary>
        public static Intervention MisesBtVersPerteEmbouteillage(MisesBt miseBt,
                                                                    Dictionary<Guid, decimal> dicRepartitionContenant,
                                                                    out Dictionary<Guid,InfosIntervDetail> dicIntervention,
                                                                    List<Cuverie.Inventaire.ContenuListe> listeContenu)
        {
            Requires.NotNull(miseBt, "miseBt");

            var perteEmbouteillage = new Intervention
                                     {
                                         Id = System.Guid.NewGuid(),
                                         Dt = miseBt.Dt,
                                         EntrepriseId = miseBt.SocieteId,
                                         LieuId = miseBt.ProduitUtiliseDepotId,
                                         TypeMvtId = CuverieCst.TypeMvt.Perte,
                                         Heure = miseBt.Heure,
                                         Observations = miseBt.Commentaire
                                     };
            // The bottler is added only when EmbouteilleurId has a value, and collaborators only
            // when the list is not null or empty.
            if (!miseBt.EmbouteilleurId.IsNullOrEmpty())
            {
                perteEmbouteillage.Prestataires.Add(miseBt.EmbouteilleurId.Value);
            }
            if (!miseBt.ListeCollaborateursId.IsNullOrEmpty())
            {
                perteEmbouteillage.Collaborateurs.AddRange(miseBt.ListeCollaborateursId);
            }

            perteEmbouteillage.Perte = MisesBtVersPerte(miseBt, dicRepartitionContenant, out dicIntervention, listeContenu);

            return perteEmbouteillage;
        }

        private static Cuverie.Interventions.Perte MisesBtVersPerte(MisesBt miseBt, Dictionary<Guid, decimal> dicRepartitionContenant, out Dictionary<Guid, InfosIntervDetail> dicIntervention, List<Cuverie.Inventaire.ContenuListe> listeContenu)
        {
            // The dictionary starts empty here, so the caller's out value holds only this loss's
            // details.
            dicIntervention = new Dictionary<Guid, InfosIntervDetail>();
            var perte = new Cuverie.Interventions.Perte
            {
                Id = Guid.NewGuid(),
                MiseBtId = miseBt.Id,
                TypePerte = TypePerteEnum.Embouteillage
            };

            // Only gaps with motif PertesEmb and a non-zero volume are spread over the contents.
            // Each content whose container has an entry in dicRepartitionContenant gets
            // repartition ÷ (VolUtilise − gap) × gap, rounded with Math.RoundKind.ToLeast to four
            // decimals.
            foreach (var ecart in miseBt.Ecarts)
            {
                if (String.Equals(ecart.MotifEcartId, ParametreCst.MotifEcartCode.PertesEmb, StringComparison.Ordinal)
                    && ecart.Volume != decimal.Zero)
                {
                    // quantiteGlobal restarts at 0 for each gap, so the remainder check compares
                    // one gap with its own shares.
                    decimal quantiteGlobal = 0;
                    foreach (Cuverie.Inventaire.ContenuListe unContenu in listeContenu)
                    {
                        var mvtDetail = new MvtDetail
                        {
                            Id = Guid.NewGuid(),
                            ContenuAvantMvtId = unContenu.Id,
                            TypeMvtDetail = TypeMvtDetailEnum.Origine,
                            Ecart = new Ecart { Quantite = 0 }
                        };

                        // Contents with no container, or with a container absent from
                        // dicRepartitionContenant, get no share.
                        if (!unContenu.ContenantId.IsNullOrEmpty())
                        {
                            decimal repartition;
                            if (dicRepartitionContenant.TryGetValue(unContenu.ContenantId.Value, out repartition))
                            {
                                decimal quantite = 0;
                                // Example: VolUtilise 1000, gap 10, three containers of 330 each:
                                // each share is 330 ÷ 990 × 10 = 3.33333…, kept as 3.3333,
                                // totalling 9.9999.
                                quantite = Math.Round(Math.RoundKind.ToLeast, ((repartition / (miseBt.VolUtilise - ecart.Volume)) * ecart.Volume), 4);
                                quantiteGlobal += quantite;

                                mvtDetail.Quantite = quantite;

                                // Zero shares are left out of the loss, though they were already
                                // counted, as 0, in the running total.
                                if (mvtDetail.Quantite == decimal.Zero)
                                {
                                    continue;
                                }

                                perte.Origines.Add(mvtDetail);
                                var infosIntervDetailOrigine = ValoriserInfosIntervDetailOrigine(mvtDetail, listeContenu);
                                dicIntervention.Add(mvtDetail.Id, infosIntervDetailOrigine);
                            }
                        }
                    }

                    //on applique l'ecart calculé au total à la première origine si ça ne colle pas
                    if (quantiteGlobal != ecart.Volume)
                    {
                        // The rounding remainder goes to the first origin of the loss: in the
                        // example 10 − 9.9999 = 0.0001 is added to it, giving 3.3334. With no
                        // origin at all the remainder is dropped.
                        var mvtFirst = perte.Origines.FirstOrDefault();
                        if (mvtFirst != null)
                        {
                            mvtFirst.Quantite += ecart.Volume - quantiteGlobal;
                        }
                    }
                }
            }
            return perte;
        }

        /// <summary>
        /// Same header as the loss intervention but of type MiseBt; the argument check throws
        /// ArgumentNullException directly instead of going through Requires.
        /// </summary>
        public static Intervention MisesBtVersIntervention(MisesBt miseBt, 
                                                            Dictionary<Guid, LotBouteilles> listeLotBouteilles,
                                                            FournisseurMisesBtMvtComptaMat fournisseur,
                                                            out Dictionary<Guid, InfosIntervDetail> dicIntervention,
                                                            List<Cuverie.Inventaire.ContenuListe> listeContenu,
                                                            List<Cuverie.Inventaire.ContenuListe> listeContenuLiqueur, Dictionary<Guid, decimal> dicRepartition)
        {
            if (miseBt == null)
            {
                throw new ArgumentNullException("miseBt");
            }

            var intervention = new Intervention
            {
                Id = System.Guid.NewGuid(),
                Dt = miseBt.Dt,
                EntrepriseId = miseBt.SocieteId,
                LieuId = miseBt.ProduitUtiliseDepotId,
                TypeMvtId = CuverieCst.TypeMvt.MiseBt,
                Heure = miseBt.Heure,
                Observations = miseBt.Commentaire
            };

            if (!miseBt.EmbouteilleurId.IsNullOrEmpty())
            {
                intervention.Prestataires.Add(miseBt.EmbouteilleurId.Value);
            }

            if (miseBt.ListeCollaborateursId != null
                && miseBt.ListeCollaborateursId.Count > 0)
            {
                intervention.Collaborateurs.AddRange(miseBt.ListeCollaborateursId);
            }

            intervention.MiseBt = MisesBtGCVersMiseBtCuve(miseBt, listeLotBouteilles, fournisseur, out dicIntervention, listeContenu, listeContenuLiqueur, dicRepartition);

            return intervention;
        }

        private static MiseBt MisesBtGCVersMiseBtCuve(MisesBt misesBtGc, Dictionary<Guid, LotBouteilles> listeLotBouteilles, FournisseurMisesBtMvtComptaMat fournisseur, out Dictionary<Guid, InfosIntervDetail> dicIntervention, List<Cuverie.Inventaire.ContenuListe> listeContenu, List<Cuverie.Inventaire.ContenuListe> listeContenuLiqueur, Dictionary<Guid, decimal> dicRepartition)
        {
            // The dictionary is created here and filled by every section below, keyed by each
            // movement detail's fresh Id.
            dicIntervention = new Dictionary<Guid, InfosIntervDetail>();

            // The tank-side bottling reuses the GC bottling's Id and takes its obtained product
            // from the provider.
            MiseBt miseBt = new MiseBt{ Id = misesBtGc.Id, ProduitObtenuId = fournisseur.ProduitCuverieObtenuId };

            //--------------------------
            // ORIGINE
            //--------------------------

            decimal volumeMiseGlobal = dicRepartition.Sum(v => v.Value);

            // volumeMiseGlobal, the sum of the repartition, is the base for spreading lees; only
            // the first Lies gap with a non-zero volume is spread over origins, while every such
            // gap gets its own destination further down.
            decimal ecartLies = 0;
            MisesBtEcarts miseBtEcartLies = misesBtGc.Ecarts.FirstOrDefault(ec => object.Equals(ec.MotifEcartId, ParametreCst.MotifEcartCode.Lies) && ec.Volume != decimal.Zero);
            if (miseBtEcartLies != null)
            {
                ecartLies = miseBtEcartLies.Volume;
            }

            AjouterOrigineMiseBt(dicIntervention, listeContenu, dicRepartition, miseBt, volumeMiseGlobal, ecartLies);

            //--------------------------
            // DESTINATION
            //--------------------------

            foreach (MisesBtDetails miseDetail in misesBtGc.Details)
            {
                Conditionnement leCondi = fournisseur.CondiUtilise(miseDetail.CondiId);
                // Each detail becomes a destination into the bottle lot whose Code matches the
                // detail's container code; with no match FirstOrDefault yields a default pair, so
                // the key is Guid.Empty. Quantity is bottles times conditioning volume (600 × 0.75
                // = 450) and NbBouteilles the rounded count.
                var mvtDestination = new MvtDetail
                {
                    Id = Guid.NewGuid(),
                    ContenuAvantMvtId = listeLotBouteilles.FirstOrDefault(l => object.Equals(l.Value.Code, miseDetail.CodeContenant)).Key, //On recupere le lot de bouteille,en fonction du code.
                    TypeMvtDetail = TypeMvtDetailEnum.Destination,
                    Quantite = (Convert.ToDecimal(miseDetail.Quantite) * leCondi.Volume),
                    NbBouteilles = Convert.ToInt32(miseDetail.Quantite),
                    Ecart = new Ecart { Quantite = 0 }
                };
                miseBt.Destinations.Add(mvtDestination);

                // Destination info is computed from the origin contents listed in the GC
                // bottling's ListeContenuId, not from the bottle lot.
                var infosIntervDetail = ValoriserInfosIntervDetailDestination(mvtDestination, misesBtGc, listeContenu, fournisseur);
                dicIntervention.Add(mvtDestination.Id, infosIntervDetail);
            }

            //--------------------------
            // LIQUEUR
            //--------------------------
            var mvtliqLiqueurs = misesBtGc.Liqueurs.Select(liqueur => new MvtDetail { Id = Guid.NewGuid(), ContenuAvantMvtId = liqueur.ContenuId, Quantite = liqueur.Volume, TypeMvtDetail = TypeMvtDetailEnum.Liqueur, Ecart = new Ecart { Quantite = 0 } });
            // Each liqueur becomes a Liqueur detail out of its own content for its volume; its
            // info comes from the separate liqueur content list.
            miseBt.SortiesLiqueur.AddRange(mvtliqLiqueurs);

            foreach (var mvtDetaiLiqueur in miseBt.SortiesLiqueur)
            {
                var infosIntervDetail = ValoriserInfosIntervDetailOrigine(mvtDetaiLiqueur, listeContenuLiqueur);
                dicIntervention.Add(mvtDetaiLiqueur.Id, infosIntervDetail);
            }
            //--------------------------
            // Produit Additionnel
            //--------------------------
            if (!misesBtGc.ProduitsAdditionnels.IsNullOrEmpty())
            {
                // Additional products are carried as lot records (lot, product, quantity, depot)
                // rather than movement details, so they get no dictionary entry.
                var mvtPdtAdditionnel = misesBtGc.ProduitsAdditionnels.Select(produitAdditionnel => new LotPdtAdditionnel { LotId = produitAdditionnel.LotId, ProduitAdditionnelId = produitAdditionnel.ProduitAdditionnelId, Quantite = produitAdditionnel.Volume, DepotId = produitAdditionnel.DepotId });
                miseBt.LotsPdtAdditionnel.AddRange(mvtPdtAdditionnel);
            }
            //--------------------------
            // Lies (ecart négatif)
            //--------------------------
            foreach (MisesBtEcarts miseEcart in misesBtGc.Ecarts)
            {
                if (object.Equals( miseEcart.MotifEcartId, ParametreCst.MotifEcartCode.Lies)
                    && miseEcart.Volume != decimal.Zero)
                {
                    // Each non-zero Lies gap adds a destination into LiesContenuId for the gap
                    // volume, balancing the lees share added to the origins.
                    var mvtDestinationLies = new MvtDetail
                    {
                        Id = Guid.NewGuid(),
                        TypeMvtDetail = TypeMvtDetailEnum.Destination,
                        ContenuAvantMvtId = misesBtGc.LiesContenuId,
                        Quantite = miseEcart.Volume,
                        Ecart = new Ecart { Quantite = 0 }
                    };
                    miseBt.Destinations.Add(mvtDestinationLies);

                    var infosIntervDetail = ValoriserInfosIntervDetailLies(mvtDestinationLies);
                    dicIntervention.Add(mvtDestinationLies.Id, infosIntervDetail);
                }

            }

            return miseBt;
        }

        /// <summary>
        /// Each repartition entry becomes an origin for its volume plus its share of the lees,
        /// rounded with Math.RoundKind.ToLeast to four decimals. Example: A 600 and B 400 with 20
        /// of lees give 600 + 12 and 400 + 8, matching the 20 sent to the lees destination.
        /// </summary>
        private static void AjouterOrigineMiseBt(Dictionary<Guid, InfosIntervDetail> dicIntervention, List<Cuverie.Inventaire.ContenuListe> listeContenu, Dictionary<Guid, decimal> dicRepartition, MiseBt miseBt, decimal volumeMiseGlobal, decimal ecartLies)
        {

            //--------------------------
            // ORIGINE
            //--------------------------

            foreach (var valuePair in dicRepartition)
            {
                decimal poidslies = Math.Round(Math.RoundKind.ToLeast, ((ecartLies * valuePair.Value) / volumeMiseGlobal), 4);
                var mvtOrigine = new MvtDetail
                {
                    Id = Guid.NewGuid(),
                    ContenuAvantMvtId = valuePair.Key,
                    TypeMvtDetail = TypeMvtDetailEnum.Origine,
                    Quantite = valuePair.Value + poidslies,
                    Ecart = new Ecart { Quantite = 0 }
                };
                miseBt.Origines.Add(mvtOrigine);

                var infosIntervDetail = ValoriserInfosIntervDetailOrigine(mvtOrigine, listeContenu);
                dicIntervention.Add(mvtOrigine.Id, infosIntervDetail);
            }
            
        }

        #region Alimentation données de répar Vrac
        /// <summary>
        /// Copies a tank-side bottling back onto the GC bottling, only when it exists and has
        /// destinations. Origin content ids are appended to ListeContenuId without clearing it
        /// first, and each must have a value because Value is read.
        /// </summary>
        public static void AlimenterMisesBtGCparMiseBtCuve(MisesBt misesBt,
                                                            List<Cuverie.Inventaire.ContenuListe> listeContenu,
                                                            MiseBt miseBt)
        {
            Requires.NotNull(misesBt, "misesBt");
            Requires.NotNull(listeContenu, "listeContenu");

            if (miseBt != null && !miseBt.Destinations.IsNullOrEmpty())
            {
                misesBt.ListeContenuId.AddRange(miseBt.Origines.Select(mvtDetail => mvtDetail.ContenuAvantMvtId.Value));

                // Liqueurs and additional products are cleared and rebuilt, so the tank side
                // replaces them; a liqueur without content gets Guid.Empty.
                misesBt.Liqueurs.Clear();
                if (!miseBt.SortiesLiqueur.IsNullOrEmpty())
                {
                    IEnumerable<MisesBtLiqueur> misesBtLiqueur = miseBt.SortiesLiqueur.Select(mvtDetail => new MisesBtLiqueur { ContenuId = mvtDetail.ContenuAvantMvtId.GetValueOrDefault(), Volume = mvtDetail.Quantite });
                    misesBt.Liqueurs.AddRange(misesBtLiqueur);
                }

                misesBt.ProduitsAdditionnels.Clear();
                if (!miseBt.LotsPdtAdditionnel.IsNullOrEmpty())
                {
                    var misesBtProduitAdditionnel = miseBt.LotsPdtAdditionnel.Select(lotPdtAdditionnel => new MisesBtProduitAdditionnel { DepotId = lotPdtAdditionnel.DepotId, LotId = lotPdtAdditionnel.LotId, ProduitAdditionnelId = lotPdtAdditionnel.ProduitAdditionnelId, Volume = lotPdtAdditionnel.Quantite });
                    misesBt.ProduitsAdditionnels.AddRange(misesBtProduitAdditionnel);
                }

                //liés
                MisesBtEcarts ecart = misesBt.Ecarts.Find(c => String.Equals(c.MotifEcartId, ParametreCst.MotifEcartCode.Lies, StringComparison.Ordinal));

                // The lees content is recovered from the first Lies gap, whatever its volume: the
                // first destination whose quantity equals that volume and whose prior content is
                // listed but not of type CommeilFaut gives LiesContenuId its after-movement
                // content. Without a match LiesContenuId keeps its value.
                if (!listeContenu.IsNullOrEmpty()
                    && ecart != null)
                {
                    var contenus = listeContenu.FindAll(unContenu => (unContenu.ContenantListe.TypeContenant != TypeContenantEnum.CommeilFaut));
                    MvtDetail destination = miseBt.Destinations.Find(destination2 => destination2.Quantite == ecart.Volume 
                                                                                    && contenus.Exists(c => destination2.ContenuAvantMvtId.IsEqual(c.Id)));

                    if (destination != null)
                    {
                        misesBt.LiesContenuId = destination.ContenuApresMvtId;
                    }
                }
            }
        }
        #endregion

        #region Dictionnaire Inter Detail
        /// <summary>
        /// Rebuilds the info dictionary from a saved intervention. Origins take data from their
        /// content before the movement; destinations start with the bottling's vintage and take all
        /// data, vintage included, from their content after the movement when it is listed.
        /// </summary>
        public static Dictionary<Guid, InfosIntervDetail> InterventionMisesBtVersDictionnaireInfosInterv(Intervention intervention, MisesBt misesBt, List<Cuverie.Inventaire.ContenuListe> listeContenu)
        {
            Requires.NotNull(intervention, "intervention");
            Requires.NotNull(misesBt, "misesBt");

            var dicIntervention = new Dictionary<Guid, InfosIntervDetail>();

            foreach (var origine in intervention.MiseBt.Origines)
            {
                var infosInterv = new InfosIntervDetail { InfoIntervDetail = IntervDetailIdEnum.IntervDetailMvt, IntervDetailId = origine.Id };

                var contenu = listeContenu.FirstOrDefault(c => c.Id.IsEqual(origine.ContenuAvantMvtId));
                if (contenu != null)
                {
                    infosInterv.MillesimeId = contenu.MillesimeId;
                    infosInterv.ProduitId = contenu.ProduitId;
                    infosInterv.StadeId = contenu.StadeId;
                    infosInterv.ZoneLibre1Id = contenu.ZoneLibre1Id;
                    infosInterv.ZoneLibre2Id = contenu.ZoneLibre2Id;
                    infosInterv.ZoneLibre3Id = contenu.ZoneLibre3Id;
                    infosInterv.ZoneLibre4Id = contenu.ZoneLibre4Id;
                    infosInterv.ZoneLibre5Id = contenu.ZoneLibre5Id;
                }

                dicIntervention.Add(origine.Id, infosInterv);
            }

            foreach (var destination in intervention.MiseBt.Destinations)
            {
                var infosInterv = new InfosIntervDetail
                                  {
                                      InfoIntervDetail = IntervDetailIdEnum.IntervDetailMvt,
                                      IntervDetailId = destination.Id,
                                      MillesimeId = misesBt.MillesimeId,
                                  };

                var contenu = listeContenu.FirstOrDefault(c => c.Id.IsEqual(destination.ContenuApresMvtId));
                if (contenu != null)
                {
                    infosInterv.ProduitId = contenu.ProduitId;
                    infosInterv.StadeId = contenu.StadeId;
                    infosInterv.MillesimeId = contenu.MillesimeId;
                    infosInterv.ZoneLibre1Id = contenu.ZoneLibre1Id;
                    infosInterv.ZoneLibre2Id = contenu.ZoneLibre2Id;
                    infosInterv.ZoneLibre3Id = contenu.ZoneLibre3Id;
                    infosInterv.ZoneLibre4Id = contenu.ZoneLibre4Id;
                    infosInterv.ZoneLibre5Id = contenu.ZoneLibre5Id;
                }

                dicIntervention.Add(destination.Id, infosInterv);
            }

            return dicIntervention;
        }

        /// <summary>
        /// Same origin handling as above, applied to the loss details of a saved loss intervention.
        /// </summary>
        public static Dictionary<Guid, InfosIntervDetail> InterventionPertesVersDictionnaireInfosInterv(Intervention intervention, List<Cuverie.Inventaire.ContenuListe> listeContenu)
        {
            Requires.NotNull(intervention, "intervention");


            var dicIntervention = new Dictionary<Guid, InfosIntervDetail>();

            foreach (var origine in intervention.Perte.Origines)
            {
                var infosInterv = new InfosIntervDetail { InfoIntervDetail = IntervDetailIdEnum.IntervDetailMvt, IntervDetailId = origine.Id };

                var contenu = listeContenu.FirstOrDefault(c => c.Id.IsEqual(origine.ContenuAvantMvtId));
                if (contenu != null)
                {
                    infosInterv.MillesimeId = contenu.MillesimeId;
                    infosInterv.ProduitId = contenu.ProduitId;
                    infosInterv.StadeId = contenu.StadeId;
                    infosInterv.ZoneLibre1Id = contenu.ZoneLibre1Id;
                    infosInterv.ZoneLibre2Id = contenu.ZoneLibre2Id;
                    infosInterv.ZoneLibre3Id = contenu.ZoneLibre3Id;
                    infosInterv.ZoneLibre4Id = contenu.ZoneLibre4Id;
                    infosInterv.ZoneLibre5Id = contenu.ZoneLibre5Id;
                }

                dicIntervention.Add(origine.Id, infosInterv);
            }
            return dicIntervention;
        }

        /// <summary>
        /// With no matching content only the detail id and type are set, leaving product, vintage,
        /// stage and free zones empty.
        /// </summary>
        private static InfosIntervDetail ValoriserInfosIntervDetailOrigine(MvtDetail mvtDetail, List<Cuverie.Inventaire.ContenuListe> listeContenu)
        {
            var infosInterv = new InfosIntervDetail { InfoIntervDetail = IntervDetailIdEnum.IntervDetailMvt, IntervDetailId = mvtDetail.Id };

            var contenu = listeContenu.FirstOrDefault(c => c.Id.IsEqual(mvtDetail.ContenuAvantMvtId));
            if (contenu != null)
            {
                infosInterv.MillesimeId = contenu.MillesimeId;
                infosInterv.ProduitId = contenu.ProduitId;
                infosInterv.StadeId = contenu.StadeId;
                infosInterv.ZoneLibre1Id = contenu.ZoneLibre1Id;
                infosInterv.ZoneLibre2Id = contenu.ZoneLibre2Id;
                infosInterv.ZoneLibre3Id = contenu.ZoneLibre3Id;
                infosInterv.ZoneLibre4Id = contenu.ZoneLibre4Id;
                infosInterv.ZoneLibre5Id = contenu.ZoneLibre5Id;
            }
            return infosInterv;
        }

        /// <summary>
        /// Destination info describes the blend of origin contents: vintage is the obtained
        /// vintage, and each other attribute is copied from the first content only when the
        /// contents holding a value agree on one distinct value. Example: stages S1 and S1 give S1;
        /// S1 and S2 leave the stage empty.
        /// </summary>
        private static InfosIntervDetail ValoriserInfosIntervDetailDestination(MvtDetail mvtDetail, MisesBt miseBt, List<Cuverie.Inventaire.ContenuListe> listeContenu, FournisseurMisesBtMvtComptaMat fournisseur)
        {
            var infosInterv = new InfosIntervDetail
                              {
                                  InfoIntervDetail = IntervDetailIdEnum.IntervDetailMvt,
                                  IntervDetailId = mvtDetail.Id,
                                  MillesimeId = miseBt.MillesimeObtenuId,
                              };

            // Join keeps listeContenu order and compares ids with GuidEqualityComparer; a content
            // matched by two ids appears twice, which does not change the distinct sets.
            var lesContenus = listeContenu.Join(miseBt.ListeContenuId, contenu => contenu.Id, contenuId => contenuId, (Cuverie.Inventaire.ContenuListe contenu, Guid contenuId) => contenu, new GuidEqualityComparer()).ToList();

            HashSet<Guid> produitsSet = new HashSet<Guid>();
            HashSet<Guid> stadesSet = new HashSet<Guid>();
            HashSet<Guid> zoneLibre1Set = new HashSet<Guid>();
            HashSet<Guid> zoneLibre2Set = new HashSet<Guid>();
            HashSet<Guid> zoneLibre3Set = new HashSet<Guid>();
            HashSet<Guid> zoneLibre4Set = new HashSet<Guid>();
            HashSet<Guid> zoneLibre5Set = new HashSet<Guid>();

            foreach (var lContenu in lesContenus)
            {
                if (lContenu.ProduitId.HasValue)
                {
                    produitsSet.Add(lContenu.ProduitId.Value);
                }
                if(lContenu.StadeId.HasValue)
                {
                    stadesSet.Add(lContenu.StadeId.Value);
                }
                if (lContenu.ZoneLibre1Id.HasValue)
                {
                    zoneLibre1Set.Add(lContenu.ZoneLibre1Id.Value);
                }
                if (lContenu.ZoneLibre2Id.HasValue)
                {
                    zoneLibre2Set.Add(lContenu.ZoneLibre2Id.Value);
                }
                if (lContenu.ZoneLibre3Id.HasValue)
                {
                    zoneLibre3Set.Add(lContenu.ZoneLibre3Id.Value);
                }
                if (lContenu.ZoneLibre4Id.HasValue)
                {
                    zoneLibre4Set.Add(lContenu.ZoneLibre4Id.Value);
                }
                if (lContenu.ZoneLibre5Id.HasValue)
                {
                    zoneLibre5Set.Add(lContenu.ZoneLibre5Id.Value);
                }
            }
            // A provider-set obtained product wins when it differs from the first content's
            // product; otherwise the product is copied only when a single product is present.
            if (!fournisseur.ProduitCuverieObtenuId.IsNullOrEmpty() && !fournisseur.ProduitCuverieObtenuId.IsEqual(lesContenus[0].ProduitId))
            {
                infosInterv.ProduitId = fournisseur.ProduitCuverieObtenuId;
            }
            else if (produitsSet.Count == 1)
            {
                infosInterv.ProduitId = lesContenus[0].ProduitId;
            }
            if (stadesSet.Count == 1)
            {
                infosInterv.StadeId = lesContenus[0].StadeId;
            }            
            if (zoneLibre1Set.Count == 1)
            {
                infosInterv.ZoneLibre1Id = lesContenus[0].ZoneLibre1Id;
            }
            if (zoneLibre2Set.Count == 1)
            {
                infosInterv.ZoneLibre2Id = lesContenus[0].ZoneLibre2Id;
            }
            if (zoneLibre3Set.Count == 1)
            {
                infosInterv.ZoneLibre3Id = lesContenus[0].ZoneLibre3Id;
            }
            if (zoneLibre4Set.Count == 1)
            {
                infosInterv.ZoneLibre4Id = lesContenus[0].ZoneLibre4Id;
            }
            if (zoneLibre5Set.Count == 1)
            {
                infosInterv.ZoneLibre5Id = lesContenus[0].ZoneLibre5Id;
            }

            return infosInterv;
        }

        /// <summary>
        /// Lees destinations carry no content data, only the detail id and type.
        /// </summary>
        private static InfosIntervDetail ValoriserInfosIntervDetailLies(MvtDetail mvtDetail)
        {
            var infosInterv = new InfosIntervDetail
                              {
                                  InfoIntervDetail = IntervDetailIdEnum.IntervDetailMvt,
                                  IntervDetailId = mvtDetail.Id
                              };

            return infosInterv;
        }
        #endregion
        #endregion

        #region Diverses

        /// <summary>
        /// Builds miscellaneous movement lines only when the used wine's fiscal label maps to a
        /// non-empty spirits raw-material label; otherwise mvtDivers is untouched and a fresh
        /// result is returned.
        /// </summary>
        public static BusinessResult MisesBtVersMvtDivers(Divers mvtDivers, MisesBt misesBt, FournisseurMisesBtMvtComptaMat fournisseur)
        {
            Requires.NotNull(fournisseur, "fournisseur");
            Requires.NotNull(misesBt, "misesBt");
            Requires.NotNull(mvtDivers, "mvtDivers");

            var result = new BusinessResult();

            var produitMiseBt = fournisseur.ProduitUtilise(misesBt.ProduitUtiliseId);

            var vinUtilise = fournisseur.VinAlcUtiliseDuProduit(misesBt.ProduitUtiliseId);

            var condi = fournisseur.CondiUtilise(produitMiseBt.CondiProduitId);

            if (!string.IsNullOrEmpty(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinUtilise.DematLibelleFiscal)))
            {
                // Header depot and company are filled from the bottling only when still empty, so
                // values set by the caller are kept.
                if (mvtDivers.DepotId.IsNullOrEmpty())
                {
                    mvtDivers.DepotId = misesBt.ProduitUtiliseDepotId;
                }
                if (mvtDivers.SocieteId.IsNullOrEmpty())
                {
                    mvtDivers.SocieteId = misesBt.SocieteId;
                }

                var diversDetail = new DiversDetail();
                // The exit line sits at the used product's depot and location; its CondiId is set
                // only when the product has a conditioning.
                diversDetail.DepotId = misesBt.ProduitUtiliseDepotId;
                diversDetail.SocieteId = misesBt.SocieteId;
                diversDetail.EmplacementId = misesBt.EmplacementUtiliseId;
                diversDetail.EstMvterComptaMat = true;
                diversDetail.EstPaiementDroit = false;
                diversDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Vrac);
                diversDetail.PrixUnitaireEntree = misesBt.PuUtilise;
                diversDetail.ProduitDetail = new StockProduit();
                if (!produitMiseBt.CondiProduitId.IsNullOrEmpty())
                {
                    diversDetail.ProduitDetail.CondiId = produitMiseBt.CondiProduitId.Value;
                }
                // The exit is expressed as pure alcohol: degree 100 and Volume = VolUtilise ×
                // degree ÷ 100, so 1000 at 40 gives 400, then converted to the product's stock
                // unit with no packaging.
                diversDetail.ProduitDetail.Degre = 100;
                diversDetail.ProduitDetail.CuveeId = misesBt.CuveeUtiliseId;
                diversDetail.ProduitDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                diversDetail.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                diversDetail.ProduitDetail.Id = misesBt.ProduitUtiliseId;
                diversDetail.ProduitDetail.LotId = misesBt.LotUtiliseId;
                //Attention unité stock en bouteille et pas en litre.
                diversDetail.ProduitDetail.MillesimeId = misesBt.MillesimeId;
                diversDetail.ProduitDetail.UniteStockId = produitMiseBt.UniteStockId;
                diversDetail.ProduitDetail.UniteVenteCode = produitMiseBt.UniteVenteCode;
                diversDetail.Volume = misesBt.VolUtilise * System.Convert.ToDecimal(misesBt.Degre) / 100;
                BusinessResult brConversion;
                diversDetail.QteSortie = StockRules.ConvVolumeVersQtStock(diversDetail.Volume.Value, produitMiseBt.UniteStockId, 
                                        condi == null ? 0 : condi.Volume, condi == null ? string.Empty : condi.Code, 0, string.Empty, out brConversion);
                result.Merge(brConversion);

                // The exit line and the bottled lines are added only after a successful
                // conversion; the detail loop stops at the first failing line and keeps the lines
                // added before it.
                if (result.IsSuccess)
                {
                    mvtDivers.DiversDetail.Add(diversDetail);

                    foreach (MisesBtDetails ligneMiseBtDetails in misesBt.Details)
                    {
                        result.Merge(MisesBtDetailVersDiversDetail(mvtDivers, misesBt, ligneMiseBtDetails, fournisseur));
                        if (!result.IsSuccess)
                        {
                            break;
                        }
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Each bottled detail becomes an entry at the obtained depot, paid or suspended according
        /// to the detail product's EstPaiementMiseBt; the stored CondiId is the detail's, while the
        /// volume conversion uses the product record's conditioning and packaging.
        /// </summary>
        private static BusinessResult MisesBtDetailVersDiversDetail(Divers mvtDivers, MisesBt misesBt, MisesBtDetails misesBtDetail, FournisseurMisesBtMvtComptaMat fournisseur)
        {
            var result = new BusinessResult();
            var produit = fournisseur.ProduitUtilise(misesBtDetail.ProduitId);
            var vinUtilise = fournisseur.VinAlcUtiliseDuProduit(misesBtDetail.ProduitId);
            var condi = fournisseur.CondiUtilise(produit.CondiProduitId);
            var emballage = fournisseur.EmballageUtilise(produit.EmballageId);

            var diversDetail = new DiversDetail
              {
                  DepotId = misesBt.VinObtenuDepotId,
                  SocieteId = misesBt.SocieteId,
                  EmplacementId = misesBtDetail.EmplacementId,
                  EstMvterComptaMat = true,
                  EstPaiementDroit = vinUtilise.EstPaiementMiseBt,
                  MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Vrac),
                  PrixUnitaireEntree = misesBtDetail.PrixUnitaire,
                  ProduitDetail = new StockProduit
                  {
                      Degre = produit.Degre,
                      CondiId = misesBtDetail.CondiId,
                      CuveeId = produit.CuveeId,
                      DetentionDroitId = vinUtilise.EstPaiementMiseBt ? ParametreCst.DetentionDroitCode.Acquitte : ParametreCst.DetentionDroitCode.Suspendu,
                      EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun,
                      Id = misesBtDetail.ProduitId,
                      LotId = misesBtDetail.LotId,
                      MillesimeId = misesBt.MillesimeId,
                      UniteStockId = misesBtDetail.UniteStockId,
                      UniteVenteCode = produit.UniteVenteCode
                  },
                  QteEntree = misesBtDetail.Quantite,

              };

            BusinessResult brConversion;
            diversDetail.Volume = StockRules.ConvQtStockVersVolume(misesBtDetail.Quantite, misesBtDetail.UniteStockId,
                                                              condi.Volume, condi.Code,
                                                              emballage == null ? 0 : emballage.QtColis, emballage == null ? string.Empty : emballage.Code,
                                                              out brConversion);
            result.Merge(brConversion);

            // The line joins the movement only when its volume conversion succeeded.
            if (result.IsSuccess)
            {
                mvtDivers.DiversDetail.Add(diversDetail);
            }
            return result;
        }
        #endregion

        #region methodes communes
        /// <summary>
        /// Builds a detached stock line describing the used bulk with the given conditioning and
        /// unit, suspended and with EtatFiscalLoge Aucun; it has no direction, volume or quantity
        /// and is not added to any movement here.
        /// </summary>
        public static MvtStockDetail MiseBtVersMVtStockDetailFictif(MisesBt misesBt, Guid? condiId, string uniteStockId)
        {
            Requires.NotNull(misesBt, "misesBt");

            return new MvtStockDetail
            {
                SocieteId = misesBt.SocieteId,
                DepotId = misesBt.ProduitUtiliseDepotId,
                ProduitId = misesBt.ProduitUtiliseId,
                CondiId = condiId,
                LotId = misesBt.LotUtiliseId,
                MillesimeId = misesBt.MillesimeId,
                UniteStockId = uniteStockId,
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                Degre = misesBt.Degre
            };
        }
        #endregion
    }
}
