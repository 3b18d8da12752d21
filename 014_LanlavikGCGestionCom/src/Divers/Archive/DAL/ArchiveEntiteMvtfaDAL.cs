using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Dynamic;
using IWsqlclient = System.Data.SqlClient;
using IW = Lanlavik.Fwk.DataAccess.SqlClient;
using DataReaderExtensions = Lanlavik.Data.DataReaderExtensions;
using Lanlavik.Data.SqlClient;
using IwDataAccess = Lanlavik.Fwk.DataAccess;
using LanlavikCommonException = Lanlavik.Fwk;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Divers.Archive.DAL;
using Lanlavik.GC.GestionCom.Divers.Archive;
namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
	/// <summary>
	/// Accès aux données pour l'archivage de la table MVTFA 
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
	internal class ArchiveEntiteMvtfaDAL : ArchiveEntiteDALBase
	{
		#region Méthodes privées
		
		/// <summary>
		/// Alimenter les éléments du tableau qui seront écrit dans une ligne du fichier
		/// </summary>
		/// <param name="dataReader">Dataset d’accès à la base de données</param>
		/// <returns>Le array des éléments de la ligne</returns>
		internal override string[] AlimenterDepuisDataReader(IDataReader dataReader)
		{
			return new string[]
			{
				dataReader.GetNullableInt32StringValue( 0, CultureInfo.InvariantCulture ), // NUMERO
				dataReader.GetNullableDateStringValue( 1, CultureInfo.InvariantCulture ), // DT
				dataReader.GetNullableStringValue( 2 ), // CLIEN
				dataReader.GetNullableStringValue( 3 ), // DOCEN
				dataReader.GetNullableStringValue( 4 ), // TYPDOC
				dataReader.GetNullableStringValue( 5 ), // SOCIE
				dataReader.GetNullableInt32StringValue( 6, CultureInfo.InvariantCulture ), // NRECH
				dataReader.GetNullableDateStringValue( 7, CultureInfo.InvariantCulture ), // DTECH
				dataReader.GetNullableInt32StringValue( 8, CultureInfo.InvariantCulture ), // REGLT
				dataReader.GetNullableInt32StringValue( 9, CultureInfo.InvariantCulture ), // AVANC
				dataReader.GetNullableStringValue( 10 ), // DOCENCONTP
				dataReader.GetNullableStringValue( 11 ), // TYPDOCCONTP
				dataReader.GetNullableInt32StringValue( 12, CultureInfo.InvariantCulture ), // AVANCCONTP
				dataReader.GetNullableStringValue( 13 ), // CPTBQ
				dataReader.GetNullableStringValue( 14 ), // NATMVTFA
				dataReader.GetNullableDecimalStringValue( 15, CultureInfo.InvariantCulture ), // MT
				dataReader.GetNullableStringValue( 16 ), // DEVISE
				dataReader.GetNullableDecimalStringValue( 17, CultureInfo.InvariantCulture ), // MTMN
				dataReader.GetNullableDecimalStringValue( 18, CultureInfo.InvariantCulture ), // MTEU
				dataReader.GetNullableStringValue( 19 ), // SUPPRIME
				dataReader.GetNullableStringValue( 20 ), // CONVERSION
				dataReader.GetNullableDateTimeStringValue( 21, CultureInfo.InvariantCulture ), // DTHEXPORT
				dataReader.GetNullableDateStringValue( 22, CultureInfo.InvariantCulture ), // DATETRAITCPTA
			};
		}
		
		/// <summary>
		/// Alimenter la requette
		/// </summary>
		/// <param name="commande">La commande</param>
		/// <param name="filtre">Le filtre</param>
		internal override void AlimenterRequeteParam(DataAccessCommand commande, ArchiveExerciceListe filtre)
		{
			commande.SetParam("DOMAINEID", GC.Common.GCService.RenvoyerDomaine());
			commande.SetParam("DtMin", filtre.DateIntervaleExercice.StartDate);
			commande.SetParam("DtMax", filtre.DateIntervaleExercice.EndDate);
			commande.SetParam(GC.Common.DAL.SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(TypeDocVente, "@TypeDoc"));
		}
		
		/// <summary>
		/// Renvoyer la requête pour dataAccess
		/// </summary>
		internal override string DonnerRequeteTexte(ArchiveExerciceListe filtre)
		{
			return "SELECT Numero, Dt, Clien, DocEn, TypDoc, Socie, NrEch, DtEch, Reglt, Avanc, DocenContp, TypDocContp, AvancContp, CptBq, NatMvtFa, Mt, Devise, MtMn, MtEu, Supprime, Conversion, DtHExport, DateTraitCpta FROM CFGIP.VueMouvementFacture v JOIN @TypeDoc t ON v.TypDoc = t.Value WHERE v.Dt BETWEEN @DtMin AND @DtMax AND v.Socie = @Socie";
		}
		
		/// <summary>
		/// Formatage des éléments d'une ligne
		/// </summary>
		/// <param name="elements">Le tableau des éléments d'une ligne du fichier à formater pour coller aux 
		/// spécificités du format de fichier du tiers</param>
		internal override void FormaterLigne(string[] elements)
		{
			// NUMERO
			if (elements[0] != null)
			{
				elements[0] = elements[0].PadRight(8);
			}
			
			// DT
			if (elements[1] != null)
			{
				elements[1] = elements[1].PadRight(20);
			}
			
			// CLIEN
			if (elements[2] != null)
			{
				elements[2] = elements[2].PadRight(7);
			}
			
			// DOCEN
			if (elements[3] != null)
			{
				elements[3] = elements[3].PadRight(8);
			}
			
			// TYPDOC
			if (elements[4] != null)
			{
				elements[4] = elements[4].PadRight(2);
			}
			
			// SOCIE
			if (elements[5] != null)
			{
				elements[5] = elements[5].PadRight(7);
			}
			
			// NRECH
			if (elements[6] != null)
			{
				elements[6] = elements[6].PadRight(8);
			}
			
			// DTECH
			if (elements[7] != null)
			{
				elements[7] = elements[7].PadRight(20);
			}
			
			// REGLT
			if (elements[8] != null)
			{
				elements[8] = elements[8].PadRight(8);
			}
			
			// AVANC
			if (elements[9] != null)
			{
				elements[9] = elements[9].PadRight(8);
			}
			
			// DOCENCONTP
			if (elements[10] != null)
			{
				elements[10] = elements[10].PadRight(8);
			}
			
			// TYPDOCCONTP
			if (elements[11] != null)
			{
				elements[11] = elements[11].PadRight(2);
			}
			
			// AVANCCONTP
			if (elements[12] != null)
			{
				elements[12] = elements[12].PadRight(8);
			}
			
			// CPTBQ
			if (elements[13] != null)
			{
				elements[13] = elements[13].PadRight(10);
			}
			
			// NATMVTFA
			if (elements[14] != null)
			{
				elements[14] = elements[14].PadRight(3);
			}
			
			// MT
			if (elements[15] != null)
			{
				elements[15] = elements[15].PadRight(24);
			}
			
			// DEVISE
			if (elements[16] != null)
			{
				elements[16] = elements[16].PadRight(3);
			}
			
			// MTMN
			if (elements[17] != null)
			{
				elements[17] = elements[17].PadRight(24);
			}
			
			// MTEU
			if (elements[18] != null)
			{
				elements[18] = elements[18].PadRight(24);
			}
			
			// SUPPRIME
			if (elements[19] != null)
			{
				elements[19] = elements[19].PadRight(1);
			}
			
			// CONVERSION
			if (elements[20] != null)
			{
				elements[20] = elements[20].PadRight(1);
			}
			
			// DTHEXPORT
			if (elements[21] != null)
			{
				elements[21] = elements[21].PadRight(8);
			}
			
			// DATETRAITCPTA
			if (elements[22] != null)
			{
				elements[22] = elements[22].PadRight(20);
			}
		}
		#endregion
	}
}
