/*
 * Supplies ready-typed SqlParameter objects for SQL commands that read or write two kinds of row,
 * a document and its detail lines. Each property builds a new parameter on every read, with a
 * name, SQL type and size or precision but no value, so the caller must set Value before running
 * the command.
 */
namespace Lanlavik.GC.GestionCom.Documents.DAL
{
	using System;
	using System.Data.SqlClient;

	/// <summary>
	/// Groups the parameters for the document row: GUID keys, two short codes, a timestamp, a flag,
	/// a discount percentage and three money amounts.
	/// </summary>
	public static class DocumentAttente
	{
		/// <summary>
		/// A new instance is returned on each get, so one parameter is never shared between
		/// commands. ADO.NET does not let a SqlParameter belong to two parameter collections at
		/// once.
		/// </summary>
		public static SqlParameter Id
		{
			get
			{
				return new SqlParameter(@"@Id", System.Data.SqlDbType.UniqueIdentifier);
			}
		}
		public static SqlParameter TiersId
		{
			get
			{
				return new SqlParameter(@"@TiersId", System.Data.SqlDbType.UniqueIdentifier);
			}
		}
		public static SqlParameter VendeurId
		{
			get
			{
				return new SqlParameter(@"@VendeurId", System.Data.SqlDbType.UniqueIdentifier);
			}
		}
		public static SqlParameter TypeDocument
		{
			get
			{
				// The size is 10 characters, so the value must fit in 10 characters.
				return new SqlParameter(@"@TypeDocument", System.Data.SqlDbType.NVarChar, 10);
			}
		}
		public static SqlParameter SocieteId
		{
			get
			{
				return new SqlParameter(@"@SocieteId", System.Data.SqlDbType.UniqueIdentifier);
			}
		}
		public static SqlParameter DtMiseAttente
		{
			get
			{
				return new SqlParameter(@"@DtMiseAttente", System.Data.SqlDbType.DateTime2, 8);
			}
		}
		public static SqlParameter CategTarifaire
		{
			get
			{
				return new SqlParameter(@"@CategTarifaire", System.Data.SqlDbType.NVarChar, 10);
			}
		}
		public static SqlParameter RemiseQt
		{
			get
			{
				// Bit maps to a .NET bool.
				return new SqlParameter(@"@RemiseQt", System.Data.SqlDbType.Bit);
			}
		}
		public static SqlParameter PourcentageRemise
		{
			get
			{
				// The percentage uses an approximate Float type, unlike the money amounts, which
				// use exact Decimal.
				return new SqlParameter(@"@PourcentageRemise", System.Data.SqlDbType.Float);
			}
		}
		public static SqlParameter MontantRemise
		{
			get
			{
				// Precision 15 with scale 4 leaves 11 digits before the decimal point, so values
				// go up to 99999999999.9999.
				return new SqlParameter(@"@MontantRemise", System.Data.SqlDbType.Decimal) { Precision = 15, Scale = 4 };
			}
		}
		public static SqlParameter MontantHT
		{
			get
			{
				return new SqlParameter(@"@MontantHT", System.Data.SqlDbType.Decimal) { Precision = 15, Scale = 4 };
			}
		}
		public static SqlParameter MontantTTC
		{
			get
			{
				return new SqlParameter(@"@MontantTTC", System.Data.SqlDbType.Decimal) { Precision = 15, Scale = 4 };
			}
		}
	}

	public static class DocumentDetailAttente
	{
		public static SqlParameter Id
		{
			get
			{
				return new SqlParameter(@"@Id", System.Data.SqlDbType.UniqueIdentifier);
			}
		}
		public static SqlParameter DocumentId
		{
			get
			{
				return new SqlParameter(@"@DocumentId", System.Data.SqlDbType.UniqueIdentifier);
			}
		}
		public static SqlParameter DepotId
		{
			get
			{
				return new SqlParameter(@"@DepotId", System.Data.SqlDbType.UniqueIdentifier);
			}
		}
		public static SqlParameter ProduitId
		{
			get
			{
				return new SqlParameter(@"@ProduitId", System.Data.SqlDbType.UniqueIdentifier);
			}
		}
		public static SqlParameter LotId
		{
			get
			{
				return new SqlParameter(@"@LotId", System.Data.SqlDbType.UniqueIdentifier);
			}
		}
		public static SqlParameter EmballageId
		{
			get
			{
				return new SqlParameter(@"@EmballageId", System.Data.SqlDbType.UniqueIdentifier);
			}
		}
		public static SqlParameter GratuiteId
		{
			get
			{
				return new SqlParameter(@"@GratuiteId", System.Data.SqlDbType.UniqueIdentifier);
			}
		}
		public static SqlParameter QuantiteUnitaire
		{
			get
			{
				// Real is single precision, so a quantity such as 0.1 is stored only
				// approximately.
				return new SqlParameter(@"@QuantiteUnitaire", System.Data.SqlDbType.Real);
			}
		}
		public static SqlParameter PrixUnitaireTTC
		{
			get
			{
				// The unit price uses the same Decimal(15,4) shape as the line totals.
				return new SqlParameter(@"@PrixUnitaireTTC", System.Data.SqlDbType.Decimal) { Precision = 15, Scale = 4 };
			}
		}
		public static SqlParameter PourcentageRemise
		{
			get
			{
				return new SqlParameter(@"@PourcentageRemise", System.Data.SqlDbType.Float);
			}
		}
		public static SqlParameter MontantHT
		{
			get
			{
				return new SqlParameter(@"@MontantHT", System.Data.SqlDbType.Decimal) { Precision = 15, Scale = 4 };
			}
		}
		public static SqlParameter MontantTTC
		{
			get
			{
				return new SqlParameter(@"@MontantTTC", System.Data.SqlDbType.Decimal) { Precision = 15, Scale = 4 };
			}
		}
	}
}
