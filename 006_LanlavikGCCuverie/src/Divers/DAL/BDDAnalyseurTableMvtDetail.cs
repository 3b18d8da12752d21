/*
 * Supplies the column name "Id" to inherited BDDAnalyseurTableMvtDetailAcentre logic via the
 * DonnerIdDetailMouvement override.
 */
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Cuverie.Divers.DAL
{
	public class BDDAnalyseurTableMvtDetail : BDDAnalyseurTableMvtDetailAcentre
	{
		public BDDAnalyseurTableMvtDetail(BDDInfoTable infoTable) : base(infoTable)
		{
		}

		protected override string DonnerIdDetailMouvement()
		{
			return "Id";
		}
	}
}
