/*
 * Turns a disgorging record into an accounting movement (MvtComptaMat) and a stock movement
 * (MvtStock), and can also build a bare disgorging from a list header. Both conversions start from
 * an empty movement and append detail rows in a fixed order: the main product, the liqueur
 * details, the destination, the BVD lees and the dosing return. Lookups of products, packaging,
 * containers, the fiscal warehouse and the campaign all go through the supplied data provider. One
 * BusinessResult per conversion collects the messages from the helpers, the unit conversions and
 * the final control step. The movement is stored in Value even when the result holds errors, so
 * callers must check the result.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Stock
{
    using Parametre = Lanlavik.GC.ComptaMat.Parametre;

    /// <summary>
    /// Transformation d'un élément métier en MvtComptaMat/MvtStock
    /// </summary>
    public sealed class DegorgementTransformation : MvtMetierTransformationBase
    {
        #region Constructeur
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        private DegorgementTransformation()
            : base()
        {
        }
        #endregion

        #region Conversion vers MvtComptaMat
        /// <summary>
        /// Convers. de l'élément métier en MvtComptaMat
        /// </summary>
        /// <param name="degorgement">
        /// L'élément métier de type Degorgement
        /// </param>
        /// <param name="fournisseurDonnees">
        /// Les données fournies par le service métier chargé de la prépa. du MvtComptaMat
        /// </param>
        /// <returns>
        /// Le résultat de l'opération
        /// <br />La propriété <see cref="Value"/> contient le mouvement généré
        ///</returns>
        public static BusinessResult<MvtComptaMat> VersMvtComptaMat(Degorgement degorgement,
                                                                    FournisseurDegorgementMvtComptaMat fournisseurDonnees)
        {
            // Both inputs are checked before any movement is created. Nothing else in this method
            // tests the provider's EntrepotFiscal or CampagneCorrespondante for null.
            Requires.NotNull(degorgement, "degorgement");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            // This single result collects the messages from both helpers and from the control step
            // at the end.
            BusinessResult<MvtComptaMat> result = new BusinessResult<MvtComptaMat>();

            // The header gets a fresh Id and takes its reference date from the disgorging. Each
            // detail row built below repeats the same date in its own Dt.
            MvtComptaMat mvtComptaMat = new MvtComptaMat {  Id = Guid.NewGuid(),
                                                            DtReference = degorgement.Dt,
                                                            PieceReference = fournisseurDonnees.PieceReference };

            // The dosing-return row is added only when the return exists and its Volume is
            // strictly positive. A null return, or a volume of zero or below, adds no row and no
            // message.
            if (degorgement.DegorgementRetourDoseuse != null && degorgement.DegorgementRetourDoseuse.Volume > 0)
            {
                // The helper appends its row to mvtComptaMat.Details directly. Only its conversion
                // messages come back here to be merged.
                result.Merge(AlimenterMvtComptaMatRetourDoseuse(mvtComptaMat, degorgement, fournisseurDonnees));
            }

            // The BVD-lees part follows the same rule: it needs a non-null object with Volume
            // above zero. When it applies, it adds exactly two rows, one after the other.
            if(degorgement.DegorgementBVDLies != null && degorgement.DegorgementBVDLies.Volume > 0)
            {
                // The product is looked up only to copy its ProduitDeriveId onto both rows. The
                // result is used without a null check.
                Produit prdtBVD = fournisseurDonnees.ProduitUtilise(degorgement.DegorgementBVDLies.ProduitId);

                // Both BVD rows record a bulk volume, so Centilisation is 1 and Quantite equals
                // Volume as a double. For example, 12.5 gives Quantite 12.5. This first row is
                // booked on the cave register.
                MvtComptaMatDetail sortieTurbineDetail = new MvtComptaMatDetail
                {   Id = Guid.NewGuid(),
                    Dt = degorgement.Dt,
                    MvtComptaMatNatureId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatNature>(Parametre.ParametreCst.MvtComptaMatNature.MCMN),
                    MvtComptaMatSensId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatSens>(Parametre.ParametreCst.MvtComptaMatSens.Sortie),
                    TypeMvtId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatType>(Parametre.ParametreCst.MvtComptaMatType.Normal),
                    TypeContenantId = EnumHelper.GetDataValue<Parametre.ParametreCst.TypeContenant>(Parametre.ParametreCst.TypeContenant.Deterministe),
                    TypeConditionnementId = TypeConditionnementEnum.EnCondition,
                    RegistreId = EnumHelper.GetDataValue<Parametre.ParametreCst.Registre>(Parametre.ParametreCst.Registre.RegistreCave),
                    EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                    CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                    DetentionDroitId = Parametre.ParametreCst.DetentionDroitCode.Suspendu,
                    EtatFiscalLogeId = Parametre.ParametreCst.EtatFiscalLogeCode.Aucun,
                    ProduitId = degorgement.DegorgementBVDLies.ProduitId,
                    ProduitDeriveId = prdtBVD.ProduitDeriveId,
                    Volume = degorgement.DegorgementBVDLies.Volume,
                    Centilisation = 1,
                    Quantite = Convert.ToDouble(degorgement.DegorgementBVDLies.Volume, CultureInfo.InvariantCulture)
                };

                // Container info is attached to this row only when the lees record names a
                // container. Otherwise InfoContenants keeps its default.
                if (degorgement.DegorgementBVDLies.ContenantId.HasValue)
                {
                    sortieTurbineDetail.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(
                                                            new System.Collections.Generic.List<Guid> { degorgement.DegorgementBVDLies.ContenantId.Value },
                                                            fournisseurDonnees.ListeCodeContenant);
                }
                // Rows are appended in creation order, so this row always comes right before its
                // register counterpart.
                mvtComptaMat.Details.Add(sortieTurbineDetail);

                // This row has the same product, volume, direction and fiscal codes as the
                // previous one. It differs only in its register, the turbine/BVD/cask register,
                // and in its container handling.
                MvtComptaMatDetail entreeTurbineDetail = new MvtComptaMatDetail
                {
                    Id = Guid.NewGuid(),
                    Dt = degorgement.Dt,
                    MvtComptaMatNatureId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatNature>(Parametre.ParametreCst.MvtComptaMatNature.MCMN),
                    MvtComptaMatSensId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatSens>(Parametre.ParametreCst.MvtComptaMatSens.Sortie),
                    TypeMvtId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatType>(Parametre.ParametreCst.MvtComptaMatType.Normal),
                    TypeContenantId = EnumHelper.GetDataValue<Parametre.ParametreCst.TypeContenant>(Parametre.ParametreCst.TypeContenant.Deterministe),
                    TypeConditionnementId = TypeConditionnementEnum.EnCondition,
                    RegistreId = EnumHelper.GetDataValue<Parametre.ParametreCst.Registre>(Parametre.ParametreCst.Registre.CaveTurbineBVDFut),
                    EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                    CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                    DetentionDroitId = Parametre.ParametreCst.DetentionDroitCode.Suspendu,
                    EtatFiscalLogeId = Parametre.ParametreCst.EtatFiscalLogeCode.Aucun,
                    ProduitId = degorgement.DegorgementBVDLies.ProduitId,
                    ProduitDeriveId = prdtBVD.ProduitDeriveId,
                    InfoContenants = MvtComptaMatRules.DonnerInfoContenants(
                                        new System.Collections.Generic.List<Guid> { degorgement.DegorgementBVDLies.ContenantId.GetValueOrDefault() },
                                        fournisseurDonnees.ListeCodeContenant),
                    Volume = degorgement.DegorgementBVDLies.Volume,
                    Centilisation = 1,
                    Quantite = Convert.ToDouble(degorgement.DegorgementBVDLies.Volume, CultureInfo.InvariantCulture)
                };

                // This row always has InfoContenants set. When ContenantId is null,
                // GetValueOrDefault hands DonnerInfoContenants the default Guid.
                mvtComptaMat.Details.Add(entreeTurbineDetail);
            }

            // dégorgement de liqueur MCR
            foreach (DegorgementLiqueurMCRDetail dldetail in degorgement.ListeDegorgementLiqueurMCRDetail)
            {
                // Every liqueur detail adds two rows, or three when the product code is LIQEX.
                // Messages such as an unsupported additional product are merged here without
                // stopping the loop.
                result.Merge(AlimenterMvtComptaMatLiqueurMCRDetail(mvtComptaMat, dldetail, degorgement, fournisseurDonnees));
            }

            // Control runs on the fully built movement and writes its findings into the same
            // result. Rows must therefore all be added before this call, and any row added later
            // would not be checked.
            MvtComptaMatRules.Controler(   mvtComptaMat,
                                            fournisseurDonnees.CampagneCorrespondante,
                                            fournisseurDonnees.DicoVinAlc,
                                            fournisseurDonnees.ListeLibelleFiscal,
                                            fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                                            fournisseurDonnees.EstConcerneRegistreDeCave,
                                            fournisseurDonnees.DicoStatutDeclarant,
                                            fournisseurDonnees.EntrepotFiscal,
                                            fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id),
                                            result);

            // Value is set whatever the control found, so a caller can get a movement together
            // with error messages in the result.
            result.Value = mvtComptaMat;
            return result;
        }

        /// <summary>
        /// Complète l'objet métier destination avec les données du dégorgement (retour doseuse)
        /// </summary>
        /// <param name="mvtComptaMat">Le mouvement dans lequel seront ajoutées les infos du dégorgement</param>
        /// <param name="degorgement">Le dégorgement en cours</param>
        /// <param name="fournisseurDonnees">Les données du mouvement nécessaires à la préparation</param>
        /// <returns>Le résultat de l'opération</returns>
        private static BusinessResult AlimenterMvtComptaMatRetourDoseuse(   MvtComptaMat mvtComptaMat,
                                                                            Degorgement degorgement,
                                                                            FournisseurDegorgementMvtComptaMat fournisseurDonnees)
        {
            // The result is local to this row and is returned for the caller to merge.
            BusinessResult result = new BusinessResult();

            // This chain of lookups goes product, then family, then wine/alcohol type. The
            // packaging and the box come from the product. None of these lookups is null-checked
            // except the box (emballage) further down.
            Produit produit = fournisseurDonnees.ProduitUtilise(degorgement.DegorgementRetourDoseuse.ProduitId);
            FamArt famArt = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);
            VinAlc vinAlc = fournisseurDonnees.VinAlcUtilise(famArt.VinAlcId);
            Conditionnement condi = fournisseurDonnees.CondiUtilise(produit.CondiProduitId);
            Emballage emb = fournisseurDonnees.EmballageUtilise(produit.EmballageId);

            // Unlike the BVD and liqueur rows, this row is typed Degorgement. Its conditioning
            // type is derived from the product's packaging rather than fixed.
            MvtComptaMatDetail retourDoseuseDetail = new MvtComptaMatDetail
            {   Id = Guid.NewGuid(),
                Dt = degorgement.Dt,
                MvtComptaMatNatureId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatNature>(Parametre.ParametreCst.MvtComptaMatNature.MCMN),
                MvtComptaMatSensId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatSens>(Parametre.ParametreCst.MvtComptaMatSens.Sortie),
                TypeMvtId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatType>(Parametre.ParametreCst.MvtComptaMatType.Degorgement),
                TypeContenantId = EnumHelper.GetDataValue<Parametre.ParametreCst.TypeContenant>(Parametre.ParametreCst.TypeContenant.Deterministe),
                TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condi),
                RegistreId = EnumHelper.GetDataValue<Parametre.ParametreCst.Registre>(Parametre.ParametreCst.Registre.RegistreCave),
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                ProduitId = produit.Id,
                VinAlcId = vinAlc.Id,
                MillesimeId = produit.MillesimeId
            };
            // The degree is copied only when the product has one. Otherwise Degre keeps its
            // default.
            if (produit.Degre.HasValue)
            {
                retourDoseuseDetail.Degre = produit.Degre.Value;
            }
            // As elsewhere, container info is attached only when a container was given for the
            // dosing return.
            if (degorgement.DegorgementRetourDoseuse.ContenantId.HasValue)
            {
                retourDoseuseDetail.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(
                                                        new System.Collections.Generic.List<Guid> { degorgement.DegorgementRetourDoseuse.ContenantId.Value },
                                                        fournisseurDonnees.ListeCodeContenant);
            }
            // The fiscal codes are set after the initializer but take the same suspended-duty and
            // no-tax-state values as the other rows.
            retourDoseuseDetail.DetentionDroitId = Parametre.ParametreCst.DetentionDroitCode.Suspendu;
            retourDoseuseDetail.EtatFiscalLogeId = Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;
            // Volume is the returned volume itself. Centilisation is the packaging's unit volume,
            // and Quantite is then derived from both.
            retourDoseuseDetail.Volume = degorgement.DegorgementRetourDoseuse.Volume;
            retourDoseuseDetail.Centilisation = condi.Volume;

            BusinessResult rsltConvQtStockVssVolume;
            // Converts the volume into the product's stock unit. A missing box is passed as
            // quantity 0 and an empty code.
            retourDoseuseDetail.Quantite = StockRules.ConvVolumeVersQtStock(retourDoseuseDetail.Volume,
                                                                            produit.UniteStockId,
                                                                            condi.Volume,
                                                                            condi.Code,
                                                                            emb == null ? 0 : emb.QtColis,
                                                                            emb == null ? string.Empty : emb.Code,
                                                                            out rsltConvQtStockVssVolume);
            // Only the conversion messages are merged. The detail is added below whether or not
            // the conversion reported a problem.
            result.Merge(rsltConvQtStockVssVolume);

            // The row goes straight into the shared movement, so the call order in
            // VersMvtComptaMat decides where it appears.
            mvtComptaMat.Details.Add(retourDoseuseDetail);

            return result;
        }

        /// <summary>
        /// Complète l'objet métier destination avec les données du dégorgement (liqueur MCR)
        /// </summary>
        /// <param name="mvtComptaMat">Le mouvement dans lequel seront ajoutées les infos du dégorgement</param>
        /// <param name="liqueurMCRDetail">Le détail de liqueur MCR</param>
        /// <param name="degorgement">Le dégorgement en cours</param>
        /// <param name="fournisseurDonnees">Les données du mouvement nécessaires à la préparation</param>
        /// <returns>Le résultat de l'opération</returns>
        private static BusinessResult AlimenterMvtComptaMatLiqueurMCRDetail(MvtComptaMat mvtComptaMat,
                                                                            DegorgementLiqueurMCRDetail liqueurMCRDetail,
                                                                            Degorgement degorgement,
                                                                            FournisseurDegorgementMvtComptaMat fournisseurDonnees)
        {

            // This result gathers the unsupported-product errors, which can come from both the
            // exit and the entry row below.
            BusinessResult result = new BusinessResult();

            // sortie cuve mcr
            MvtComptaMatDetail sortieMCRDetail = new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(),
                Dt = degorgement.Dt,
                MvtComptaMatNatureId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatNature>(Parametre.ParametreCst.MvtComptaMatNature.MCMN),
                MvtComptaMatSensId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatSens>(Parametre.ParametreCst.MvtComptaMatSens.Entree),
                TypeMvtId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatType>(Parametre.ParametreCst.MvtComptaMatType.Normal),
                TypeContenantId = EnumHelper.GetDataValue<Parametre.ParametreCst.TypeContenant>(Parametre.ParametreCst.TypeContenant.Deterministe),
                TypeConditionnementId = TypeConditionnementEnum.EnCondition,
                RegistreId = EnumHelper.GetDataValue<Parametre.ParametreCst.Registre>(Parametre.ParametreCst.Registre.CaveMCR),
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                DetentionDroitId = Parametre.ParametreCst.DetentionDroitCode.Suspendu,
                EtatFiscalLogeId = Parametre.ParametreCst.EtatFiscalLogeCode.Aucun
            };

            // The product is resolved after the row's fixed fields. A null product leaves
            // ProduitId unset on both rows, yet both rows are still added.
            Produit produit = fournisseurDonnees.ProduitUtilise(liqueurMCRDetail.ProduitId);
            if (produit != null)
            {
                // Product resolution: a product with its own derived id uses it as is. Otherwise,
                // a product of the additional-tank type gets a derived id only if its additional
                // product is MCR. Any other product gets no ProduitId.
                if (!string.IsNullOrEmpty(produit.ProduitDeriveId))
                {
                    sortieMCRDetail.ProduitId = produit.Id;
                    sortieMCRDetail.ProduitDeriveId = produit.ProduitDeriveId;
                }
                else if (!string.IsNullOrEmpty(produit.TypeProduitId) &&
                    string.Equals(produit.TypeProduitId,
                            EnumHelper.GetDataValue<string>(Parametre.ParametreCst.TypeProduit.CuveProduitAdditionnel), StringComparison.Ordinal))
                {
                    sortieMCRDetail.ProduitId = produit.Id;
                    // An additional-tank product that is not MCR keeps its ProduitId but has no
                    // derived id. It also adds the error merged below.
                    if (fournisseurDonnees.PdtAdditionnelUtilise(produit.Id).TypePdtAdditionnel
                            == Cuverie.Parametres.TypePdtAdditionnelEnum.MCR)
                    {
                        // Produit lié
                        sortieMCRDetail.ProduitDeriveId = EnumHelper.GetDataValue<Parametre.ParametreCst.ProduitDerive>(Parametre.ParametreCst.ProduitDerive.JusMCRVItemisation);
                    }
                    else
                    {
                        result.Merge(MvtStockRules.ErreurPdtAdditionnelNonGere());
                    }
                }
            }

            // Liqueur is counted in bulk: Centilisation 1, with Quantite equal to the volume as a
            // double.
            sortieMCRDetail.Volume = liqueurMCRDetail.Volume;
            sortieMCRDetail.Centilisation = 1;
            sortieMCRDetail.Quantite = Convert.ToDouble(liqueurMCRDetail.Volume, CultureInfo.InvariantCulture);

            // The MCR exit row is added before the BVD entry row, so the two stay next to each
            // other in Details.
            mvtComptaMat.Details.Add(sortieMCRDetail);

            // entree bvdfut

            MvtComptaMatDetail entreeBVDDetail = new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(),
                Dt = degorgement.Dt,
                MvtComptaMatNatureId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatNature>(Parametre.ParametreCst.MvtComptaMatNature.MCMN),
                MvtComptaMatSensId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatSens>(Parametre.ParametreCst.MvtComptaMatSens.Entree),
                TypeMvtId = EnumHelper.GetDataValue<Parametre.ParametreCst.MvtComptaMatType>(Parametre.ParametreCst.MvtComptaMatType.Normal),
                TypeContenantId = EnumHelper.GetDataValue<Parametre.ParametreCst.TypeContenant>(Parametre.ParametreCst.TypeContenant.Deterministe),
                TypeConditionnementId = TypeConditionnementEnum.EnCondition,
                RegistreId = EnumHelper.GetDataValue<Parametre.ParametreCst.Registre>(Parametre.ParametreCst.Registre.CaveBVDFut),
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                DetentionDroitId = Parametre.ParametreCst.DetentionDroitCode.Suspendu,
                EtatFiscalLogeId = Parametre.ParametreCst.EtatFiscalLogeCode.Aucun
            };

            // Only the entry row receives container info, and only when the liqueur detail names a
            // container.
            if (liqueurMCRDetail.ContenantId.HasValue)
            {
                entreeBVDDetail.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(
                                                    new System.Collections.Generic.List<Guid> { liqueurMCRDetail.ContenantId.Value },
                                                    fournisseurDonnees.ListeCodeContenant);
            }

            // Runs the same product resolution again for the entry row. With a non-MCR additional
            // product, the error is merged a second time for this row.
            if (produit != null)
            {
                if (!string.IsNullOrEmpty(produit.ProduitDeriveId))
                {
                    entreeBVDDetail.ProduitId = produit.Id;
                    entreeBVDDetail.ProduitDeriveId = produit.ProduitDeriveId;
                }
                else if (!string.IsNullOrEmpty(produit.TypeProduitId)
                            && string.Equals(produit.TypeProduitId,
                                EnumHelper.GetDataValue<string>(Parametre.ParametreCst.TypeProduit.CuveProduitAdditionnel), StringComparison.OrdinalIgnoreCase))
                {
                    entreeBVDDetail.ProduitId = produit.Id;
                    if (fournisseurDonnees.PdtAdditionnelUtilise(produit.Id).TypePdtAdditionnel
                            == Cuverie.Parametres.TypePdtAdditionnelEnum.MCR)
                    {
                        // Produit lié
                        entreeBVDDetail.ProduitDeriveId = EnumHelper.GetDataValue<Parametre.ParametreCst.ProduitDerive>(Parametre.ParametreCst.ProduitDerive.JusMCRVItemisation);
                    }
                    else
                    {
                        result.Merge(MvtStockRules.ErreurPdtAdditionnelNonGere());
                    }
                }
            }

            // The volume, Centilisation 1 and quantity match the exit row exactly, so the exit and
            // entry rows carry the same amount.
            entreeBVDDetail.Volume = liqueurMCRDetail.Volume;
            entreeBVDDetail.Centilisation = 1;
            entreeBVDDetail.Quantite = Convert.ToDouble(liqueurMCRDetail.Volume, CultureInfo.InvariantCulture);

            mvtComptaMat.Details.Add(entreeBVDDetail);

            // When the product code is LIQEX (the code is compared ignoring case), the entry is
            // also recorded on the cave register.
            if (produit != null && string.Equals(produit.Code, ProduitCst.CodeProduitCst.LIQEX, StringComparison.OrdinalIgnoreCase))
            {
                MvtComptaMatDetail registreCaveDetail = new MvtComptaMatDetail();

                // The copy starts from the finished entry row, so the product, volume, quantity
                // and containers all match it.
                CloneableManager.DeepCopy(entreeBVDDetail, registreCaveDetail);

                // A new Id and the cave register are then set so the copy is a distinct row on a
                // different register.
                registreCaveDetail.Id = Guid.NewGuid();

                registreCaveDetail.RegistreId = EnumHelper.GetDataValue<Parametre.ParametreCst.Registre>(Parametre.ParametreCst.Registre.RegistreCave);

                mvtComptaMat.Details.Add(registreCaveDetail);
            }

            // No error stops the rows from being added. The caller only sees the merged messages.
            return result;
        }

        #endregion

        #region Conversion vers MvtStock
        /// <summary>
        /// Conversion de l'élément métier en MvtStock
        /// </summary>
        /// <param name="degorgement">
        /// L'élément métier de type Degorgement
        /// </param>
        /// <param name="fournisseurDonnees">Les données fournies par le service métier chargé de la prépa. du MvtStock</param>
        /// <returns>
        /// Le résultat de l'opération
        /// <br />La propriété <see cref="Value"/> contient le mouvement généré
        ///</returns>
        public static BusinessResult<MvtStock> VersMvtStock(Degorgement degorgement,
                                                            FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // Both arguments are required, and a null raises ArgumentNullException before any
            // movement exists.
            if (degorgement == null)
            {
                throw new ArgumentNullException("degorgement");
            }

            if (fournisseurDonnees == null)
            {
                throw new ArgumentNullException("fournisseurDonnees");
            }

            // This result gathers the unit-conversion messages and the final control messages.
            BusinessResult<MvtStock> rstPreparerMvtStockDepuisDegorgement = new BusinessResult<MvtStock>();
            MvtStock mvt = new MvtStock();
            // This placeholder is replaced when a source product exists. If not, it stays unfilled
            // and is never added, but its Id still becomes the destination row's parent id below.
            MvtStockDetail mvtStockDetail = new MvtStockDetail();
            // The base-class step runs before the Id check below, so it sees the disgorging's Id
            // as passed in, which may be empty.
            MvtMetierTransformationBase.VersMvtStock(mvt, degorgement);

            // A missing Id is generated on the disgorging itself, so the caller's object is
            // changed.
            if (GuidHelper.IsNullOrEmpty(degorgement.Id))
            {
                degorgement.Id = Guid.NewGuid();
            }

            // The nature is fixed to disgorging, and the link to the accounting movement is copied
            // as is, even when it is empty.
            mvt.MvtStockNatureId = StockCst.MvtStockNatureCode.Degorgement;

            mvt.MvtComptaMatId = degorgement.MvtComptaMatId;

            // ligne détail de sortie champagne
            StockProduit produit = degorgement.Produit;
            // With no source product, no exit row is built. The liqueur, destination, lees and
            // dosing rows are still processed.
            if (produit != null)
            {
                // The stock product's Produit is loaded on demand and stored back, so later reads
                // reuse it.
                if (produit.Produit == null)
                {
                    produit.Produit = fournisseurDonnees.ProduitUtilise(produit.Id);
                }

                // The box can be null. Each conversion below then gets quantity 0 and an empty
                // code.
                Emballage emb = fournisseurDonnees.EmballageUtilise(produit.Produit.EmballageId);

                // The exit row is initialized from the stock product with the disgorging's date,
                // depot, company and location.
                mvtStockDetail = MvtStockRules.InitialiserMvtStockDetailDepuisStockProduit(produit,
                                                                                           StockCst.MvtStockSensCode.Sortie,
                                                                                           degorgement.Dt,
                                                                                           degorgement.DepotId,
                                                                                           degorgement.SocieteId,
                                                                                           degorgement.EmplacementId);

                // Bulk (vrac) products take their packaging from the stock product and copy its
                // CondiId onto the row. Other products use the product's own packaging.
                Conditionnement condi;
                if (string.Equals(produit.Produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    mvtStockDetail.CondiId = produit.CondiId;

                    condi = fournisseurDonnees.CondiUtilise(produit.CondiId);
                }
                else
                {
                    condi = fournisseurDonnees.CondiUtilise(produit.Produit.CondiProduitId);
                }

                // A volume-based stock unit is computed directly. Any other unit goes through the
                // StockRules conversions.
                mvtStockDetail.UniteStockId = produit.UniteStockId;
                if (string.Equals(produit.UniteStockId, StockCst.UniteStockCode.Volume, StringComparison.OrdinalIgnoreCase))
                {
                    // Volume units: bottles times unit volume, minus loss. For example, 100
                    // bottles of 0.75 with a loss of 2 gives Quantite 73 and Volume 73.
                    mvtStockDetail.Quantite = Convert.ToDouble(degorgement.NbBouteilles * condi.Volume, CultureInfo.InvariantCulture) - Convert.ToDouble(degorgement.VolumePerte, CultureInfo.InvariantCulture);

                    mvtStockDetail.Centilisation = 1;

                    mvtStockDetail.Volume = ((decimal)degorgement.NbBouteilles * condi.Volume) - degorgement.VolumePerte;
                }
                else
                {
                    // This bottle count is only provisional. Quantite is recomputed below from the
                    // volume after the loss.
                    mvtStockDetail.Quantite = degorgement.NbBouteilles;

                    mvtStockDetail.Centilisation = condi.Volume;

                    BusinessResult rstFiltrer;
                    // Converts the bottle count into a volume and then subtracts the loss.
                    mvtStockDetail.Volume = StockRules.ConvQtStockVersVolume(degorgement.NbBouteilles,
                                                                             produit.UniteStockId,
                                                                             condi.Volume,
                                                                             condi.Code,
                                                                             emb == null ? 0 : emb.QtColis,
                                                                             emb == null ? string.Empty : emb.Code,
                                                                             out rstFiltrer) - degorgement.VolumePerte;


                    // Converts the net volume back into the stock unit so that Quantite reflects
                    // the loss. Only this second conversion's messages are merged.
                    mvtStockDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtStockDetail.Volume,
                                                                               produit.UniteStockId,
                                                                               condi.Volume,
                                                                               condi.Code,
                                                                               emb == null ? 0 : emb.QtColis,
                                                                               emb == null ? string.Empty : emb.Code,
                                                                               out rstFiltrer);
                    rstPreparerMvtStockDepuisDegorgement.Merge(rstFiltrer);

                }

                // The Id is set after initialization so the destination row can refer to this row
                // as its parent.
                mvtStockDetail.Id = Guid.NewGuid();

                mvt.MvtStockDetail.Add(mvtStockDetail);
            }

            //se charger de ajouter des lignes détail de mvtstock pour la liqueur mcr mlise jusMCRVinif
            GenererMvtStockDetailLiqueurMCR(degorgement, mvt, fournisseurDonnees);

            // ligne détail d'entrée du produit destination
            StockProduit produitdestination = degorgement.DegorgementDestination == null ? null : degorgement.DegorgementDestination.Produit;
            // The destination row is built only when a destination with a stock product exists. A
            // null destination skips both this row and its supplies.
            if (produitdestination != null)
            {
                // The destination's Produit is loaded on demand too, and stored back on the stock
                // product.
                if (produitdestination.Produit == null)
                {
                    produitdestination.Produit = fournisseurDonnees.ProduitUtilise(produitdestination.Id);
                }

                // This entry row uses the destination's depot and location but the disgorging's
                // date and company.
                MvtStockDetail mvtStockDetailEntree
                    = MvtStockRules.InitialiserMvtStockDetailDepuisStockProduit(produitdestination,
                                                                                StockCst.MvtStockSensCode.Entree,
                                                                                degorgement.Dt,
                                                                                degorgement.DegorgementDestination.DepotId,
                                                                                degorgement.SocieteId,
                                                                                degorgement.DegorgementDestination.EmplacementId);

                // When the source exists and the destination is bulk, the vintage, cuvée and
                // packaging are copied from the source. The result is a bulk entry with the same
                // identity as the source.
                if (produit != null
                    && string.Equals(produitdestination.Produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    mvtStockDetailEntree.MillesimeId = produit.MillesimeId;

                    mvtStockDetailEntree.CuveeId = produit.Produit.CuveeId;

                    mvtStockDetailEntree.CondiId = produit.CondiId;
                }

                // The packaging is always read from the destination's CondiId here, whatever the
                // product type. The box is still taken from the product.
                Conditionnement condidestination = fournisseurDonnees.CondiUtilise(produitdestination.CondiId);
                Emballage embdestination = fournisseurDonnees.EmballageUtilise(produitdestination.Produit.EmballageId);

                mvtStockDetailEntree.UniteStockId = produitdestination.UniteStockId;
                // The same volume/non-volume split as the exit row, but no loss is subtracted.
                if (string.Equals(produitdestination.UniteStockId, StockCst.UniteStockCode.Volume, StringComparison.OrdinalIgnoreCase))
                {
                    // For example, 50 bottles of 1.5 give Quantite 75 and Volume 75.
                    mvtStockDetailEntree.Quantite = Convert.ToDouble(degorgement.DegorgementDestination.NbBouteilles * condidestination.Volume, CultureInfo.InvariantCulture);

                    mvtStockDetailEntree.Centilisation = 1;

                    mvtStockDetailEntree.Volume = degorgement.DegorgementDestination.NbBouteilles * condidestination.Volume;
                }
                else
                {
                    // Quantite stays the bottle count, and Volume comes from the conversion below.
                    mvtStockDetailEntree.Quantite = degorgement.DegorgementDestination.NbBouteilles;

                    mvtStockDetailEntree.Centilisation = condidestination.Volume;

                    BusinessResult rstFiltrer;
                    mvtStockDetailEntree.Volume = StockRules.ConvQtStockVersVolume(degorgement.DegorgementDestination.NbBouteilles,
                                                                                   produitdestination.UniteStockId,
                                                                                   condidestination.Volume,
                                                                                   condidestination.Code,
                                                                                   embdestination == null ? 0 : embdestination.QtColis,
                                                                                   embdestination == null ? string.Empty : embdestination.Code,
                                                                                   out rstFiltrer);
                    rstPreparerMvtStockDepuisDegorgement.Merge(rstFiltrer);
                }

                // The manufactured-article cost price becomes the entry's unit price, converted to
                // double.
                mvtStockDetailEntree.PrixUnitaire = Convert.ToDouble(degorgement.DegorgementDestination.PrixRevientArticleFabrique, CultureInfo.InvariantCulture);
                mvtStockDetailEntree.Id = Guid.NewGuid();
                // Links the entry to the source exit row. Without a source product, this is the Id
                // of the unused placeholder object.
                mvtStockDetailEntree.ParentMvtStockDetailId = mvtStockDetail.Id;
                mvt.MvtStockDetail.Add(mvtStockDetailEntree);

                // Each supply used for the destination becomes an exit row, a child of the entry
                // row. Quantity and unit are taken as given, and no volume or Centilisation is
                // set.
                foreach (DegorgementFourniture df in degorgement.DegorgementDestination.ListeDegorgementFourniture)
                {
                    MvtStockDetail fourniture = new MvtStockDetail();
                    // Parenting to the entry row's Id only works because that Id was assigned just
                    // before.
                    fourniture.ParentMvtStockDetailId = mvtStockDetailEntree.Id;
                    fourniture.Dt = degorgement.Dt;
                    fourniture.FournisseurTiersId = df.FournisseurId;
                    fourniture.SocieteId = degorgement.SocieteId;
                    fourniture.DepotId = df.DepotId;
                    fourniture.ProduitId = df.ProduitId;
                    fourniture.LotId = df.LotId;
                    fourniture.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                    fourniture.DetentionDroitId = Parametre.ParametreCst.DetentionDroitCode.Suspendu;
                    fourniture.EtatFiscalLogeId = Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;
                    fourniture.Quantite = df.Quantite;
                    fourniture.UniteStockId = df.UniteStockId;
                    mvt.MvtStockDetail.Add(fourniture);
                }
            }

            // ligne détail d'entrée BVDLend
            if (degorgement.DegorgementBVDLies != null && degorgement.DegorgementBVDLies.Volume > 0)
            {
                // The BVD lees become a single stock entry here, whereas the accounting side uses
                // two register rows. The same Volume above zero condition applies.
                MvtStockDetail mvtStockDetailLend = new MvtStockDetail();

                Produit produitBVD = fournisseurDonnees.ProduitUtilise(degorgement.DegorgementBVDLies.ProduitId);

                mvtStockDetailLend.Dt = degorgement.Dt;
                mvtStockDetailLend.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                mvtStockDetailLend.DepotId = degorgement.DegorgementBVDLies.DepotId;
                mvtStockDetailLend.SocieteId = degorgement.SocieteId;
                mvtStockDetailLend.DetentionDroitId = Parametre.ParametreCst.DetentionDroitCode.Suspendu;
                mvtStockDetailLend.EtatFiscalLogeId = Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;
                mvtStockDetailLend.ProduitId = degorgement.DegorgementBVDLies.ProduitId;
                // The unit comes from the lees product, while Quantite is simply the volume. For
                // example, 12.5 gives 12.5 with Centilisation 1.
                mvtStockDetailLend.UniteStockId = produitBVD.UniteStockId;
                mvtStockDetailLend.Volume = degorgement.DegorgementBVDLies.Volume;
                mvtStockDetailLend.Centilisation = 1;
                mvtStockDetailLend.Quantite = Convert.ToDouble(degorgement.DegorgementBVDLies.Volume, CultureInfo.InvariantCulture);

                mvt.MvtStockDetail.Add(mvtStockDetailLend);

            }

            // ligne détail d'entrée retour doseuse
            if (degorgement.DegorgementRetourDoseuse != null && degorgement.DegorgementRetourDoseuse.Volume > 0)
            {
                // The dosing return becomes a stock entry, under the same rule of a non-null
                // return with Volume above zero.
                MvtStockDetail mvtStockDetailDoseuse = new MvtStockDetail();

                mvtStockDetailDoseuse.Dt = degorgement.Dt;
                mvtStockDetailDoseuse.MvtStockSensId = StockCst.MvtStockSensCode.Entree;

                // The product lookup is not null-checked, so its TypeProduitId is read directly.
                Produit prdt = fournisseurDonnees.ProduitUtilise(degorgement.DegorgementRetourDoseuse.ProduitId);

                Conditionnement condi;
                Emballage emb;
                // A bulk return uses the provider's bulk packaging and no box. Other products use
                // their own packaging and box.
                if (string.Equals(prdt.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    condi = fournisseurDonnees.CondiVrac();
                    emb = null;

                }
                else
                {
                    condi = fournisseurDonnees.CondiUtilise(prdt.CondiProduitId);
                    emb = fournisseurDonnees.EmballageUtilise(prdt.EmballageId);
                }

                mvtStockDetailDoseuse.ProduitId = prdt.Id;
                // The resolved packaging's Id is stored, so a bulk return carries the bulk
                // packaging's Id.
                mvtStockDetailDoseuse.CondiId = condi.Id;
                mvtStockDetailDoseuse.MillesimeId = prdt.MillesimeId;
                mvtStockDetailDoseuse.CuveeId = prdt.CuveeId;
                mvtStockDetailDoseuse.UniteStockId = prdt.UniteStockId;
                mvtStockDetailDoseuse.DepotId = degorgement.DegorgementRetourDoseuse.DepotId;
                mvtStockDetailDoseuse.SocieteId = degorgement.SocieteId;
                mvtStockDetailDoseuse.DetentionDroitId = Parametre.ParametreCst.DetentionDroitCode.Suspendu;
                mvtStockDetailDoseuse.EtatFiscalLogeId = Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;
                mvtStockDetailDoseuse.Volume = degorgement.DegorgementRetourDoseuse.Volume;
                // Centilisation is the packaging's unit volume, and Quantite is converted from the
                // returned volume into the product's stock unit.
                mvtStockDetailDoseuse.Centilisation = condi.Volume;
                BusinessResult rstFiltrer;
                mvtStockDetailDoseuse.Quantite = StockRules.ConvVolumeVersQtStock(mvtStockDetailDoseuse.Volume,
                                                                                  prdt.UniteStockId,
                                                                                  condi.Volume,
                                                                                  condi.Code,
                                                                                  emb == null ? 0 : emb.QtColis,
                                                                                  emb == null ? string.Empty : emb.Code,
                                                                                  out rstFiltrer);
                // The conversion messages are merged, but the row is added regardless.
                rstPreparerMvtStockDepuisDegorgement.Merge(rstFiltrer);

                mvt.MvtStockDetail.Add(mvtStockDetailDoseuse);
            }

            // Control sees every row added above and reports into the same result, which is then
            // returned with the movement.
            MvtStockRules.Controler(mvt, fournisseurDonnees, rstPreparerMvtStockDepuisDegorgement);

            rstPreparerMvtStockDepuisDegorgement.Value = mvt;

            return rstPreparerMvtStockDepuisDegorgement;
        }

        /// <summary>
        /// Crée les lignes détail en sortie des liqueurs jus mcr suite au dégorgement
        /// </summary>
        /// <param name="degorgement">Element métier de type Degorgement</param>
        /// <param name="mvtStock">MvtStock</param>
        /// <param name="fournisseurDonnees">Données fournies par le service métier chargé de la prépa. du MvtStock</param>
        private static void GenererMvtStockDetailLiqueurMCR(Degorgement degorgement, MvtStock mvtStock, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // Each liqueur detail gives one exit row in stock. There is no matching entry row,
            // unlike the accounting side.
            Produit refprod;
            foreach (DegorgementLiqueurMCRDetail dej in degorgement.ListeDegorgementLiqueurMCRDetail)
            {
                MvtStockDetail mvtStockDetail = new MvtStockDetail();
                // The product is fetched only for its stock unit and is used without a null check.
                refprod = fournisseurDonnees.ProduitUtilise(dej.ProduitId);

                mvtStockDetail.Dt = degorgement.Dt;
                mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;

                // The depot is set only when the detail has a non-empty one. Otherwise DepotId
                // keeps its default.
                if (!GuidHelper.IsNullOrEmpty(dej.DepotId))
                {
                    mvtStockDetail.DepotId = dej.DepotId.Value;
                }
                mvtStockDetail.SocieteId = degorgement.SocieteId;
                mvtStockDetail.LotId = dej.LotId;
                mvtStockDetail.DetentionDroitId = Parametre.ParametreCst.DetentionDroitCode.Suspendu;
                mvtStockDetail.EtatFiscalLogeId = Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;
                mvtStockDetail.ProduitId = dej.ProduitId;
                mvtStockDetail.UniteStockId = refprod.UniteStockId;
                // Liqueur is counted in bulk: Volume as given, Centilisation 1, and Quantite equal
                // to the volume as a double.
                mvtStockDetail.Volume = dej.Volume;
                mvtStockDetail.Centilisation = 1;
                mvtStockDetail.Quantite = Convert.ToDouble(dej.Volume, CultureInfo.InvariantCulture);

                // The rows are added in list order, between the source exit row and the
                // destination rows built by the caller.
                mvtStock.MvtStockDetail.Add(mvtStockDetail);
            }
        }

        #endregion

        #region Conversion vers DegorgemenForNewDegorgement
        /// <summary>
        /// Transforme un EnteteMvtListe en Degorgement.
        /// </summary>
        /// <param name="enteteMvtListe">EnteteMvtListe à transformer.</param>
        /// <returns>Degorgement généré à partir des propriétés de l'EnteteMvtListe en paramètre.</returns>
        public static Degorgement EnteteMvtListeVersDegorgement(EnteteMvtListe enteteMvtListe)
        {
            // A null header raises ArgumentNullException.
            if (enteteMvtListe == null) { throw new ArgumentNullException("enteteMvtListe"); }

            // Only the header fields are copied, with the label stored as Commentaire. No detail,
            // product or destination data is set.
            Degorgement degorgement = new Degorgement
            {
                Id = enteteMvtListe.Id,
                Commentaire = enteteMvtListe.Libelle,
                NrPiece = enteteMvtListe.NrPiece,
                Dt = enteteMvtListe.Dt,
                AppliOrigineSaisie = enteteMvtListe.AppliOrigineSaisie
            };

            return degorgement;
        }
        #endregion
    }
}
