/*
 * Builds the catalogue of columns that an advanced stock print can show, as a list of
 * ImpressionStockAvanceChampAEditer descriptors. The single method ChargerChampsAEditer fills the
 * list in two halves. The first half is tagged AEditerSurLigneCompose and the second
 * AEditerSurLigneUnitaire, and the second repeats most codes of the first with a "Mvt" suffix.
 * Labels come from ApplicationResources at call time, and the nine characteristic labels come from
 * GenerateurImpressionStockAvanceRules. Some visibilities depend on the global application and
 * dossier contexts, read through InfosAppliUIContext and InfosDossierUIContext, and on
 * DonnerVisibiliteLAP, so those contexts must be usable before the call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows;
using Lanlavik.Windows;
using System.Resources;

using Lanlavik.GC.GestionCom.Entities;
using static Lanlavik.GC.GestionCom.Stock.StockCst;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock
{
    public static partial class GenerateurImpressionStockAvance
    {
        /// <summary>
        /// Returns a new list on every call, with entries in the exact order of the Add calls. The
        /// composed-line descriptors come first: info, quantities, unit and location, the nine
        /// characteristic code and label pairs, then hidden composition fields. The unit-line
        /// descriptors follow in the same pattern, plus movement nature, dates, references and
        /// third parties. lstLib supplies the characteristic names and may be null. notionCuvee is
        /// appended after a space to the cuvee labels. DataType is "A" for text columns and "N" for
        /// numeric ones. Quantity and value columns use TypeColonne Infox0, while the others use
        /// Info.
        /// </summary>
        public static List<Lanlavik.GC.GestionCom.Stock.ImpressionStockAvanceChampAEditer> ChargerChampsAEditer(CaracteristiquesLibellePdt lstLib, string notionCuvee)
        {
            // A fresh local list means callers never share state through this method, so one
            // caller can reorder or filter its copy without affecting another. Position in this
            // list is the only ordering information produced here.
            List<Lanlavik.GC.GestionCom.Stock.ImpressionStockAvanceChampAEditer> lstChampsAEditer = new List<Lanlavik.GC.GestionCom.Stock.ImpressionStockAvanceChampAEditer>();
            // Each characteristic label is resolved once up front and reused by four entries: its
            // Code and Lib columns in the composed group, and again in the unit group. Example:
            // libCarac1 feeds Car1Code, Car1Lib, Car1CodeMvt and Car1LibMvt. The null-conditional
            // passes null for Carac1 when lstLib itself is null, so a null lstLib does not throw
            // here. What text comes back for a null characteristic is decided inside
            // DonnerLibelleCaracteristiquePdt.
            string libCarac1 = GenerateurImpressionStockAvanceRules.DonnerLibelleCaracteristiquePdt(lstLib?.Carac1, "Car1");
            // Same pattern for the second characteristic, with its own fixed tag "Car2". The
            // result is used by Car2Code, Car2Lib, Car2CodeMvt and Car2LibMvt.
            string libCarac2 = GenerateurImpressionStockAvanceRules.DonnerLibelleCaracteristiquePdt(lstLib?.Carac2, "Car2");
            // Third characteristic, tag "Car3". Used by the Car3 code and label entries in both
            // groups.
            string libCarac3 = GenerateurImpressionStockAvanceRules.DonnerLibelleCaracteristiquePdt(lstLib?.Carac3, "Car3");
            // Fourth characteristic, tag "Car4". Used by the Car4 code and label entries in both
            // groups.
            string libCarac4 = GenerateurImpressionStockAvanceRules.DonnerLibelleCaracteristiquePdt(lstLib?.Carac4, "Car4");
            // Fifth characteristic, tag "Car5". Used by the Car5 code and label entries in both
            // groups.
            string libCarac5 = GenerateurImpressionStockAvanceRules.DonnerLibelleCaracteristiquePdt(lstLib?.Carac5, "Car5");
            // Sixth characteristic, tag "Car6". Used by the Car6 code and label entries in both
            // groups.
            string libCarac6 = GenerateurImpressionStockAvanceRules.DonnerLibelleCaracteristiquePdt(lstLib?.Carac6, "Car6");
            // Seventh characteristic, tag "Car7". Used by the Car7 code and label entries in both
            // groups.
            string libCarac7 = GenerateurImpressionStockAvanceRules.DonnerLibelleCaracteristiquePdt(lstLib?.Carac7, "Car7");
            // Eighth characteristic, tag "Car8". Used by the Car8 code and label entries in both
            // groups.
            string libCarac8 = GenerateurImpressionStockAvanceRules.DonnerLibelleCaracteristiquePdt(lstLib?.Carac8, "Car8");
            // Ninth and last characteristic, tag "Car9". Nine is the fixed count here:
            // CaracteristiquesLibellePdt is read only through Carac1 to Carac9. Adding a tenth
            // would need a new variable and four new entries.
            string libCarac9 = GenerateurImpressionStockAvanceRules.DonnerLibelleCaracteristiquePdt(lstLib?.Carac9, "Car9");

            // The empty string is overwritten on the next statement before any use, so it never
            // reaches an entry.
            string lib = "";

            // Long label for the cuvee text column, built from the "Libelle" resource, a space and
            // notionCuvee. Example: a resource text "X" and notionCuvee "Y" give "X Y". It is used
            // as ChampAEditerLibelle for both CuveeLib and CuveeLibMvt. Their table headers
            // instead use the shorter "Lib" resource with the same suffix. If notionCuvee is null,
            // string concatenation treats it as empty, leaving the resource text followed by a
            // trailing space.
            lib = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + notionCuvee;

            #region Info du mouvement composé
            //Nouvelle ligne dans la liste de champ à éditer
            //Code société
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "SocieteCode",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SocieteCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SocieteCode"),
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "SocieteLib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SocieteLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SocieteLibTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });


            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "DepotCode",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DepotCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DepotCode"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "DepotLib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DepotLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DepotLibTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "FamArtCode",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamArtCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamArtCodeTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "FamArtLib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamArtLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamArtLibTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "FamVACode",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVACode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVACodeTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "FamVALib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVALib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVALibTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "FamVACouleur",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVACouleur"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVACouleurTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "INAOAppel",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.INAOAppell"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.INAOAppellTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerINAOVisible(InfosAppliUIContext.DefaultContext.EstAppliFrance)
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "INAODenom",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.INAODenom"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.INAODenomTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerINAOVisible(InfosAppliUIContext.DefaultContext.EstAppliFrance)
            });


            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ArtCode",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleCodeTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });


            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ArtLibCourt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleLibCourt"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleLibCourtTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer

            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ArtId",
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });


            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ArtLibLong",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleLibLong"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleLibLongTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CondiCode",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ConditionnementCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ConditionnementCodeTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CondiLib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ConditionnementLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ConditionnementLibTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Millesime",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Millesime"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Millesime"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CuveeLib",
                ChampAEditerLibelle = lib,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + notionCuvee,
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CuveeCodeCompo",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + notionCuvee,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + notionCuvee,
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });


            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "LotCode",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotCodeTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Degre",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Degre"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Degre"),
                DataType = "N",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "EtatFiscLib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.EtatFiscLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.EtatFiscLibTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerAppliFranceVisible(InfosAppliUIContext.DefaultContext.EstAppliFrance)
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "DetDroitLib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DetDroitsLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DetDroitsLibTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerAppliFranceVisible(InfosAppliUIContext.DefaultContext.EstAppliFrance)
            });

            #endregion

            #region la quantité PAE

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "StockFin",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockFin"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockFin"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "StockDebut",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockDebut"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockDebut"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "TotEntrees",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotEntrees"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotEntreesTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "TotSorties",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotSorties"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotSortiesTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "StockFinLAP",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockFinLAP"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockFinLAPTableau"),
                SpecifiqueViti = true,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = DonnerVisibiliteLAP()
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "StockDebutLAP",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockDebutLAP"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockDebutLAPTableau"),
                SpecifiqueViti = true,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = DonnerVisibiliteLAP()
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "TotEntreesLAP",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotEntreesLAP"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotEntreesLAPTableau"),
                SpecifiqueViti = true,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = DonnerVisibiliteLAP()
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "TotSortiesLAP",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotSortiesLAP"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotSortiesLAPTableau"),
                SpecifiqueViti = true,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = DonnerVisibiliteLAP()
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "QteCommVente",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtCommVente"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtCommVenteTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "QteCommAch",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtCommAchat"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtCommAchatTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "QteReserv",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtReserVente"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtReserVenteTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ValStockFin",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ValStockFin"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ValStockFinTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            #endregion

            #region Info quel part de code dans l'unité de stock PAE


            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "UniteStock",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.UniteStock"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.UniteStockTableau"),
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Emplacement",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Emplacement"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.EmplacementTableau"),
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });
            #endregion

            #region Info code et libellé des caractéristiques PAE

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car1Code",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac1,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac1,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car1Lib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac1,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac1,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car2Code",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac2,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac2,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car2Lib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac2,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac2,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car3Code",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac3,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac3,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car3Lib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac3,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac3,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car4Code",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac4,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac4,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car4Lib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac4,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac4,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car5Code",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac5,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac5,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car5Lib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac5,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac5,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car6Code",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac6,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac6,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car6Lib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac6,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac6,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car7Code",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac7,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac7,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car7Lib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac7,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac7,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car8Code",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac8,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac8,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car8Lib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac8,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac8,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car9Code",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac9,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac9,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car9Lib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac9,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac9,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            #endregion
            #region Champs caché de composition du mouvement
            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ConditionnementCode",
                DataType = "A",
                SpecifiqueViti = false,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Centilisation",
                DataType = "N",
                SpecifiqueViti = false,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "UniteStockCode",
                DataType = "A",
                SpecifiqueViti = false,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "DetDroitCode",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "EtatFiscCode",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CentilisationCapsule",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "TypeCapsule",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CouleurCapsule",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "LotDtTirage",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotDtTirage"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotDtTirageTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerVisibiliteNotionsRegistreCave(InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier())
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "LotTypeCommercialisationLib",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotTypeCommercialisationLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotTypeCommercialisationLibTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerVisibiliteNotionsRegistreCave(InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier())
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "LotTypeCommercialisationComptamatADate",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TypeCommercialisationComptaMat"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TypeCommercialisationComptaMatTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneCompose,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerVisibiliteNotionsRegistreCave(InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier())
            });
            #endregion
            #region Info du mouvement composé
            //Nouvelle ligne dans la liste de champ à éditer
            //Code société
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "SocieteCodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SocieteCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SocieteCode"),
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "SocieteLibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SocieteLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SocieteLibTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });


            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "DepotCodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DepotCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DepotCode"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "DepotLibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DepotLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DepotLibTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "FamArtCodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamArtCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamArtCodeTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "FamArtLibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamArtLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamArtLibTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "FamVACodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVACode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVACodeTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "FamVALibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVALib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVALibTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "FamVACouleurMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVACouleur"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.FamVACouleurTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "INAOAppelMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.INAOAppell"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.INAOAppellTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerINAOVisible(InfosAppliUIContext.DefaultContext.EstAppliFrance)
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "INAODenomMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.INAODenom"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.INAODenomTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerINAOVisible(InfosAppliUIContext.DefaultContext.EstAppliFrance)
            });


            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ArtCodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleCodeTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ArtDegreMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Degre"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Degre"),
                DataType = "N",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });


            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ArtLibCourtMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleLibCourt"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleLibCourtTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });



            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ArtLibLongMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleLibLong"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ArticleLibLongTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CondiCodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ConditionnementCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ConditionnementCodeTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CondiLibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ConditionnementLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ConditionnementLibTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "MillesimeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Millesime"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Millesime"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CuveeLibMvt",
                ChampAEditerLibelle = lib,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + notionCuvee,
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CuveeCodeCompoMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + notionCuvee,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + notionCuvee,
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });


            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "LotCodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotCode"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotCodeTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "DegreMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DegreMvt"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DegreMvt"),
                DataType = "N",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "EtatFiscLibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.EtatFiscLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.EtatFiscLibTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerAppliFranceVisible(InfosAppliUIContext.DefaultContext.EstAppliFrance)
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "DetDroitLibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DetDroitsLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DetDroitsLibTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerAppliFranceVisible(InfosAppliUIContext.DefaultContext.EstAppliFrance)
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "StockFinMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockFin"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockFin"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "StockDebutMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockDebut"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockDebut"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "TotEntreesMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotEntrees"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotEntreesTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "TotSortiesMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotSorties"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotSortiesTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "StockFinMvtLAP",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockFinLAP"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockFinLAPTableau"),
                SpecifiqueViti = true,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = DonnerVisibiliteLAP()
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "StockDebutMvtLAP",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockDebutLAP"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.StockDebutLAPTableau"),
                SpecifiqueViti = true,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = DonnerVisibiliteLAP()
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "TotEntreesMvtLAP",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotEntreesLAP"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotEntreesLAPTableau"),
                SpecifiqueViti = true,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = DonnerVisibiliteLAP()
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "TotSortiesMvtLAP",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotSortiesLAP"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TotSortiesLAPTableau"),
                SpecifiqueViti = true,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = DonnerVisibiliteLAP()
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "QteCommVenteMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtCommVente"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtCommVenteTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "QteCommAchMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtCommAchat"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtCommAchatTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "QteReservMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtReserVente"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.QtReserVenteTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ValStockFinMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ValStockFin"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ValStockFinTableau"),
                SpecifiqueViti = false,
                DataType = "N",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Infox0,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            #endregion

            #region Info quel part de code dans l'unité de stock entrée

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "UniteStockMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.UniteStock"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.UniteStockTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "EmplacementMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Emplacement"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.EmplacementTableau"),
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            #endregion

            #region nature des mouvements

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "NatureMvtLibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.NatureMvtLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.NatureMvtLibTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CommentaireMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.CommentaireMvtLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.CommentaireMvtLibTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "DateMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Date"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Date"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "DtSystemeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DtSysteme"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.DtSystemeTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "RefPieceMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.RefPiece"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.RefPieceTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CodeClientMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.CodeClient"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.CodeClient"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "NomClientMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.NomClient"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.NomClient"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CodeFournisseurMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.CodeFournisseur"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.CodeFournisseurTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "NomFournisseurMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.NomFournisseur"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.NomFournisseurTableau"),
                DataType = "A",
                SpecifiqueViti = false,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            #endregion
            #region Info code et libellé des caractéristiques

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car1CodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac1,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac1,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car1LibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac1,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac1,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car2CodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac2,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac2,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car2LibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac2,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac2,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car3CodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac3,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac3,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car3LibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac3,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac3,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car4CodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac4,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac4,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car4LibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac4,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac4,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car5CodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac5,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac5,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car5LibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac5,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac5,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car6CodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac6,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac6,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car6LibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac6,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac6,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car7CodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac7,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac7,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car7LibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac7,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac7,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car8CodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac8,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac8,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car8LibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac8,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac8,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car9CodeMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac9,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Code") + " " + libCarac9,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "Car9LibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Libelle") + " " + libCarac9,
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.Lib") + " " + libCarac9,
                SpecifiqueViti = false,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleVisibleOuGrise
            });

            #endregion
            #region Champs cachés de composition du mouvement
            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "EtatFiscCodeMvt",
                SpecifiqueViti = true,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "ConditionnementCodeMvt",
                DataType = "A",
                SpecifiqueViti = false,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CentilisationMvt",
                DataType = "A",
                SpecifiqueViti = false,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "UniteStockCodeMvt",
                DataType = "A",
                SpecifiqueViti = false,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "DetDroitCodeMvt",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "EtatFiscCodeMvt",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "MvtComptaMatIdMvt",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "MvtStockIdMvt",
                DataType = "A",
                SpecifiqueViti = false,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "EtatFiscIdMvt",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });


            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "NatureCodeMvt",
                DataType = "A",
                SpecifiqueViti = false,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "SensCodeMvt",
                DataType = "A",
                SpecifiqueViti = false,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "TypeCapsuleMvt",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CouleurCapsuleMvt",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "CentilisationCapsuleMvt",
                DataType = "A",
                SpecifiqueViti = true,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeVisibilite = TypeColonneEditionAvanceeVisibiliteEnum.VisibleMisEnCache
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "LotDtTirageMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotDtTirage"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotDtTirageTableau"),
                SpecifiqueViti = true,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerVisibiliteNotionsRegistreCave(InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier())
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "LotTypeCommercialisationLibMvt",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotTypeCommercialisationLib"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.LotTypeCommercialisationLibTableau"),
                SpecifiqueViti = true,
                DataType = "A",
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerVisibiliteNotionsRegistreCave(InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier())
            });

            //Nouvelle ligne dans la liste de champ à éditer
            lstChampsAEditer.Add(new ImpressionStockAvanceChampAEditer
            {
                ChampAEditerCode = "LotTypeCommercialisationComptamatADate",
                ChampAEditerLibelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TypeCommercialisationComptaMat"),
                ChampAEditerLibelleTableau = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.TypeCommercialisationComptaMatTableau"),
                DataType = "A",
                SpecifiqueViti = true,
                TypeEditionAvanceeStock = TypeEditionAvanceeStockEnum.AEditerSurLigneUnitaire,
                TypeColonne = TypeColonneEditionAvanceeStockEnum.Info,
                TypeVisibilite = GenerateurImpressionStockAvanceRules.DonnerVisibiliteNotionsRegistreCave(InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier())
            });
            #endregion

            // The caller receives every descriptor, hidden ones included. Entries marked
            // VisibleMisEnCache carry no labels, so any code that displays labels has to allow for
            // null label values on them. Some codes, such as
            // LotTypeCommercialisationComptamatADate, appear in both halves with the same string.
            // For those, only TypeEditionAvanceeStock tells the entries apart.
            return lstChampsAEditer;
        }
    }
}
