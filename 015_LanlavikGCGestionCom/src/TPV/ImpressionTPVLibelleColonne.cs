// Missing from the first commit, written from its caller (ImpressionTPVZCaisseModule): the names of the columns of the
// tables that the till's print service gives (part 014's ImpressionTPVDAL: the monthly edition, the cash movements and the
// refunds by payment method, read under the aliases its SQL gives them).
namespace Lanlavik.GC.GestionCom.TPV
{
	public static class ImpressionTPVLibelleColonne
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

		public static class ReglementRemboursement
		{
			public const string LibelleReglement = "LibelleReglement";
			public const string MontantReglement = "MontantReglement";
		}
	}
}
