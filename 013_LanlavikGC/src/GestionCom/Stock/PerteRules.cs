namespace Lanlavik.GC.GestionCom.Stock
{
	using System;
	using CFGIP.BusinessFramework;
	using Lanlavik.ADL;
	using Lanlavik.ADL.Sql;
	using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom;
	using Lanlavik.GC.GestionCom.Operations;
    using Lanlavik.GC.GestionCom.DAL;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Tiers;
	using Lanlavik.GC.GestionCom.Vinification;
	using Lanlavik.GC.Oracle.ValueTypeParameters;
	using Lanlavik.Java;
	using Lanlavik.Rights;
	using Lanlavik.GC.GestionCom.WBS;

	/// <summary>
	/// Each rule adds violations to the BusinessResult and never stops early, so the caller
	/// receives every error in one pass and decides itself whether saving may go on.
	/// </summary>
	public static class PerteRules
    {
        /// <summary>
        /// Permet de contrôler une perte avant validation
        /// </summary>
        /// <param name="perteAControler">Perte à controler</param>
        /// <param name="gestionErreurs">BusinessResult associé à la perte, permet de renseigner les erreurs en cas d'erreurs</param>
        public static void ControlerPerte(Perte perteAControler, RightType droitObservation, BusinessResult gestionErreurs)
        {
            // Only the loss and the result are checked for null; droitObservation is a value and
            // needs no check.
            Requires.NotNull(perteAControler, "perteAControler");
            Requires.NotNull(gestionErreurs, "gestionErreurs");

            if (perteAControler.DepotId == Guid.Empty)
            {
                gestionErreurs.EntitiesRef[perteAControler].PropertiesRef["DepotId"].Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }

            if (perteAControler.SocieteId == Guid.Empty)
                gestionErreurs.EntitiesRef[perteAControler].PropertiesRef["SocieteId"].Violations.Add(BusinessErrorKindsCommon.Societe.SocieteObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.Societe.SocieteObligatoire);

            // A date equal to 0 is treated as not entered.
            if (perteAControler.Dt.Equals(0))
            {
                gestionErreurs.EntitiesRef[perteAControler].PropertiesRef["Dt"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
            }

            // The report number is required only for losses of type VenteParDistillation; other
            // loss types may leave it empty.
            if (perteAControler.TypePerte == StockCst.TypePerteEnum.VenteParDistillation && string.IsNullOrEmpty(perteAControler.NrProcesVerbal))
                gestionErreurs.EntitiesRef[perteAControler].PropertiesRef["NrProcesVerbal"].Violations.Add(BusinessErrorKindsGestionCom.Perte.NrProcesVerbalObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Perte.NrProcesVerbalObligatoire);

            // This violation is attached to the loss itself, not to one property, because it
            // concerns the whole set of lines.
            if (perteAControler.Details.Count == 0)
            {
                gestionErreurs.EntitiesRef[perteAControler].Violations.Add(BusinessErrorKindsGestionCom.Perte.PerteSansDetail, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Perte.PerteSansDetail);
            }

            // The remark is required only when the observation right is Mandatory; whitespace
            // alone counts as empty.
            if (droitObservation == RightType.Mandatory && string.IsNullOrWhiteSpace(perteAControler.ObservationsDRMDemat))
            {
                gestionErreurs.EntitiesRef[perteAControler].PropertiesRef["ObservationsDRMDemat"].Violations.Add(BusinessErrorKindsGestionCom.Perte.ObservationObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Perte.ObservationObligatoire);
            }
        }

        /// <summary>
        /// Permet de contrôler le détail de la pertepour l'enregistrer dans une perte
        /// </summary>
        /// <param name="perteDetailAControler">Perte détail à controler</param>
        /// <param name="stockProduit">Stock produit associé à la perte détail, permet de vérifier si il y a des informations spécifiques a controler sur le stock</param>
        /// <param name="produitEstAlcoolFort">Le produit associé à la perte est-il un alcool fort ?</param>
        /// <param name="EstProduitLoge">Le produit associé à la perte est-il un produit loge ?</param>
        /// <param name="depotGereEmplacement">Le dépot gere-t-il les emplacments ?</param>
        /// <param name="produitGereEmplacement">Le produit gere-t-il les emplacments ?</param>
        /// <param name="estFamilleTypeBiere">Le produit est-il de type biere ?</param>
        /// <param name="gestionErreurs">BusinessResult associé à la perte detail, permet de renseigner les erreurs en cas d'erreurs</param>
        public static void ControlerPerteDetail(PerteDetail perteDetailAControler, StockProduit stockProduit, bool produitEstAlcoolFort, bool EstProduitLoge, bool depotGereEmplacement, bool produitGereEmplacement, bool estFamilleTypeBiere, BusinessResult gestionErreurs)
        {
            Requires.NotNull(perteDetailAControler, "perteDetailAControler");
            Requires.NotNull(gestionErreurs, "gestionErreurs");

            if (produitEstAlcoolFort)
            {
                // Without a stock product the strength cannot be checked, so a spirit loss with a
                // null stockProduit passes this rule.
                if (stockProduit != null)
                {
                    // A strength that is absent or exactly 0 counts as missing; any non-zero value
                    // passes. The violation is recorded on the loss line even though the strength
                    // is read from the stock product.
                    if (!stockProduit.Degre.HasValue || (stockProduit.Degre.Value == 0))
                        gestionErreurs.EntitiesRef[perteDetailAControler].PropertiesRef["Degre"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.DegreObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.DegreObligatoire);
                }
            }

            if (EstProduitLoge)
            {
                if (perteDetailAControler.NbBouteilles <= 0)
                    gestionErreurs.EntitiesRef[perteDetailAControler].PropertiesRef["NbBouteilles"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.QuantiteObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.QuantiteSupZero);
            }

            // Bottle-tracked products are checked on bottle count only and all other products on
            // volume only, so exactly one of the two quantity rules applies to each line.
            if (!EstProduitLoge && (perteDetailAControler.Volume <= 0))
            {
                gestionErreurs.EntitiesRef[perteDetailAControler].PropertiesRef["Volume"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
            }

            // A location is required only when both the depot and the product manage locations; if
            // either does not, an empty EmpltId is accepted.
            if (depotGereEmplacement && produitGereEmplacement && perteDetailAControler.EmpltId.IsNullOrEmpty())
                gestionErreurs.EntitiesRef[perteDetailAControler].PropertiesRef["EmpltId"].Violations.Add(BusinessErrorKindsGestionCom.Emplacement.EmplacementObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Emplacement.EmplacementObligatoire);

            if (estFamilleTypeBiere)
            {
                if (stockProduit != null)
                {
                    // Beer products are refused outright whenever stockProduit is supplied, and
                    // the violation is attached to stockProduit rather than to the loss line. With
                    // a null stockProduit no beer error is raised at all.
                    gestionErreurs.EntitiesRef[stockProduit].PropertiesRef["ProduitKey"].Violations.Add(BusinessErrorKindsGestionCom.Perte.FamilleBiereNonAutorisee, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Perte.FamilleBiereNonAutorisee);
                }
            }
        }
    }
}
