/*
 * Turns one mutage into two bookkeeping records: a valued materials-accounting movement
 * (MvtComptaMat) and a stock movement (MvtStock). VersMvtComptaMat creates the header first. It
 * then appends detail lines in a fixed order: the alcohol used, then the must or rebêches
 * consumed, then the fabricated product and any manual losses. Finally MvtComptaMatRules.Controler
 * checks the whole movement. VersMvtStock builds the matching stock lines in a similar order:
 * alcohol exit, must exit, fabricated entry, one exit per supply and an optional loss exit. Both
 * methods read from FournisseurAncetreMvtBase and write looked-up Produit objects back onto the
 * mutage's ProduitUtilise and ProduitFabrique. Errors collect in a BusinessResult through Merge
 * rather than by exceptions.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Produits;
    using static Lanlavik.GC.GestionCom.Produits.Lot;
    using Lanlavik.GC.LibComptaMat;
    using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
    using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
    using ProduitDerive = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive;

    /// <summary>
    /// Fonctions de transformations spécifiques aux mutages
    /// </summary>
    public class MutageTransformation : MvtMetierTransformationBase
    {
        #region Méthodes statiques

        /// <summary>
        /// Comptabilisation d'un mutage
        /// </summary>
        /// <param name="mutage">Objet métier mutage</param>
        /// <param name="fournisseurDonnees">Fournisseur données</param>
        /// <returns>Résultat metier dont la propriété <b>Value</b> porte le mouvement de comptabilité matière valorisée du mutage</returns>
        public static BusinessResult<MvtComptaMat> VersMvtComptaMat(Mutage mutage, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            #region Contrôles

            Requires.NotNull(mutage, "mutage");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            #endregion

            // The result is created and given its Value before any detail is built. The caller
            // therefore always receives the movement, even a partly filled one, because no step
            // below returns early from this method.
            var result = new BusinessResult<MvtComptaMat>();

            var mvtComptaMat = new MvtComptaMat();
            result.Value = mvtComptaMat;

            // Only the piece reference comes from the data provider. DtReference keeps the full
            // mutage date and time, while every detail line below uses Dt.Date, so details carry
            // midnight of the same day.
            mvtComptaMat.PieceReference = fournisseurDonnees.PieceReference;
            mvtComptaMat.DtReference = mutage.Dt;
            mvtComptaMat.DtSysteme = mutage.DtSysteme;
            mvtComptaMat.Observations = mutage.Commentaire;

            // Only the used-product step can report conversion errors, so it is the only one
            // merged. Its side effect of loading mutage.ProduitUtilise.Produit happens before
            // anything else reads that property. The must and fabricated steps that follow run
            // even if this merge carried an error.
            result.Merge(MouvementerProduitUtiliseVersMvtComptaMat(mutage, fournisseurDonnees, mvtComptaMat));
            MouvementerMoutRebechesVersMvtComptaMat(mutage, fournisseurDonnees, mvtComptaMat);
            MouvementerProduitFabriqueVersMvtComptaMat(mutage, fournisseurDonnees, mvtComptaMat);

            // Validation runs on the complete list of details and writes into the same result.
            // Messages from unit conversion and from the rules therefore end up together.
            // Controler is reached even when an earlier step failed, in which case it sees a
            // movement that may lack the used-alcohol line.
            MvtComptaMatRules.Controler(
                                        mvtComptaMat,
                                        fournisseurDonnees.CampagneCorrespondante,
                                        fournisseurDonnees.DicoVinAlc,
                                        fournisseurDonnees.ListeLibelleFiscal,
                                        fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                                        fournisseurDonnees.EstConcerneRegistreDeCave,
                                        fournisseurDonnees.DicoStatutDeclarant,
                                        fournisseurDonnees.EntrepotFiscal,
                                        fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id), 
                                        result);

            return result;
        }

        /// <summary>
        /// Loads the used product's lookups once and passes them to the three register builders.
        /// The detention builder only acts for oenological products and the suspended-state builder
        /// only for the others, while the mistelle builder always acts. A fully successful run
        /// therefore adds exactly two detail lines. Each builder has its own result, and all three
        /// are merged, so one failing conversion does not stop the next builder.
        /// </summary>
        private static BusinessResult MouvementerProduitUtiliseVersMvtComptaMat(Mutage mutage, FournisseurAncetreMvtBase fournisseurDonnees, MvtComptaMat mvtComptaMat)
        {
            var result = new BusinessResult();

            // The loaded Produit is stored on the caller's mutage. Every builder below reads
            // TypeProduitId, UniteStockId, CondiProduitId and EmballageId from it, so this
            // assignment must precede them. VersMvtStock also reuses this value instead of
            // reloading it.
            mutage.ProduitUtilise.Produit = fournisseurDonnees.ProduitUtilise(mutage.ProduitUtilise.Id);

            // May be null. The suspended-state and mistelle builders only copy VinAlc when
            // present, and the mistelle builder picks its movement type from it.
            var vinAlcProduitUtilise = fournisseurDonnees.VinAlcUtiliseDuProduit(mutage.ProduitUtilise.Id);

            // A null conditionnement makes every builder fall back to using the alcohol volume as
            // the quantity. A null emballage passes a colis count of 0 and a null code to the
            // stock-unit conversion.
            var condiAlcoolUtilise = fournisseurDonnees.CondiUtilise(mutage.ProduitUtilise.Produit.CondiProduitId);
            var embalAlcoolUtilise = fournisseurDonnees.EmballageUtilise(mutage.ProduitUtilise.Produit.EmballageId);

            result.Merge(MouvementerProduitUtiliseVersMvtComptaMatRegistreDetention(mutage, fournisseurDonnees, mvtComptaMat, condiAlcoolUtilise, embalAlcoolUtilise));

            result.Merge(MouvementerProduitUtiliseVersMvtComptaMatES(mutage, fournisseurDonnees, mvtComptaMat, condiAlcoolUtilise, vinAlcProduitUtilise, embalAlcoolUtilise));

            result.Merge(MouvementerProduitUtiliseVersMvtComptaMatMistelle(mutage, fournisseurDonnees, mvtComptaMat, condiAlcoolUtilise, vinAlcProduitUtilise, embalAlcoolUtilise));

            return result;
        }

        /// <summary>
        /// Mouvementation de l'alcool d'un mutage dans un mouvement de comptabilité-matière valorisée pour le registre de détention
        /// </summary>
        /// <param name="mutage">Objet métier mutage</param>
        /// <param name="fournisseurDonnees">Fournisseur données</param>
        /// <param name="mvtComptaMat">Mouvement de comptabilité matière valorisée auquel ajouter les mouvements de detail</param>
        /// <param name="condiAlcoolUtilise">Conditionnement de l'alcool utilisé</param>
        /// <param name="embalAlcoolUtilise">Emballage de l'alcool utilisé</param>
        /// <returns>Résultat de l'opération</returns>
        private static BusinessResult MouvementerProduitUtiliseVersMvtComptaMatRegistreDetention(Mutage mutage, FournisseurAncetreMvtBase fournisseurDonnees, MvtComptaMat mvtComptaMat, Conditionnement condiAlcoolUtilise, Emballage embalAlcoolUtilise)
        {
            var result = new BusinessResult();

            // Pour les OEnologiques, on ne mouvemente pas en ES, mais uniquement en registre de detention
            if (object.Equals(mutage.ProduitUtilise.Produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE))
            {
                // This is an exit line on the detention register with nature Mutage, always bulk
                // (Vrac). Volume is the alcohol volume actually used, and a missing degree is
                // recorded as 0 rather than left empty. Detention right and fiscal state are
                // copied from the used product's stock line.
                var mvtComptaMatDetail = new MvtComptaMatDetail
                {
                    Id = Guid.NewGuid(),
                    RegistreId = EnumHelper.GetDataValue(Registre.Detention),
                    MvtComptaMatNatureId = EnumHelper.GetDataValue(MvtComptaMatNature.Mutage),
                    CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                    EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                    Dt = mutage.Dt.Date,
                    ProduitId = mutage.ProduitUtilise.Id,
                    MillesimeId = mutage.ProduitUtilise.MillesimeId,
                    Volume = mutage.VolumeAlcoolUtilise,
                    Degre = mutage.ProduitUtilise.Degre ?? 0,
                    DetentionDroitId = mutage.ProduitUtilise.DetentionDroitId,
                    EtatFiscalLogeId = mutage.ProduitUtilise.EtatFiscalId,
                    TypeContenantId = EnumHelper.GetDataValue(TypeContenant.Vrac),
                    TypeConditionnementId = TypeConditionnementEnum.Vrac,
                    MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Sortie)
                };
                // NrLot stays unset in two cases: when the product has no lot, or when the
                // provider finds no lot for the id. The lot is fetched once for the null test and
                // again to read its number.
                if (mutage.ProduitUtilise.LotId.HasValue)
                {
                    if (fournisseurDonnees.LotUtilise(mutage.ProduitUtilise.LotId.Value) != null)
                    {
                        mvtComptaMatDetail.NrLot = fournisseurDonnees.LotUtilise(mutage.ProduitUtilise.LotId.Value).NrLot;
                    }
                }
                // Bulk lines always use a centilisation of 1, matching the Vrac container and
                // conditionnement types set above.
                mvtComptaMatDetail.Centilisation = 1;

                // Calcul de la quantité
                if (condiAlcoolUtilise != null)
                {
                    BusinessResult conversionResult;
                    // With a conditionnement, the volume is converted into the product's stock
                    // unit using the conditionnement's volume and code and, when present, the
                    // emballage's colis count and code. The conversion reports problems through
                    // its own result, which is merged here.
                    mvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume, mutage.ProduitUtilise.Produit.UniteStockId, condiAlcoolUtilise.Volume, condiAlcoolUtilise.Code, (embalAlcoolUtilise != null ? embalAlcoolUtilise.QtColis : 0), (embalAlcoolUtilise != null ? embalAlcoolUtilise.Code : null), out conversionResult);
                    result.Merge(conversionResult);
                }
                else
                {
                    // Without a conditionnement, the quantity equals the volume. For example, 12.5
                    // of alcohol gives a Quantite of 12.5 as a double, parsed with the invariant
                    // culture.
                    mvtComptaMatDetail.Quantite = Convert.ToDouble(mutage.VolumeAlcoolUtilise, CultureInfo.InvariantCulture);
                }

                // Returning here skips the movement type and the Add below. A failed conversion
                // therefore leaves no detention line at all rather than a line with a bad
                // quantity.
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Oenological products are booked as a MUTATION movement with a cuverie sub-record
                // that points back to this detail's Id. QteOpOeno takes the raw alcohol volume,
                // not the converted Quantite, so the two can differ when a conditionnement
                // applies.
                mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType.MUTATION);
                mvtComptaMatDetail.MvtComptaMatDetailCuverie = new MvtComptaMatDetailCuverie()
                {
                    MvtComptaMatDetailId = mvtComptaMatDetail.Id,
                    PdtOenoId = mutage.ProduitUtilise.Id, 
                    QteOpOeno = Convert.ToDouble(mutage.VolumeAlcoolUtilise, CultureInfo.InvariantCulture)
                };

                mvtComptaMat.Details.Add(mvtComptaMatDetail);
            }

            return result;
        }

        /// <summary>
        /// Mouvementation de l'alcool d'un mutage dans un mouvement de comptabilité-matière valorisée pour l'état suspensif
        /// </summary>
        /// <param name="mutage">Objet métier mutage</param>
        /// <param name="fournisseurDonnees">Fournisseur données</param>
        /// <param name="mvtComptaMat">Mouvement de comptabilité matière valorisée auquel ajouter les mouvements de detail</param>
        /// <param name="condiAlcoolUtilise">Conditionnement de l'alcool utilisé</param>
        /// <param name="vinAlcProduitUtilise">Type de vin alc du produit utilisé</param>
        /// <param name="embalAlcoolUtilise">Emballage de l'alcool utilisé</param>
        /// <returns>Résultat de l'opération</returns>
        private static BusinessResult MouvementerProduitUtiliseVersMvtComptaMatES(
            Mutage mutage,
            FournisseurAncetreMvtBase fournisseurDonnees,
            MvtComptaMat mvtComptaMat,
            Conditionnement condiAlcoolUtilise,
            VinAlc vinAlcProduitUtilise,
            Emballage embalAlcoolUtilise)
        {
            var result = new BusinessResult();

            // Pour les OEnologiques, on ne mouvemente pas en ES, mais uniquement en registre de detention
            if (!object.Equals(mutage.ProduitUtilise.Produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE))
            {
                // This is the non-oenological counterpart of the detention line: the same fields,
                // sign and nature, but booked on the suspended-state register. It later gets a
                // MVT_PHYSIQUE type instead of MUTATION and no cuverie sub-record.
                var mvtComptaMatDetail = new MvtComptaMatDetail
                {
                    Id = Guid.NewGuid(),
                    RegistreId = EnumHelper.GetDataValue(Registre.ETAT_SUSPENSIF),
                    MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Sortie),
                    MvtComptaMatNatureId = EnumHelper.GetDataValue(MvtComptaMatNature.Mutage),
                    CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                    EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                    Dt = mutage.Dt.Date,
                    ProduitId = mutage.ProduitUtilise.Id,
                    MillesimeId = mutage.ProduitUtilise.MillesimeId,
                    Volume = mutage.VolumeAlcoolUtilise,
                    Degre = mutage.ProduitUtilise.Degre ?? 0,
                    DetentionDroitId = mutage.ProduitUtilise.DetentionDroitId,
                    EtatFiscalLogeId = mutage.ProduitUtilise.EtatFiscalId,
                    TypeContenantId = EnumHelper.GetDataValue(TypeContenant.Vrac),
                    TypeConditionnementId = TypeConditionnementEnum.Vrac
                };

                // Same lot rule as the other builders: NrLot is filled only when a lot id exists
                // and the provider returns a lot for it.
                if (mutage.ProduitUtilise.LotId.HasValue)
                {
                    if (fournisseurDonnees.LotUtilise(mutage.ProduitUtilise.LotId.Value) != null)
                    {
                        mvtComptaMatDetail.NrLot = fournisseurDonnees.LotUtilise(mutage.ProduitUtilise.LotId.Value).NrLot;
                    }
                }
                mvtComptaMatDetail.Centilisation = 1;

                // Calcul de la quantité
                if (condiAlcoolUtilise != null)
                {
                    BusinessResult conversionResult;
                    // The conversion and its fallback match the detention builder. The stock unit
                    // comes from the loaded Produit, not from the stock line.
                    mvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume, mutage.ProduitUtilise.Produit.UniteStockId, condiAlcoolUtilise.Volume, condiAlcoolUtilise.Code, (embalAlcoolUtilise != null ? embalAlcoolUtilise.QtColis : 0), (embalAlcoolUtilise != null ? embalAlcoolUtilise.Code : null), out conversionResult);
                    result.Merge(conversionResult);
                }
                else
                {
                    mvtComptaMatDetail.Quantite = Convert.ToDouble(mutage.VolumeAlcoolUtilise, CultureInfo.InvariantCulture);
                }

                // On conversion failure no suspended-state line is added. The caller still goes on
                // to the mistelle builder, which repeats the same conversion and reports its own
                // result.
                if (!result.IsSuccess)
                {
                    return result;
                }

                mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType.MVT_PHYSIQUE);

                // Si on a un VinAlc, on vient le mettre dans le MvtComptaMatDetail
                if (vinAlcProduitUtilise != null)
                {
                    mvtComptaMatDetail.VinAlc = vinAlcProduitUtilise;
                    mvtComptaMatDetail.VinAlcId = vinAlcProduitUtilise.Id;
                }

                // S'il y a des fûts
                if (mutage.ContenantAlcoolUtiliseId.HasValue)
                {
                    mvtComptaMatDetail.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(new List<Guid>() { mutage.ContenantAlcoolUtiliseId.Value }, fournisseurDonnees.ListeCodeContenant);
                }

                mvtComptaMat.Details.Add(mvtComptaMatDetail);
            }

            return result;
        }

        /// <summary>
        /// Mouvementation de l'alcool d'un mutage dans un mouvement de comptabilité-matière valorisée pour le registre de la mistelle
        /// </summary>
        /// <param name="mutage">Objet métier mutage</param>
        /// <param name="fournisseurDonnees">Fournisseur données</param>
        /// <param name="mvtComptaMat">Mouvement de comptabilité matière valorisée auquel ajouter les mouvements de detail</param>
        /// <param name="condiAlcoolUtilise">Conditionnement de l'alcool utilisé</param>
        /// <param name="vinAlcProduitUtilise">Type de vin alc du produit utilisé</param>
        /// <param name="embalAlcoolUtilise">Emballage de l'alcool utilisé</param>
        /// <returns>Résultat de l'opération</returns>
        private static BusinessResult MouvementerProduitUtiliseVersMvtComptaMatMistelle(
            Mutage mutage,
            FournisseurAncetreMvtBase fournisseurDonnees,
            MvtComptaMat mvtComptaMat,
            Conditionnement condiAlcoolUtilise,
            VinAlc vinAlcProduitUtilise,
            Emballage embalAlcoolUtilise)
        {
            var result = new BusinessResult();

            // Built for every product type, so the mistelle register always receives the alcohol
            // exit. It is bulk with nature Mutage, like the other two registers.
            var mvtComptaMatDetail = new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(),
                RegistreId = EnumHelper.GetDataValue(Registre.MISTELLE),
                MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Sortie),
                MvtComptaMatNatureId = EnumHelper.GetDataValue(MvtComptaMatNature.Mutage),
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                Dt = mutage.Dt.Date,
                ProduitId = mutage.ProduitUtilise.Id,
                MillesimeId = mutage.ProduitUtilise.MillesimeId,
                Volume = mutage.VolumeAlcoolUtilise,
                Degre = mutage.ProduitUtilise.Degre ?? 0,
                DetentionDroitId = mutage.ProduitUtilise.DetentionDroitId,
                EtatFiscalLogeId = mutage.ProduitUtilise.EtatFiscalId,
                TypeContenantId = EnumHelper.GetDataValue(TypeContenant.Vrac),
                TypeConditionnementId = TypeConditionnementEnum.Vrac
            };

            // NrLot is only taken from a lot the provider actually finds.
            if (mutage.ProduitUtilise.LotId.HasValue)
            {
                if (fournisseurDonnees.LotUtilise(mutage.ProduitUtilise.LotId.Value) != null)
                {
                    mvtComptaMatDetail.NrLot = fournisseurDonnees.LotUtilise(mutage.ProduitUtilise.LotId.Value).NrLot;
                }
            }

            // Calcul de la quantité
            if (condiAlcoolUtilise != null)
            {
                BusinessResult conversionResult;
                // This conversion is identical to the other two builders, so a conversion failure
                // is reported once per builder that reaches it.
                mvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume, mutage.ProduitUtilise.Produit.UniteStockId, condiAlcoolUtilise.Volume, condiAlcoolUtilise.Code, (embalAlcoolUtilise != null ? embalAlcoolUtilise.QtColis : 0), (embalAlcoolUtilise != null ? embalAlcoolUtilise.Code : null), out conversionResult);
                result.Merge(conversionResult);
            }
            else
            {
                mvtComptaMatDetail.Quantite = Convert.ToDouble(mutage.VolumeAlcoolUtilise, CultureInfo.InvariantCulture);
            }

            // Centilisation and the movement type are only set after a successful conversion. A
            // failure therefore drops this line before those fields are filled.
            if (!result.IsSuccess)
            {
                return result;
            }

            mvtComptaMatDetail.Centilisation = 1;
            // On this register the movement type depends on the wine/alcohol type. When one is
            // known, the line is MVT_PHYSIQUE and carries it; without one, it is a MUTATION line.
            if (vinAlcProduitUtilise != null)
            {
                mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType.MVT_PHYSIQUE);
                mvtComptaMatDetail.VinAlc = vinAlcProduitUtilise;
                mvtComptaMatDetail.VinAlcId = vinAlcProduitUtilise.Id;
            }
            else
            {
                mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType.MUTATION);
            }
            mvtComptaMat.Details.Add(mvtComptaMatDetail);

            return result;
        }

        /// <summary>
        /// Mouvementation de du mout ou des rebêches d'un mutage dans un mouvement de comptabilité-matière valorisée
        /// </summary>
        /// <param name="mutage">Objet métier mutage</param>
        /// <param name="fournisseurDonnees">Fournisseur données</param>
        /// <param name="mvtComptaMat">Mouvement de comptabilité matière valorisée auquel ajouter les mouvements de detail</param>
        private static void MouvementerMoutRebechesVersMvtComptaMat(
            Mutage mutage,
            FournisseurAncetreMvtBase fournisseurDonnees,
            MvtComptaMat mvtComptaMat)
        {
            // The must product looked up here decides through its ProduitDeriveId whether a
            // second, suspended-state line is added below.
            var produitMouts = fournisseurDonnees.ProduitUtilise(mutage.ProduitMoutId);

            // The must or rebêches exit is always written on the mistelle register with fixed
            // values: fiscal state Aucun, detention right Suspendu and movement type
            // Transformation. Quantite equals VolumeMout, with no stock-unit conversion and no
            // degree. For example, VolumeMout 85 gives Volume 85 and Quantite 85.0.
            var mvtComptaMatDetail = new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(),
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                Dt = mutage.Dt.Date,
                ProduitId = mutage.ProduitMoutId,
                EtatFiscalLogeId = EtatFiscalLogeCode.Aucun,
                DetentionDroitId = DetentionDroitCode.Suspendu,
                Volume = mutage.VolumeMout,
                Quantite = Convert.ToDouble(mutage.VolumeMout, CultureInfo.InvariantCulture),
                Centilisation = 1,
                TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType.Transformation),
                MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Sortie),
                MvtComptaMatNatureId = EnumHelper.GetDataValue(MvtComptaMatNature.Mutage),
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                ProduitDeriveId = produitMouts.ProduitDeriveId,
                RegistreId = EnumHelper.GetDataValue(Registre.MISTELLE),
                TypeContenantId = EnumHelper.GetDataValue(TypeContenant.Vrac),
                TypeConditionnementId = TypeConditionnementEnum.Vrac
            };
            // The lot number is filled only if the must's lot id is set and resolves to a lot.
            if (mutage.LotMoutId.HasValue)
            {
                if (fournisseurDonnees.LotUtilise(mutage.LotMoutId.Value) != null)
                {
                    mvtComptaMatDetail.NrLot = fournisseurDonnees.LotUtilise(mutage.LotMoutId.Value).NrLot;
                }
            }
            mvtComptaMat.Details.Add(mvtComptaMatDetail);

            // Dans le cas des mouts, il faut faire un second mouvement pour l'état suspensif
            if (object.Equals(produitMouts.ProduitDeriveId, EnumHelper.GetDataValue(ProduitDerive.Mout)))
            {
                // Only a derived type equal to Mout gets this second line. It is the same exit
                // booked on the suspended-state register, plus container information. Rebêches or
                // any other derived type produce just the single mistelle line, so a must gives
                // two lines and anything else gives one.
                var mvtComptaMatDetailDetention = new MvtComptaMatDetail
                {
                    Id = Guid.NewGuid(),
                    EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                    Dt = mutage.Dt.Date,
                    ProduitId = mutage.ProduitMoutId,
                    EtatFiscalLogeId = EtatFiscalLogeCode.Aucun,
                    DetentionDroitId = DetentionDroitCode.Suspendu,
                    Volume = mutage.VolumeMout,
                    Quantite = Convert.ToDouble(mutage.VolumeMout, CultureInfo.InvariantCulture),
                    Centilisation = 1,
                    TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType.Transformation),
                    TypeContenantId = EnumHelper.GetDataValue(TypeContenant.Vrac),
                    TypeConditionnementId = TypeConditionnementEnum.Vrac,
                    MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Sortie),
                    MvtComptaMatNatureId = EnumHelper.GetDataValue(MvtComptaMatNature.Mutage),
                    CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                    ProduitDeriveId = produitMouts.ProduitDeriveId,
                    RegistreId = EnumHelper.GetDataValue(Registre.ETAT_SUSPENSIF)
                };
                if (mutage.LotMoutId.HasValue)
                {
                    if (fournisseurDonnees.LotUtilise(mutage.LotMoutId.Value) != null)
                    {
                        mvtComptaMatDetailDetention.NrLot = fournisseurDonnees.LotUtilise(mutage.LotMoutId.Value).NrLot;
                    }
                }
                // Only the suspended-state line records the must's container. The mistelle line
                // above never carries one.
                if (mutage.ContenantMoutId.HasValue)
                {
                    mvtComptaMatDetailDetention.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(new List<Guid>() { mutage.ContenantMoutId.Value }, fournisseurDonnees.ListeCodeContenant);
                }

                mvtComptaMat.Details.Add(mvtComptaMatDetailDetention);
            }
        }

        /// <summary>
        /// Mouvementation du produit fabriqué d'un mutage dans un mouvement de comptabilité-matière valorisée
        /// </summary>
        /// <param name="mutage">Objet métier mutage</param>
        /// <param name="fournisseurDonnees">Fournisseur données</param>
        /// <param name="mvtComptaMat">Mouvement de comptabilité matière valorisée auquel ajouter les mouvements de detail</param>
        private static void MouvementerProduitFabriqueVersMvtComptaMat(Mutage mutage, FournisseurAncetreMvtBase fournisseurDonnees, MvtComptaMat mvtComptaMat)
        {
            // On commence par récupérer le Type de Vin Alc du produit fabriqué
            var typeVinAlcProduitOrigine = fournisseurDonnees.VinAlcUtiliseDuProduit(mutage.ProduitFabrique.Id);

            // This is the entry of the fabricated product on the mistelle register. It is a
            // physical bulk movement whose VinAlc is taken from the fabricated product, not from
            // the alcohol used. Detention right, fiscal state and millesime all come from the
            // fabricated product's stock line.
            var detailCarteEspece = new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(),
                TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType.MVT_PHYSIQUE),
                TypeContenantId = EnumHelper.GetDataValue(TypeContenant.Vrac),
                TypeConditionnementId = TypeConditionnementEnum.Vrac,
                VinAlc = typeVinAlcProduitOrigine,
                VinAlcId = typeVinAlcProduitOrigine.Id,
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                Dt = mutage.Dt.Date,
                ProduitId = mutage.ProduitFabrique.Id,
                DetentionDroitId = mutage.ProduitFabrique.DetentionDroitId,
                EtatFiscalLogeId = mutage.ProduitFabrique.EtatFiscalId,
                MillesimeId = mutage.ProduitFabrique.MillesimeId,
            };
            // The fabricated product's lot number is copied only when its lot id is set and the
            // lot is found.
            if (mutage.ProduitFabrique.LotId.HasValue)
            {
                if (fournisseurDonnees.LotUtilise(mutage.ProduitFabrique.LotId.Value) != null)
                {
                    detailCarteEspece.NrLot = fournisseurDonnees.LotUtilise(mutage.ProduitFabrique.LotId.Value).NrLot;
                }
            }
            detailCarteEspece.Centilisation = 1;
            // The fabricated volume is the sum of both inputs, with losses not subtracted. For
            // example, 15 of alcohol and 85 of must give Quantite 100.0 and Volume 100. Losses are
            // booked as separate exit lines further down.
            detailCarteEspece.Quantite = Convert.ToDouble(mutage.VolumeAlcoolUtilise + mutage.VolumeMout, CultureInfo.InvariantCulture);
            detailCarteEspece.Volume = mutage.VolumeAlcoolUtilise + mutage.VolumeMout;
            // The degree comes from the fabricated product's stock line, defaulting to 0 when
            // unknown. It is never computed from the input degrees.
            detailCarteEspece.Degre = mutage.ProduitFabrique.Degre ?? 0;
            detailCarteEspece.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
            detailCarteEspece.RegistreId = EnumHelper.GetDataValue(Registre.MISTELLE);
            // This is an entry (Entree), unlike every line built so far, all of which were exits.
            detailCarteEspece.MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Entree);
            detailCarteEspece.MvtComptaMatNatureId = EnumHelper.GetDataValue(MvtComptaMatNature.Mutage);
            mvtComptaMat.Details.Add(detailCarteEspece);

            // Pour le détail pour l'état suspensif
            var detailRegistreDetention = new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(),
                TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType.MVT_PHYSIQUE),
                VinAlc = typeVinAlcProduitOrigine,
                VinAlcId = typeVinAlcProduitOrigine.Id,
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                Dt = mutage.Dt.Date,
                ProduitId = mutage.ProduitFabrique.Id,
                DetentionDroitId = mutage.ProduitFabrique.DetentionDroitId,
                EtatFiscalLogeId = mutage.ProduitFabrique.EtatFiscalId,
                MillesimeId = mutage.ProduitFabrique.MillesimeId,
                TypeContenantId = EnumHelper.GetDataValue(TypeContenant.Vrac),
                TypeConditionnementId = TypeConditionnementEnum.Vrac,
                Centilisation = 1,
                Quantite = Convert.ToDouble(mutage.VolumeAlcoolUtilise + mutage.VolumeMout, CultureInfo.InvariantCulture),
                Volume = mutage.VolumeAlcoolUtilise + mutage.VolumeMout,
                Degre = mutage.ProduitFabrique.Degre ?? 0,
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                RegistreId = EnumHelper.GetDataValue(Registre.ETAT_SUSPENSIF),
                MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Entree),
                MvtComptaMatNatureId = EnumHelper.GetDataValue(MvtComptaMatNature.Mutage),
            };
            // The suspended-state entry repeats the mistelle entry field for field. It differs
            // only in its register and in the container information set next.
            if (mutage.ProduitFabrique.LotId.HasValue)
            {
                if (fournisseurDonnees.LotUtilise(mutage.ProduitFabrique.LotId.Value) != null)
                {
                    detailRegistreDetention.NrLot = fournisseurDonnees.LotUtilise(mutage.ProduitFabrique.LotId.Value).NrLot;
                }
            }

            // S'il y a des contenants
            string codeContenant;
            // When the container id is set and found in the provider's code list, the raw code is
            // stored first.
            if (!mutage.ContenantArticleFabriqueId.IsNullOrEmpty() && fournisseurDonnees.ListeCodeContenant.TryGetValue(mutage.ContenantArticleFabriqueId.Value, out codeContenant))
            {
                detailRegistreDetention.InfoContenants = codeContenant;
            }
            // Whenever the container id has a value, InfoContenants is reassigned from
            // DonnerInfoContenants. This assignment is therefore the one the detail keeps.
            if (mutage.ContenantArticleFabriqueId.HasValue)
            {
                detailRegistreDetention.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(new List<Guid>() { mutage.ContenantArticleFabriqueId.Value }, fournisseurDonnees.ListeCodeContenant);
            }

            // After this Add, the fabricated product has one entry line on each of the two
            // registers.
            mvtComptaMat.Details.Add(detailRegistreDetention);

            // Dans le cas des pertes, si l'entrepôt n'émet pas de ligne de perte automatique, on fait un mouvement de perte
            if (mutage.Pertes != null && mutage.Pertes > 0 && EntrFiscRules.InscriptionPertesComptaMat(fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.ParamRegion) == InscrPertesComptaMatEnum.LIGNE_MANUELLE)
            {
                // Mouvement sur le registre de la mistelle
                var mvtComptaMatDetailPerteCarteEspece = new MvtComptaMatDetail();
                // Losses are only booked here when the mutage has a positive loss and the fiscal
                // warehouse, read with the region parameters, is set to LIGNE_MANUELLE. Any other
                // setting adds no loss line. The line is added to the list first and filled in
                // afterwards.
                mvtComptaMat.Details.Add(mvtComptaMatDetailPerteCarteEspece);

                mvtComptaMatDetailPerteCarteEspece.Id = Guid.NewGuid();
                mvtComptaMatDetailPerteCarteEspece.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                mvtComptaMatDetailPerteCarteEspece.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                mvtComptaMatDetailPerteCarteEspece.Dt = mutage.Dt.Date;
                mvtComptaMatDetailPerteCarteEspece.RegistreId = EnumHelper.GetDataValue(Registre.MISTELLE);
                // The loss line is always Suspendu, whatever the fabricated product's detention
                // right. Its nature is PERTES rather than Mutage.
                mvtComptaMatDetailPerteCarteEspece.DetentionDroitId = DetentionDroitCode.Suspendu;
                mvtComptaMatDetailPerteCarteEspece.EtatFiscalLogeId = mutage.ProduitFabrique.EtatFiscalId;
                mvtComptaMatDetailPerteCarteEspece.TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType.MVT_PHYSIQUE);
                mvtComptaMatDetailPerteCarteEspece.MvtComptaMatNatureId = EnumHelper.GetDataValue(MvtComptaMatNature.PERTES);
                mvtComptaMatDetailPerteCarteEspece.VinAlcId = typeVinAlcProduitOrigine.Id;
                mvtComptaMatDetailPerteCarteEspece.VinAlc = typeVinAlcProduitOrigine;
                mvtComptaMatDetailPerteCarteEspece.ProduitId = mutage.ProduitFabrique.Id;
                mvtComptaMatDetailPerteCarteEspece.TypeContenantId = EnumHelper.GetDataValue(TypeContenant.Vrac);
                mvtComptaMatDetailPerteCarteEspece.TypeConditionnementId = TypeConditionnementEnum.Vrac;
                mvtComptaMatDetailPerteCarteEspece.MillesimeId = mutage.ProduitFabrique.MillesimeId;
                mvtComptaMatDetailPerteCarteEspece.MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Sortie);
                mvtComptaMatDetailPerteCarteEspece.Centilisation = 1;
                // The whole loss is taken out as bulk volume. For example, Pertes 2 gives Quantite
                // 2.0 and Volume 2 on this line and again on the suspended-state line below.
                mvtComptaMatDetailPerteCarteEspece.Quantite = Convert.ToDouble(mutage.Pertes, CultureInfo.InvariantCulture);
                mvtComptaMatDetailPerteCarteEspece.Volume = mutage.Pertes.Value;
                mvtComptaMatDetailPerteCarteEspece.Degre = mutage.ProduitFabrique.Degre ?? 0;

                // Mouvement sur l'état suspensif
                var mvtComptaMatDetailPerteRegistreDetention = new MvtComptaMatDetail();
                // The suspended-state twin of the mistelle loss line has identical values; only
                // the register differs.
                mvtComptaMat.Details.Add(mvtComptaMatDetailPerteRegistreDetention);

                mvtComptaMatDetailPerteRegistreDetention.Id = Guid.NewGuid();
                mvtComptaMatDetailPerteRegistreDetention.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                mvtComptaMatDetailPerteRegistreDetention.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                mvtComptaMatDetailPerteRegistreDetention.Dt = mutage.Dt.Date;
                mvtComptaMatDetailPerteRegistreDetention.RegistreId = EnumHelper.GetDataValue(Registre.ETAT_SUSPENSIF);
                mvtComptaMatDetailPerteRegistreDetention.DetentionDroitId = DetentionDroitCode.Suspendu;
                mvtComptaMatDetailPerteRegistreDetention.EtatFiscalLogeId = mutage.ProduitFabrique.EtatFiscalId;
                mvtComptaMatDetailPerteRegistreDetention.TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType.MVT_PHYSIQUE);
                mvtComptaMatDetailPerteRegistreDetention.MvtComptaMatNatureId = EnumHelper.GetDataValue(MvtComptaMatNature.PERTES);
                mvtComptaMatDetailPerteRegistreDetention.VinAlcId = typeVinAlcProduitOrigine.Id;
                mvtComptaMatDetailPerteRegistreDetention.VinAlc = typeVinAlcProduitOrigine;
                mvtComptaMatDetailPerteRegistreDetention.ProduitId = mutage.ProduitFabrique.Id;
                mvtComptaMatDetailPerteRegistreDetention.TypeContenantId = EnumHelper.GetDataValue(TypeContenant.Vrac);
                mvtComptaMatDetailPerteRegistreDetention.TypeConditionnementId = TypeConditionnementEnum.Vrac;
                mvtComptaMatDetailPerteRegistreDetention.MillesimeId = mutage.ProduitFabrique.MillesimeId;
                mvtComptaMatDetailPerteRegistreDetention.MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Sortie);
                mvtComptaMatDetailPerteRegistreDetention.Centilisation = 1;
                mvtComptaMatDetailPerteRegistreDetention.Quantite = Convert.ToDouble(mutage.Pertes, CultureInfo.InvariantCulture);
                mvtComptaMatDetailPerteRegistreDetention.Volume = mutage.Pertes.Value;
                mvtComptaMatDetailPerteRegistreDetention.Degre = mutage.ProduitFabrique.Degre ?? 0;
            }
        }

        #endregion

        #region Méthodes statiques stock

        /// <summary>
        /// Initialise la partie mouvement stock d'un objet MvtComptaMat à partir d'un mutage
        /// </summary>
        /// <param name="mvtComptaMatId">Id du mouvement de comptabilité matière</param>
        /// <param name="mutage">Mutage à copier</param>
        /// <param name="fournisseurDonnees">Fournisseur de services</param>
        /// <returns>Résultat métier avec un mouvement de stock</returns>
        public static BusinessResult<MvtStock> VersMvtStock(Guid mvtComptaMatId, Mutage mutage, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            #region Contrôles

            Requires.NotNull(mutage, "mutage");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            #endregion

            // Value is attached before the details are built, so the caller receives the movement
            // whatever the rule checks report.
            var mvtStock = new MvtStock();
            var result = new BusinessResult<MvtStock>
            {
                Value = mvtStock
            };

            // Initialisation des données depuis le mutage
            VersMvtStock(mvtStock, mutage);

            // The stock movement is tied to the accounting movement id passed in. This method does
            // not check that id.
            mvtStock.MvtComptaMatId = mvtComptaMatId;
            // A new stock movement id is generated only when the mutage carries none. Otherwise
            // this method leaves the field as it is.
            if (mutage.MvtStockId.IsNullOrEmpty())
            {
                mvtStock.MvtStockId = Guid.NewGuid();
            }
            mvtStock.MvtStockNatureId = StockCst.MvtStockNatureCode.Mutage;

            // The used product is loaded only when it is not already attached. After
            // VersMvtComptaMat has run, the object loaded there is reused.
            if (mutage.ProduitUtilise != null && mutage.ProduitUtilise.Produit == null)
            {
                mutage.ProduitUtilise.Produit = fournisseurDonnees.ProduitUtilise(mutage.ProduitUtilise.Id);
            }

            // These lookups are the same ones made for the accounting movement. Here they feed the
            // conversion of the alcohol exit.
            var embalAlcoolUtilise = fournisseurDonnees.EmballageUtilise(mutage.ProduitUtilise.Produit.EmballageId);
            var condiAlcoolUtilise = fournisseurDonnees.CondiUtilise(mutage.ProduitUtilise.Produit.CondiProduitId);

            // Utilisation de l'alcool
            MvtStockDetail stockDtlSortieA;
            // The alcohol exit starts from the used product's stock line, with the mutage's date,
            // depot and company. It is then given its own id, stock unit, degree and volume.
            stockDtlSortieA = MvtStockRules.InitialiserMvtStockDetailDepuisStockProduit(mutage.ProduitUtilise, StockCst.MvtStockSensCode.Sortie, mutage.Dt.Date, mutage.DepotId, mutage.SocieteId, null);

            stockDtlSortieA.UniteStockId = mutage.ProduitUtilise.Produit.UniteStockId;
            stockDtlSortieA.DtSysteme = mutage.DtSysteme;
            stockDtlSortieA.Id = Guid.NewGuid();
            stockDtlSortieA.Degre = mutage.ProduitUtilise.Degre;
            stockDtlSortieA.Volume = mutage.VolumeAlcoolUtilise;
            // Here the branch depends on the conditionnement attached to the stock line, while the
            // values come from the conditionnement loaded through the product. The conversion also
            // uses the stock line's UniteStockId rather than the product's.
            if (mutage.ProduitUtilise.Conditionnement != null)
            {
                stockDtlSortieA.CondiId = condiAlcoolUtilise.Id;
                stockDtlSortieA.Centilisation = condiAlcoolUtilise.Volume;
                BusinessResult conversionResult;
                stockDtlSortieA.Quantite = StockRules.ConvVolumeVersQtStock(mutage.VolumeAlcoolUtilise, mutage.ProduitUtilise.UniteStockId, condiAlcoolUtilise.Volume, condiAlcoolUtilise.Code, (embalAlcoolUtilise != null ? embalAlcoolUtilise.QtColis : 0), (embalAlcoolUtilise != null ? embalAlcoolUtilise.Code : null), out conversionResult);
                result.Merge(conversionResult);
            }
            else
            {
                // Without a conditionnement the exit is bulk. Centilisation is 1 and Quantite
                // equals the alcohol volume, so 12.5 gives 12.5.
                stockDtlSortieA.Centilisation = 1;
                stockDtlSortieA.Quantite = Convert.ToDouble(mutage.VolumeAlcoolUtilise, CultureInfo.InvariantCulture);
            }
            mvtStock.MvtStockDetail.Add(stockDtlSortieA);

            // Dans tous les cas on sort le mout ou les rebêches
            var stockDtlSortieM = new MvtStockDetail();
            // The must or rebêches exit is added at once and filled in afterwards. Its detention
            // right and fiscal state are fixed rather than read from a stock line.
            mvtStock.MvtStockDetail.Add(stockDtlSortieM);

            stockDtlSortieM.Id = Guid.NewGuid();
            stockDtlSortieM.DetentionDroitId = DetentionDroitCode.Suspendu;
            stockDtlSortieM.EtatFiscalLogeId = EtatFiscalLogeCode.Aucun;
            stockDtlSortieM.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;

            var produitMout = fournisseurDonnees.ProduitUtilise(mutage.ProduitMoutId);

            Produit produitEnMagasin = null;
            // The consumed must is booked against a generic store product chosen by code from its
            // derived type: one product for must, another for rebêches. For any other derived type
            // no product is found, and ProduitId and UniteStockId stay unset on this line.
            if (object.Equals(produitMout.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.MOUT))
            {
                produitEnMagasin = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.MOUT);
            }
            else if (object.Equals(produitMout.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.REBECHES))
            {
                produitEnMagasin = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.REBECHES);
            }

            // The stock unit is copied only when the store product has a non-empty one.
            if (produitEnMagasin != null && !produitEnMagasin.UniteStockId.IsNullOrEmpty())
            {
                stockDtlSortieM.UniteStockId = produitEnMagasin.UniteStockId;
            }

            stockDtlSortieM.Dt = mutage.Dt.Date;
            stockDtlSortieM.DtSysteme = mutage.DtSysteme;
            stockDtlSortieM.SocieteId = mutage.SocieteId;
            stockDtlSortieM.DepotId = mutage.DepotId;
            if (produitEnMagasin != null)
            {
                stockDtlSortieM.ProduitId = produitEnMagasin.Id;
            }
            // The lot is the mutage's must lot, copied as is, possibly null.
            stockDtlSortieM.LotId = mutage.LotMoutId;
            stockDtlSortieM.Centilisation = 1;
            // No conversion is applied: Quantite equals VolumeMout, so 85 gives 85.0.
            stockDtlSortieM.Quantite = Convert.ToDouble(mutage.VolumeMout, CultureInfo.InvariantCulture);
            stockDtlSortieM.Volume = mutage.VolumeMout;

            // The fabricated product is always reloaded here, because its stock unit is read just
            // below.
            mutage.ProduitFabrique.Produit = fournisseurDonnees.ProduitUtilise(mutage.ProduitFabrique.Id);

            // The fabricated entry holds the sum of both inputs, so 15 of alcohol and 85 of must
            // give 100. It is priced at the mutage's cost price and marked for asynchronous
            // synchronisation.
            var stockDtlEntreeF = MvtStockRules.InitialiserMvtStockDetailDepuisStockProduit(mutage.ProduitFabrique, StockCst.MvtStockSensCode.Entree, mutage.Dt.Date, mutage.DepotId, mutage.SocieteId, null);
            stockDtlEntreeF.Id = Guid.NewGuid();
            stockDtlEntreeF.DtSysteme = mutage.DtSysteme;
            stockDtlEntreeF.UniteStockId = mutage.ProduitFabrique.Produit.UniteStockId;
            stockDtlEntreeF.Degre = mutage.ProduitFabrique.Degre;
            stockDtlEntreeF.Centilisation = 1;
            stockDtlEntreeF.Quantite = Convert.ToDouble(mutage.VolumeAlcoolUtilise + mutage.VolumeMout, CultureInfo.InvariantCulture);
            stockDtlEntreeF.Volume = mutage.VolumeAlcoolUtilise + mutage.VolumeMout;
            stockDtlEntreeF.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
            stockDtlEntreeF.PrixUnitaire = Convert.ToDouble(mutage.PrixRevientArticleFabrique, CultureInfo.InvariantCulture);
            mvtStock.MvtStockDetail.Add(stockDtlEntreeF);

            // Les fournitures annexes
            foreach (var mutageFourniture in mutage.Fournitures)
            {
                // Each supply becomes an exit linked to the fabricated entry through
                // ParentMvtStockDetailId. It takes its depot, product, lot, quantity and unit from
                // the supply, and its nomenclature from the mutage. An empty supply list adds
                // nothing.
                var mouvementDetail = new MvtStockDetail
                {
                    ParentMvtStockDetailId = stockDtlEntreeF.Id,
                    Dt = mutage.Dt.Date,
                    FournisseurTiersId = mutageFourniture.FournisseurId,
                    SocieteId = mutage.SocieteId,
                    DepotId = mutageFourniture.DepotId,
                    ProduitId = mutageFourniture.ProduitId,
                    LotId = mutageFourniture.LotId,
                    MvtStockSensId = StockCst.MvtStockSensCode.Sortie,
                    DetentionDroitId = DetentionDroitCode.Suspendu,
                    EtatFiscalLogeId = EtatFiscalLogeCode.Aucun,
                    Quantite = mutageFourniture.Qt,
                    UniteStockId = mutageFourniture.UniteStockId,
                    NomenclatureId = mutage.NomenclatureId
                };
                mvtStock.MvtStockDetail.Add(mouvementDetail);
            }

            // Dans le cas des pertes, on fait un mouvement de perte
            if (mutage.Pertes != null && mutage.Pertes > 0)
            {
                // The stock loss exit depends only on a positive loss, not on the warehouse's loss
                // setting that governs the accounting loss lines. The fabricated product is
                // reloaded again before building it.
                mutage.ProduitFabrique.Produit = fournisseurDonnees.ProduitUtilise(mutage.ProduitFabrique.Id);

                var stockDtlSortieP = MvtStockRules.InitialiserMvtStockDetailDepuisStockProduit(mutage.ProduitFabrique, StockCst.MvtStockSensCode.Sortie, mutage.Dt.Date, mutage.DepotId, mutage.SocieteId, null);
                stockDtlSortieP.Id = Guid.NewGuid();
                stockDtlSortieP.DtSysteme = mutage.DtSysteme;
                stockDtlSortieP.UniteStockId = mutage.ProduitFabrique.Produit.UniteStockId;
                stockDtlSortieP.Degre = mutage.ProduitFabrique.Degre;
                stockDtlSortieP.Centilisation = 1;
                // The whole loss leaves stock in bulk. For example, Pertes 3 gives Quantite 3.0
                // and Volume 3, with the fabricated product's degree.
                stockDtlSortieP.Quantite = Convert.ToDouble(mutage.Pertes, CultureInfo.InvariantCulture);
                stockDtlSortieP.Volume = mutage.Pertes.Value;
                stockDtlSortieP.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                mvtStock.MvtStockDetail.Add(stockDtlSortieP);
            }

            // Obj Métier
            MvtStockRules.Controler(mvtStock, fournisseurDonnees, result);

            // The returned result carries the stock-unit conversion of the alcohol exit and
            // whatever MvtStockRules.Controler added.
            return result;
        }

        #endregion
    }
}
