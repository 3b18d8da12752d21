/*
 * Loads every row of GCGestCom.QteReferentielAlcChaptalisation, with no domain or date filter,
 * into a list of QuantiteReferentielChaptalisation, each holding a colour category, a start date,
 * an optional end date and a quantity.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
	using Lanlavik.Data;
	using Lanlavik.Data.SqlClient;
	using Lanlavik.GC.Common;
	using System.Collections.Generic;

	/// <summary>
	/// Couche d'accès aux données de la QuantiteReferentielChaptalisation
	/// </summary>
	public static class QuantiteReferentielChaptalisationDAL
	{
		/// <summary>
		/// Chargement de la liste des QuantiteReferentielChaptalisation
		/// </summary>
		/// <returns>Le résultat du chargement des QuantiteReferentielChaptalisation</returns>
		public static BusinessResult<List<QuantiteReferentielChaptalisation>> ChargerListeQuantiteReferentielChaptalisation()
		{
			BusinessResult<List<QuantiteReferentielChaptalisation>> result = new BusinessResult<List<QuantiteReferentielChaptalisation>>();
			// Value starts as an empty list, so a table with no rows yields an empty list rather
			// than no list.
			result.Value = new List<QuantiteReferentielChaptalisation>();

			string strSql = @"SELECT  qrac.CouleurQteReferentielAlcChaptalisationId, qrac.DateDebut, qrac.Quantite, qrac.DateFin FROM GCGestCom.QteReferentielAlcChaptalisation qrac";
			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ProduitReferenceChaptalisationDAL)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(strSql))
				{
					var myReader = cmd.ExecuteReader();

					while (myReader.Read())
					{
						// The colour id is read as a string and turned into the enum by
						// EnumHelper.GetValueOfEnum. DateFin is read as nullable, so a row with no
						// end date keeps a null DateFin.
						result.Value.Add(new QuantiteReferentielChaptalisation {
							CouleurQuantiteReferentiel = EnumHelper.GetValueOfEnum<CouleurQuantiteReferentielAlcoolChaptalisationEnum>(myReader.GetStringValue("CouleurQteReferentielAlcChaptalisationId")),
							DateDebut = myReader.GetValue<System.DateTime>("DateDebut"),
							DateFin = myReader.GetNullableValue<System.DateTime>("DateFin"),
							Quantite = myReader.GetValue<decimal>("Quantite")
						});
					}
				}

				// The session is completed only when result still reports success after the read.
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}
	}
}
