/*
 * Holds the names a Degorgement printout fills in: two values common to the whole sheet, and
 * per-row names for the six sections listed in TypeIteration. Most row names are the section's
 * iteration name, an underscore and the column name from ImpressionDegorgementLibelleColonne.
 * McrLiqueurRG uses the McrLiq_ prefix instead. The BvdLies and Fournitures sections are held in
 * classes named BdvLiesRG and FourniturestRG.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionDegorgementLibelleRG
    {
		/// <summary>
		/// Section names. Each matches a class in ImpressionDegorgementLibelleColonne once Colonne
		/// is dropped, e.g. PdtObtenu and PdtObtenuColonne.
		/// </summary>
		public static class TypeIteration
		{
			public static readonly string Degorgement = "Degorgement";
			public static readonly string McrLiqueur = "McrLiqueur";
			public static readonly string PdtObtenu = "PdtObtenu";
			public static readonly string BvdLies = "BvdLies";
			public static readonly string RetourDoseuse = "RetourDoseuse";
			public static readonly string Fournitures = "Fournitures";
		}
        /// <summary>
        /// Sheet-wide values. Unlike the row names, each value equals its member name, ZZ prefix
        /// included.
        /// </summary>
        public static class ChampsUnique//Commun à toute la feuille/ RG
        {
            public static readonly string ZZEntrepriseCode = "ZZEntrepriseCode";
            public static readonly string ZZEntrepriseLibelle = "ZZEntrepriseLibelle";
        }
        /// <summary>
        /// Row names for the main section, each Degorgement_ plus the column text. The column
        /// DegorgementId has no entry here.
        /// </summary>
        public static class DegorgementRG
        {	
			public static readonly string Nom = "Degorgement_Nom";
			public static readonly string Numero = "Degorgement_Numero";
			public static readonly string Dt = "Degorgement_Dt";
			public static readonly string Observations = "Degorgement_Observations";
			public static readonly string ProduitCode = "Degorgement_ProduitCode";
			public static readonly string ProduitLibelle = "Degorgement_ProduitLibelle";
			public static readonly string NbBouteilles = "Degorgement_NbBouteilles";
			public static readonly string ConditionnementCode = "Degorgement_ConditionnementCode";
			public static readonly string ConditionnementLib = "Degorgement_ConditionnementLib";
			public static readonly string Millesime = "Degorgement_Millesime";
			public static readonly string CuveeCode = "Degorgement_CuveeCode";
			public static readonly string CuveeLib = "Degorgement_CuveeLib";
			public static readonly string DepotCode = "Degorgement_DepotCode";
			public static readonly string DepotNom = "Degorgement_DepotNom";
			public static readonly string DetentionDroitId = "Degorgement_DetentionDroitId";
			public static readonly string Dose = "Degorgement_Dose";
			public static readonly string EtatFiscalLogeId = "Degorgement_EtatFiscalLogeId";
			public static readonly string NrLot = "Degorgement_NrLot";
			public static readonly string Unite = "Degorgement_Unite";
			public static readonly string VolumePerte = "Degorgement_VolumePerte";
			public static readonly string FamilleCode = "Degorgement_FamilleCode";
			public static readonly string FamilleLib = "Degorgement_FamilleLib";
			public static readonly string TypePdtAdditionnel = "Degorgement_TypePdtAdditionnel";
			public static readonly string Fourniture = "Degorgement_Fourniture";
			public static readonly string BVD = "Degorgement_BVD";
			public static readonly string RetourDoseuse = "Degorgement_RetourDoseuse";
		}

		/// <summary>
		/// Row names for the McrLiqueur section, built on McrLiq_ and not on the full iteration
		/// name. A name formed as McrLiqueur_ plus a column would therefore match none of them.
		/// </summary>
		public static class McrLiqueurRG
        {
			public static readonly string ProduitCode = "McrLiq_ProduitCode";
			public static readonly string ProduitLib = "McrLiq_ProduitLib";
			public static readonly string Volume = "McrLiq_Volume";
			public static readonly string Contenant = "McrLiq_Contenant";
			public static readonly string DepotCode = "McrLiq_DepotCode";
			public static readonly string DepotNom = "McrLiq_DepotNom";
			public static readonly string NrLot = "McrLiq_NrLot";
		}

        /// <summary>
        /// Row names for the PdtObtenu section, one for each PdtObtenuColonne entry, each formed as
        /// PdtObtenu_ plus that entry's text.
        /// </summary>
        public static class PdtObtenuRG
        {
			public static readonly string ConditionnementCode = "PdtObtenu_ConditionnementCode";
			public static readonly string ConditionnementLib = "PdtObtenu_ConditionnementLib";
			public static readonly string CuveeLib = "PdtObtenu_CuveeLib";
			public static readonly string CuveeCode = "PdtObtenu_CuveeCode";
			public static readonly string DepotCode = "PdtObtenu_DepotCode";
			public static readonly string DepotNom = "PdtObtenu_DepotNom";
			public static readonly string NrLot = "PdtObtenu_NrLot";
			public static readonly string DetentionDroitId = "PdtObtenu_DetentionDroitId";
			public static readonly string EtatFiscalLogeId = "PdtObtenu_EtatFiscalLogeId";
			public static readonly string NbBouteilles = "PdtObtenu_NbBouteilles";
			public static readonly string Millesime = "PdtObtenu_Millesime";
			public static readonly string ProduitCode = "PdtObtenu_ProduitCode";
			public static readonly string ProduitLib = "PdtObtenu_ProduitLib";
			public static readonly string Unite = "PdtObtenu_Unite";
		}

        /// <summary>
        /// Row names for the BvdLies section. Values start with BvdLies_, matching the iteration
        /// name and not the spelling of this class.
        /// </summary>
        public static class BdvLiesRG
        {
			public static readonly string ContenantCode = "BvdLies_ContenantCode";
			public static readonly string Volume = "BvdLies_Volume";
			public static readonly string ProduitLib = "BvdLies_ProduitLib";
			public static readonly string ProduitCode = "BvdLies_ProduitCode";
			public static readonly string DepotCode = "BvdLies_DepotCode";
			public static readonly string DepotNom = "BvdLies_DepotNom";
		}

		/// <summary>
		/// Row names for the RetourDoseuse section. Its suffixes are the same six as the BvdLies
		/// section, so the prefix alone keeps the two sets apart.
		/// </summary>
		public static class RetourDoseuseRG
        {
			public static readonly string ContenantCode = "RetourDoseuse_ContenantCode";
			public static readonly string Volume = "RetourDoseuse_Volume";
			public static readonly string ProduitLib = "RetourDoseuse_ProduitLib";
			public static readonly string ProduitCode = "RetourDoseuse_ProduitCode";
			public static readonly string DepotCode = "RetourDoseuse_DepotCode";
			public static readonly string DepotNom = "RetourDoseuse_DepotNom";
		}

		/// <summary>
		/// Row names for the Fournitures section, one per FournituresColonne entry except
		/// FournisseurId.
		/// </summary>
		public static class FourniturestRG
        {
			public static readonly string Quantite = "Fournitures_Quantite";
			public static readonly string ProduitLib = "Fournitures_ProduitLib";
			public static readonly string ProduitCode = "Fournitures_ProduitCode";
			public static readonly string DepotCode = "Fournitures_DepotCode";
			public static readonly string DepotNom = "Fournitures_DepotNom";
			public static readonly string FournisseurNom = "Fournitures_FournisseurNom";
			public static readonly string FournisseurPrenom = "Fournitures_FournisseurPrenom";
			public static readonly string QuantiteDispo = "Fournitures_QuantiteDispo";
			public static readonly string NrLot = "Fournitures_NrLot";
		}
    }
}
