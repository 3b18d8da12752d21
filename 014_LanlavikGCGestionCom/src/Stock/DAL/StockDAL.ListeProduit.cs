/*
 * Binds SQL parameters for a product list query from a ProduitListeFilter, and runs two product
 * list loads for StockDAL. ChargerListeProduit builds its SELECT from join and WHERE text produced
 * by ConstruireSupplementJoin and ConstruireWhereSuivantProduitStockListeFilter. It then calls
 * RenseignerParametresSQLProduitStockListeFilter with the same filter and loading mode, so the
 * bound names line up with that text. That binder sets the domain and visibility on every call,
 * adds other criteria only when they carry a value, and passes the TypeProduitListe flags and the
 * characteristic filter to helpers. ChargerListeProduitParCode instead joins the product table to
 * a table-valued parameter of codes, completing its session only on success.
 */
using Lanlavik.ComptaMat.Contracts.Parametre;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.Progiciel.Common;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.Progiciel.Data.SqlClient;
using Lanlavik.Data.SqlClient;

 

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class StockDAL
    {

        #region Renseigner parametres

        /// <summary>
        /// Adds to command one parameter per filled criterion of filtre. Empty strings, null or
        /// Guid.Empty ids and non-positive INAO ids add nothing, so the WHERE text built for the
        /// same filter must test exactly the criteria that are set. modeChargement only matters for
        /// depot, société and état fiscal, which are bound solely in mode
        /// AvecDepotSocieteEtatFiscal.
        /// </summary>
        private static void RenseignerParametresSQLProduitStockListeFilter(DataAccessCommand command, ProduitListeFilter filtre, ProduitListeCst.ProduitListeModeChargementEnum modeChargement)
        {
            // Bound on every call, whatever the filter holds, so the query is scoped to the domain
            // returned by GCService.RenvoyerDomaine.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

            if (!string.IsNullOrEmpty(filtre.Code))
            {
                command.SetParam(ParametresSQLProduit.Produits.Code.ParameterName, filtre.Code);
            }
            if (!string.IsNullOrEmpty(filtre.LibCourt))
            {
                command.SetParam(ParametresSQLProduit.Produits.LibCourt.ParameterName, filtre.LibCourt);
            }
            if (!string.IsNullOrEmpty(filtre.CodeCourt))
            {
                command.SetParam(ParametresSQLProduit.Produits.CodeCourt.ParameterName, filtre.CodeCourt);
            }
            // Visibility is bound in both cases and only its value changes: VISIBLE when hidden
            // products are not wanted, otherwise NE_PAS_MONTRER_LISTES.
            if (!filtre.AfficherLesNonVisibles)
            {
                command.SetParam(ParametresSQLProduit.Produits.Visibilite.ParameterName, CommonCst.Visibilite.VISIBLE);
            }
            else
            {
                command.SetParam(ParametresSQLProduit.Produits.Visibilite.ParameterName, CommonCst.Visibilite.NE_PAS_MONTRER_LISTES);
            }
            // A nullable id set to Guid.Empty counts as no criterion, so the parameter is bound
            // only for a value that is neither null nor empty. MillesimeId below follows the same
            // rule.
            if (filtre.ConditionnementId.HasValue)
            {
                if (!filtre.ConditionnementId.Value.Equals(Guid.Empty))
                {
                    command.SetParam(ParametresSQLProduit.Produits.CondiProduitId.ParameterName, filtre.ConditionnementId);
                }
            }
            if (filtre.VolumeConditionnement.HasValue)
            {
                command.SetParam(ParametresSQLProduit.Produits.VolumeConditionnement.ParameterName, filtre.VolumeConditionnement);
            }
            // The product type flags are processed on every call, even when TypeProduitListe holds
            // no bit. That path still binds @PDTVCI and, unless bourbes are shown, @PDTBOURBES.
            RenseignerParametresSQLProduitStockListeFilterTypeProduitListe(command, filtre);
            // The nine characteristic criteria are read only when a characteristic filter object
            // is present; a null one adds nothing.
            if (filtre.ProduitCaracFilter != null)
            {
                RenseignerParametresSQLProduitStockListeFilterProduitCaracFilter(command, filtre.ProduitCaracFilter);
            }
            if (filtre.MillesimeId.HasValue)
            {
                if (!filtre.MillesimeId.Value.Equals(Guid.Empty))
                {
                    command.SetParam(ParametresSQL.Millesime.MillesimeId.ParameterName, filtre.MillesimeId);
                }
            }
            if (!string.IsNullOrEmpty(filtre.CouleurId))
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ComptaMat.Parametre.DAL.ParametresSQL.Couleurs.CouleursId.ParameterName, filtre.CouleurId));
            }
            if (!GuidHelper.IsNullOrEmpty(filtre.VinAlcId))
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ComptaMat.Parametre.DAL.ParametresSQL.VinAlc.VinAlcId.ParameterName, filtre.VinAlcId));
            }
            if (filtre.INAOAppellationId.HasValue)
            {
                // Only a positive INAO appellation id is bound; 0 or a negative value is treated
                // like no value.
                if (filtre.INAOAppellationId.Value > 0)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.InaoAppellations.InaoAppellationsId.ParameterName, filtre.INAOAppellationId));
                }
            }
            if (!string.IsNullOrEmpty(filtre.QualiteAlcId))
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.QualitesAlc.QualitesAlcId.ParameterName, filtre.QualiteAlcId));
            }
            if (!GuidHelper.IsNullOrEmpty(filtre.CuveeId))
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Cuvees.CuveesId.ParameterName, filtre.CuveeId));
            }
            if (!GuidHelper.IsNullOrEmpty(filtre.FamPdtId))
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(Lanlavik.GC.GestionCom.Produits.DAL.ParametresSQLProduit.FamPdt.FamPdtId.ParameterName, filtre.FamPdtId));
            }

            // Depot, société and état fiscal are bound only in this mode. Any other mode,
            // including AvecDepotEtatFiscal, leaves all three out even when filtre holds them.
            if (modeChargement == ProduitListeCst.ProduitListeModeChargementEnum.AvecDepotSocieteEtatFiscal)
            {
                if (!GuidHelper.IsNullOrEmpty(filtre.DepotId))
                {
                    command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, filtre.DepotId);
                }

                if (!GuidHelper.IsNullOrEmpty(filtre.SocieteId))
                {
                    command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, filtre.SocieteId);
                }

                if (!string.IsNullOrEmpty(filtre.EtatFiscalId))
                {
                    command.SetParam(ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, filtre.EtatFiscalId);
                }
            }
        }

        /// <summary>
        /// Turns the TypeProduitListe flag bits into product type parameters. Each test (flags
        /// &amp; F) == F requires every bit of F to be set. Several branches can target the same
        /// parameter name, so later ones check Parameters.IndexOf and skip a name that an earlier
        /// step already bound.
        /// </summary>
        private static void RenseignerParametresSQLProduitStockListeFilterTypeProduitListe(DataAccessCommand command, ProduitListeFilter filtre)
        {
            // Records whether one of the two commercial branches ran. The vrac and cuve branches
            // read it to decide whether to add their own commercialisable, conditionnement and
            // emballage types.
            bool estPdtCommEtProduitVrac = false;

            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtCommercialisable) == ProduitListeCst.TypeProduitListeEnum.PdtCommercialisable)
            {
                estPdtCommEtProduitVrac = true;
                ParametresSQLProduit.TypeProduit.RenseignerParamSQLPRoduitCommercial(command);
            }
            // PdtCommercialisable wins over PdtCommercialisableSeulement. When both bits are set,
            // only RenseignerParamSQLPRoduitCommercial runs, because the flag is already true at
            // this test.
            if (!estPdtCommEtProduitVrac && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtCommercialisableSeulement) == ProduitListeCst.TypeProduitListeEnum.PdtCommercialisableSeulement)
            {
                ParametresSQLProduit.TypeProduit.RenseignerParamSQLPRoduitCommercialisable(command);
                estPdtCommEtProduitVrac = true;
            }
            // Example: flags PdtCommercialisable | CompatibleAvecProduitVrac bind the commercial
            // parameters above, then the vrac type here, and skip the commercialisable type
            // because the flag is true. With CompatibleAvecProduitVrac alone, both the vrac and
            // commercialisable types are bound here.
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.CompatibleAvecProduitVrac) == ProduitListeCst.TypeProduitListeEnum.CompatibleAvecProduitVrac)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitVrac.ParameterName, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC));
                if (!estPdtCommEtProduitVrac)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitCommercialisable.ParameterName, ProduitCst.TypeProduit.COMMERCIALISABLE));
                }
            }
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtArticleCompose) == ProduitListeCst.TypeProduitListeEnum.PdtArticleCompose)
            {
                // IndexOf returns -1 when no parameter of this name exists yet; the check keeps
                // the name from being added a second time.
                if (command.Parameters.IndexOf(ParametresSQLProduit.TypeProduit.TypeProduitArticleCompose.ParameterName) == -1)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitArticleCompose.ParameterName, ProduitCst.TypeProduit.COLIS_COMPOSE));
                }
            }
            // Derived products, VCI and bourbes are handled in this helper, called between the
            // article composé and cuve branches. Its derived-type guard relies on the same IndexOf
            // check.
            RenseignerParametresSQLProduitStockListeFilterTypeProduitListeConcernantProduitDerive(command, filtre);
            // RenseignerParamSQLProduitCuve is called whatever the commercial flag. The
            // conditionnement and emballage types are added here only when no commercial branch
            // ran.
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.CompatibleAvecCuve) == ProduitListeCst.TypeProduitListeEnum.CompatibleAvecCuve)
            {
                ParametresSQLProduit.TypeProduit.RenseignerParamSQLProduitCuve(command);
                if (!estPdtCommEtProduitVrac)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitConditionnement.ParameterName, ProduitCst.TypeProduit.CONDITIONNEMENT));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitEmballage.ParameterName, ProduitCst.TypeProduit.EMBALLAGE));
                }
            }
            // Same handling as CompatibleAvecCuve, through the maintenance-free cuve helper. The
            // two bits are tested independently, so both branches can run for one filter.
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.CompatibleAvecCuveSansEntretien) == ProduitListeCst.TypeProduitListeEnum.CompatibleAvecCuveSansEntretien)
            {
                ParametresSQLProduit.TypeProduit.RenseignerParamSQLProduitCuveSansEntretien(command);
                if (!estPdtCommEtProduitVrac)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitConditionnement.ParameterName, ProduitCst.TypeProduit.CONDITIONNEMENT));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitEmballage.ParameterName, ProduitCst.TypeProduit.EMBALLAGE));
                }
            }
            // Line comment and footer comment articles are bound together, under two separate
            // names, whenever this bit is set.
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtCommentaireLigneEtCommentairePied) == ProduitListeCst.TypeProduitListeEnum.PdtCommentaireLigneEtCommentairePied)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitCommentaireLigne.ParameterName, ProduitCst.TypeProduit.ArticleLigne));
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitCommentairePied.ParameterName, ProduitCst.TypeProduit.ArticlePied));
            }
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtMatiereSeche) == ProduitListeCst.TypeProduitListeEnum.PdtMatiereSeche)
            {
                if (command.Parameters.IndexOf(ParametresSQLProduit.TypeProduit.TypeProduitMetiereSeche.ParameterName) == -1)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitMetiereSeche.ParameterName, ProduitCst.TypeProduit.MATIERE_SECHE));
                }
            }
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtOeno) == ProduitListeCst.TypeProduitListeEnum.PdtOeno)
            {
                if (command.Parameters.IndexOf(ParametresSQLProduit.TypeProduit.TypeProduitOeno.ParameterName) == -1)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitOeno.ParameterName, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE));
                }
            }

            // StockRules.EstFiltreSurTypeProduitAdditionnel decides from the whole flag value
            // whether the additional product type applies, instead of a single bit test.
            if (StockRules.EstFiltreSurTypeProduitAdditionnel(filtre.TypeProduitListe))
            {
                if (command.Parameters.IndexOf(ParametresSQLProduit.TypeProduit.TypeProduitAdditionnel.ParameterName) == -1)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitAdditionnel.ParameterName, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL));
                }
            }
        }

        private static void RenseignerParametresSQLProduitStockListeFilterTypeProduitListeConcernantProduitDerive(DataAccessCommand command, ProduitListeFilter filtre)
        {
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtDerive) == ProduitListeCst.TypeProduitListeEnum.PdtDerive)
            {
                // Guarded by IndexOf so that a derived type bound by an earlier step is not bound
                // again.
                if (command.Parameters.IndexOf(ParametresSQLProduit.TypeProduit.TypeProduitDerive.ParameterName) == -1)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitDerive.ParameterName, ProduitCst.TypeProduit.PRODUIT_DERIVE));
                }
            }

            // Pdts dérivés addtionnels pommés
            if (StockRules.InclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe) ||
                StockRules.ExclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe))
            {
                // Both the include and exclude rules need the derived type, so it is bound here if
                // PdtDerive did not already add it.
                if (command.Parameters.IndexOf(ParametresSQLProduit.TypeProduit.TypeProduitDerive.ParameterName) == -1)
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitDerive.ParameterName, ProduitCst.TypeProduit.PRODUIT_DERIVE));
                }
                // In exclude mode, both the sucre and MCR pairs are bound whatever their own
                // flags. In include mode, each pair is bound only when its PdtDeriveAdditionnel
                // bit is set. Each pair binds the product code and the additional type id, each
                // under its base name followed by that value.
                if (filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.PdtDeriveAdditionnelSucre) || StockRules.ExclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.Code.ParameterName + ProduitCst.CodeProduitCst.SUCRE, ProduitCst.CodeProduitCst.SUCRE));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.TypePdtAdditionnelId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.SUCRE, ProduitCst.IdentifiantProduitDeriveCst.SUCRE));

                }
                if (filtre.TypeProduitListe.HasFlag(ProduitListeCst.TypeProduitListeEnum.PdtDeriveAdditionnelMCR) || StockRules.ExclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.Code.ParameterName + ProduitCst.CodeProduitCst.MCR, ProduitCst.CodeProduitCst.MCR));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.TypePdtAdditionnelId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.MCR, ProduitCst.IdentifiantProduitDeriveCst.MCR));
                }
            }
            // Each remaining bit binds one or two ProduitDeriveId parameters, named
            // ProduitDeriveId.ParameterName followed by the derived id. For instance,
            // PdtMoutSingulierRebeche adds both the MOUT and the REBECHES names.
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtLiqueurChaptalisation) == ProduitListeCst.TypeProduitListeEnum.PdtLiqueurChaptalisation)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.LIQCH, ProduitCst.IdentifiantProduitDeriveCst.LIQCH));
            }
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtLiqueurExpedition) == ProduitListeCst.TypeProduitListeEnum.PdtLiqueurExpedition)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.LIQEX, ProduitCst.IdentifiantProduitDeriveCst.LIQEX));
            }
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtMCR) == ProduitListeCst.TypeProduitListeEnum.PdtMCR)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.MCR, ProduitCst.IdentifiantProduitDeriveCst.MCR));
            }
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtMoutSingulierRebeche) == ProduitListeCst.TypeProduitListeEnum.PdtMoutSingulierRebeche)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.MOUT, ProduitCst.IdentifiantProduitDeriveCst.MOUT));
                command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.REBECHES, ProduitCst.IdentifiantProduitDeriveCst.REBECHES));
            }
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtMoutBouillis) == ProduitListeCst.TypeProduitListeEnum.PdtMoutBouillis)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.MOUT, ProduitCst.IdentifiantProduitDeriveCst.MOUT));
            }
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtMCRBouillisLie) == ProduitListeCst.TypeProduitListeEnum.PdtMCRBouillisLie)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.BVD, ProduitCst.IdentifiantProduitDeriveCst.BVD));
                command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.LIES, ProduitCst.IdentifiantProduitDeriveCst.LIES));
            }
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.PdtBlancDeVendangeDouce) == ProduitListeCst.TypeProduitListeEnum.PdtBlancDeVendangeDouce)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(Produits.DAL.ParametresSQLProduit.Produits.ProduitDeriveId.ParameterName + ProduitCst.IdentifiantProduitDeriveCst.BVD, ProduitCst.IdentifiantProduitDeriveCst.BVD));
            }

            // filtre vci
            command.Parameters.Add(SqlParameterHelper.GetParameter("@PDTVCI", ProduitCst.CodeProduitCst.VCI));
            // The @PDTVCI parameter just above is bound for every filter, while the bourbes
            // parameter is added only when AfficherProduitBourbes is false.
            if (!filtre.AfficherProduitBourbes)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter("@PDTBOURBES", ProduitCst.CodeProduitCst.BOURBES));
            }
        }

        /// <summary>
        /// Binds Carac1 to Carac9 to Car1 to Car9, each only when it is neither null nor empty, so
        /// an unused characteristic adds no parameter.
        /// </summary>
        private static void RenseignerParametresSQLProduitStockListeFilterProduitCaracFilter(DataAccessCommand command, ProduitListeCaracFilter produitCaracFilter)
        {
            if (!string.IsNullOrEmpty(produitCaracFilter.Carac1))
            {
                command.SetParam(ParametresSQLProduit.Produits.Car1.ParameterName, produitCaracFilter.Carac1);
            }
            if (!string.IsNullOrEmpty(produitCaracFilter.Carac2))
            {
                command.SetParam(ParametresSQLProduit.Produits.Car2.ParameterName, produitCaracFilter.Carac2);
            }
            if (!string.IsNullOrEmpty(produitCaracFilter.Carac3))
            {
                command.SetParam(ParametresSQLProduit.Produits.Car3.ParameterName, produitCaracFilter.Carac3);
            }
            if (!string.IsNullOrEmpty(produitCaracFilter.Carac4))
            {
                command.SetParam(ParametresSQLProduit.Produits.Car4.ParameterName, produitCaracFilter.Carac4);
            }
            if (!string.IsNullOrEmpty(produitCaracFilter.Carac5))
            {
                command.SetParam(ParametresSQLProduit.Produits.Car5.ParameterName, produitCaracFilter.Carac5);
            }
            if (!string.IsNullOrEmpty(produitCaracFilter.Carac6))
            {
                command.SetParam(ParametresSQLProduit.Produits.Car6.ParameterName, produitCaracFilter.Carac6);
            }
            if (!string.IsNullOrEmpty(produitCaracFilter.Carac7))
            {
                command.SetParam(ParametresSQLProduit.Produits.Car7.ParameterName, produitCaracFilter.Carac7);
            }
            if (!string.IsNullOrEmpty(produitCaracFilter.Carac8))
            {
                command.SetParam(ParametresSQLProduit.Produits.Car8.ParameterName, produitCaracFilter.Carac8);
            }
            if (!string.IsNullOrEmpty(produitCaracFilter.Carac9))
            {
                command.SetParam(ParametresSQLProduit.Produits.Car9.ParameterName, produitCaracFilter.Carac9);
            }
        }

        #endregion

        /// <summary>
        /// Loads the products matching filtre, ordered by code. SQL filters the rows through the
        /// join and WHERE built for mode AvecDepotEtatFiscal, then ProduitStockListeAAjouter checks
        /// each row again. Returns an empty list when businessResult already fails, when loading
        /// VinAlc fails, or when limiterNbResultats is set and the row count exceeds
        /// Nombre_Max_ProduitStockList.
        /// </summary>
        public static List<ProduitListe> ChargerListeProduit(ProduitListeFilter filtre, bool limiterNbResultats, BusinessResult businessResult)
        {
            List<ProduitListe> listeProduit = new List<ProduitListe>();
            // The join, the WHERE text and the parameter binding all receive the same mode, so the
            // parameters bound match the names the text expects.
            string supplementJoin = ConstruireSupplementJoin(filtre, ProduitListeCst.ProduitListeModeChargementEnum.AvecDepotEtatFiscal);
            List<VinAlc> listeVinAlc = null;
            string selectSuppl = "";
            // The VinAlc list and the extra FamPdt.VinAlcId column are needed only for a
            // compatible VinAlc or a taxable category criterion; otherwise listeVinAlc stays null
            // when passed to ProduitStockListeAAjouter. The FROM clause names only Pdt, so the
            // FamPdt alias for that column must come from supplementJoin.
            if (!GuidHelper.IsNullOrEmpty(filtre.VinAlcIdCompatible) || (!string.IsNullOrEmpty(filtre.CategPdtImposableId)))
            {
                listeVinAlc = VinAlcDAL.ChargerEtenduListeVinAlc(ComptaMat.Parametre.VinAlcChargementEnum.Aucun, businessResult);
                selectSuppl = ", FamPdt.VinAlcId ";
            }
            // Checks businessResult as a whole, so a failure already present when the caller
            // passed it in also skips the query, not only a failed VinAlc load.
            if (businessResult.IsSuccess)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(StockDAL)))
                {
                    // The statement is assembled by concatenation: base columns, the optional
                    // VinAlcId column, the product table with supplementJoin, the generated WHERE
                    // and ORDER BY Pdt.Code.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"SELECT Pdt.Id, Pdt.Code, Pdt.LibelleCourt, Pdt.TypeProduitId "
                        + selectSuppl
                        + @" FROM GCGestCom.Produit Pdt " + supplementJoin
                        + " WHERE " + ConstruireWhereSuivantProduitStockListeFilter(filtre, ProduitListeCst.ProduitListeModeChargementEnum.AvecDepotEtatFiscal)
                        + " ORDER BY Pdt.Code "))
                    {
                        // Must run after the command is created with its WHERE text and before
                        // ExecuteReader, with the same filter and mode.
                        RenseignerParametresSQLProduitStockListeFilter(command, filtre, ProduitListeCst.ProduitListeModeChargementEnum.AvecDepotEtatFiscal);

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            int nb = 0;
                            while (dataReader.Read())
                            {
                                // nb counts every row read, before ProduitStockListeAAjouter
                                // decides whether to keep it, so the cap applies to rows returned
                                // by SQL rather than rows added. If Nombre_Max_ProduitStockList is
                                // 500, reading the 501st row triggers the warning.
                                nb++;
                                if (limiterNbResultats && nb > Nombre_Max_ProduitStockList)
                                {
                                    businessResult.Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.TropDeDonneesACharger, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.Produit.TropDeProduitsAAfficher);
                                    // Returns a fresh empty list and discards rows gathered so
                                    // far. Leaving through return disposes the reader, command and
                                    // session without reaching session.Complete.
                                    return new List<ProduitListe>();
                                }

                                ProduitListe produitListe = RenvoyerProduitStockListe(dataReader, ProduitListeCst.ProduitInfosChargementEnum.AucunesInfosSuppl);

                                // The row is mapped first, then kept only if
                                // ProduitStockListeAAjouter accepts it, given the reader, the
                                // filter and listeVinAlc, which may be null.
                                if (ProduitStockListeAAjouter(dataReader, produitListe, filtre, listeVinAlc))
                                {
                                    listeProduit.Add(produitListe);
                                }
                            }
                        }
                    }

                    // Complete is reached only when the whole read left businessResult successful.
                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return listeProduit;
        }


        /// <summary>
        /// Loads the products whose code appears in listeCode, matched on both code and the
        /// DomainId column of the table parameter. Results are ordered by code, not by the order of
        /// listeCode. Codes with no product are missing from the result, and no row cap or other
        /// filter applies.
        /// </summary>
        public static BusinessResult<List<ProduitListe>> ChargerListeProduitParCode(IList<string> listeCode)
        {
            BusinessResult<List<ProduitListe>> businessResultProcedure = new BusinessResult<List<ProduitListe>>();
            // Capacity is set to the number of codes, one product per code being the expected
            // size; a null listeCode throws here.
            List<ProduitListe> listeProduitChargee = new List<ProduitListe>(listeCode.Count);

            using (GCDataAccessSession session = new GCDataAccessSession(businessResultProcedure, typeof(StockDAL)))
            {
                // The INNER JOIN with @tCode keeps only products matching a code row on both Value
                // and DomainId. If the table carries a code twice, the join returns that product
                // twice.
                using (DataAccessCommand command = session.CreateSqlCommand(@"SELECT Pdt.Id, Pdt.Code, Pdt.LibelleCourt, Pdt.TypeProduitId "
                + @"FROM GCGestCom.Produit Pdt "
                + @"INNER JOIN @tCode tCode ON tCode.Value = Pdt.Code AND tCode.DomainId = Pdt.DomaineId "
                + @"ORDER BY Pdt.Code"))
                {
                    // The codes are wrapped into a table-valued parameter named tCode, which the
                    // @tCode join reads.
                    DataAccessTableParameterDomainString listeParameterCode = SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listeCode, "tCode");
                    command.SetParam(listeParameterCode);

                    using (DataAccessReaderResult dataAccessReader = command.ExecuteReader())
                    {
                        while (dataAccessReader.Read())
                        {
                            ProduitListe produitListe = RenvoyerProduitStockListe(dataAccessReader, ProduitListeCst.ProduitInfosChargementEnum.AucunesInfosSuppl);
                            listeProduitChargee.Add(produitListe);
                        }
                    }

                    // Value is set only on success. On failure the caller gets the result with its
                    // violations and Value left unset.
                    if (businessResultProcedure.IsSuccess)
                    {
                        businessResultProcedure.Value = listeProduitChargee;
                        session.Complete();
                    }
                }
            }

            return businessResultProcedure;
        }
    }
}
