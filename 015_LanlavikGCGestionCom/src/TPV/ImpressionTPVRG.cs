// Missing from the first commit, written from its caller (ImpressionTPVZCaisseModule): the names of the Z report's fields
// (its print form's fields) that the module maps to data columns. No file shows these names: chosen, the names of the
// columns they are mapped to (ImpressionTPVLibelleColonne).
namespace Lanlavik.GC.GestionCom.TPV
{
	public static class ImpressionTPVRG
	{
		public static class EditionMensuelle
		{
			public const string DateCloture = "DateCloture";
			public const string NomComplet = "NomComplet";
			public const string TotalMensuel = "TotalMensuel";
			public const string TotalPeriodique = "TotalPeriodique";
			public const string TotalPerpetuel = "TotalPerpetuel";
		}

		public static class MvtEspece
		{
			public const string Libelle = "Libelle";
			public const string Montant = "Montant";
			public const string Sens = "Sens";
		}

		public static class ReglementRemboursementRG
		{
			public const string LibelleReglement = "LibelleReglement";
			public const string MontantReglement = "MontantReglement";
		}
	}
}
