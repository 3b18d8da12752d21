/*
 * Gathers plain column names for the data tables behind a Degorgement printout: one main table and
 * five secondary tables whose class names, minus Colonne, match the ImpressionDegorgementLibelleRG
 * iteration types. Each value equals its member name. The same text recurs across classes, such as
 * DepotCode in all six, so a value alone does not tell the tables apart and the class used decides
 * which table is meant.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionDegorgementLibelleColonne
    {	
		/// <summary>
		/// Columns of the main table. Every one except DegorgementId has a DegorgementRG
		/// counterpart built as Degorgement_ plus the same text.
		/// </summary>
		public static class DegorgementColonne
		{
			/// <summary>
			/// Identifier column with no DegorgementRG counterpart.
			/// </summary>
			public static readonly string DegorgementId = "DegorgementId";
			public static readonly string Nom = "Nom";
			public static readonly string Numero = "Numero";
			public static readonly string Dt = "Dt";
			public static readonly string Observations = "Observations";
			public static readonly string ProduitCode = "ProduitCode";
			public static readonly string ProduitLibelle = "ProduitLibelle";
			public static readonly string NbBouteilles = "NbBouteilles";
			public static readonly string ConditionnementCode = "ConditionnementCode";
			public static readonly string ConditionnementLib = "ConditionnementLib";
			public static readonly string Millesime = "Millesime";
			public static readonly string CuveeCode = "CuveeCode";
			public static readonly string CuveeLib = "CuveeLib";
			public static readonly string DepotCode = "DepotCode";
			public static readonly string DepotNom = "DepotNom";
			public static readonly string DetentionDroitId = "DetentionDroitId";
			public static readonly string Dose = "Dose";
			public static readonly string EtatFiscalLogeId = "EtatFiscalLogeId";
			public static readonly string NrLot = "NrLot";
			public static readonly string Unite = "Unite";
			public static readonly string VolumePerte = "VolumePerte";
			public static readonly string FamilleCode = "FamilleCode";
			public static readonly string FamilleLib = "FamilleLib";
			public static readonly string TypePdtAdditionnel = "TypePdtAdditionnel";
			public static readonly string Fourniture = "Fourniture";
			public static readonly string BVD = "BVD";
			/// <summary>
			/// This value is also the text of
			/// ImpressionDegorgementLibelleRG.TypeIteration.RetourDoseuse, so a column name and a
			/// section name can be equal strings.
			/// </summary>
			public static readonly string RetourDoseuse = "RetourDoseuse";
		}

		/// <summary>
		/// Columns of the McrLiqueur table. Its product label is ProduitLib, while the main table
		/// uses ProduitLibelle.
		/// </summary>
		public static class McrLiqueurColonne
        {
			public static readonly string ProduitCode = "ProduitCode";
			public static readonly string ProduitLib = "ProduitLib";
			public static readonly string Volume = "Volume";
			public static readonly string Contenant = "Contenant";
			public static readonly string DepotCode = "DepotCode";
			public static readonly string DepotNom = "DepotNom";
			public static readonly string NrLot = "NrLot";
		}

        /// <summary>
        /// Columns of the PdtObtenu table. All fourteen have a PdtObtenuRG counterpart with the
        /// PdtObtenu_ prefix.
        /// </summary>
        public static class PdtObtenuColonne
        {
			public static readonly string ConditionnementCode = "ConditionnementCode";
			public static readonly string ConditionnementLib = "ConditionnementLib";
			public static readonly string CuveeLib = "CuveeLib";
			public static readonly string CuveeCode = "CuveeCode";
			public static readonly string DepotCode = "DepotCode";
			public static readonly string DepotNom = "DepotNom";
			public static readonly string NrLot = "NrLot";
			public static readonly string DetentionDroitId = "DetentionDroitId";
			public static readonly string EtatFiscalLogeId = "EtatFiscalLogeId";
			public static readonly string NbBouteilles = "NbBouteilles";
			public static readonly string Millesime = "Millesime";
			public static readonly string ProduitCode = "ProduitCode";
			public static readonly string ProduitLib = "ProduitLib";
			public static readonly string Unite = "Unite";
		}

        /// <summary>
        /// Columns of the BvdLies table. RetourDoseuseColonne below holds the same six values in
        /// the same order, so only the class chosen distinguishes them.
        /// </summary>
        public static class BvdLiesColonne
        {
			public static readonly string ContenantCode = "ContenantCode";
			public static readonly string Volume = "Volume";
			public static readonly string ProduitLib = "ProduitLib";
			public static readonly string ProduitCode = "ProduitCode";
			public static readonly string DepotCode = "DepotCode";
			public static readonly string DepotNom = "DepotNom";
		}

		public static class RetourDoseuseColonne
        {
			public static readonly string ContenantCode = "ContenantCode";
			public static readonly string Volume = "Volume";
			public static readonly string ProduitLib = "ProduitLib";
			public static readonly string ProduitCode = "ProduitCode";
			public static readonly string DepotCode = "DepotCode";
			public static readonly string DepotNom = "DepotNom";
		}

		/// <summary>
		/// Columns of the Fournitures table. FournisseurId is the only one without a counterpart in
		/// FourniturestRG.
		/// </summary>
		public static class FournituresColonne
        {
			public static readonly string FournisseurId = "FournisseurId";
			public static readonly string Quantite = "Quantite";
			public static readonly string ProduitLib = "ProduitLib";
			public static readonly string ProduitCode = "ProduitCode";
			public static readonly string DepotCode = "DepotCode";
			public static readonly string DepotNom = "DepotNom";
			public static readonly string FournisseurNom = "FournisseurNom";
			public static readonly string FournisseurPrenom = "FournisseurPrenom";
			public static readonly string QuantiteDispo = "QuantiteDispo";
			public static readonly string NrLot = "NrLot";
		}
    }
}
