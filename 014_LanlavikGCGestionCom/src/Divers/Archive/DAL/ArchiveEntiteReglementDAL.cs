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
	/// Accès aux données pour l'archivage de la table REGLEMENT 
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
	internal class ArchiveEntiteReglementDAL : ArchiveEntiteDALBase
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
				dataReader.GetNullableInt32StringValue( 0, CultureInfo.InvariantCulture ), // NR
				dataReader.GetNullableStringValue( 1 ), // SOCIE
				dataReader.GetNullableStringValue( 2 ), // EMET
				dataReader.GetNullableStringValue( 3 ), // LIB
				dataReader.GetNullableStringValue( 4 ), // REFER
				dataReader.GetNullableDateStringValue( 5, CultureInfo.InvariantCulture ), // DT
				dataReader.GetNullableStringValue( 6 ), // MODRG
				dataReader.GetNullableFloatStringValue( 7, CultureInfo.InvariantCulture ), // MT
				dataReader.GetNullableStringValue( 8 ), // DEVISE
				dataReader.GetNullableInt32StringValue( 9, CultureInfo.InvariantCulture ), // BORDE
				dataReader.GetNullableStringValue( 10 ), // CPTBQ
				dataReader.GetNullableStringValue( 11 ), // VALIDATION
				dataReader.GetNullableDateStringValue( 12, CultureInfo.InvariantCulture ), // DTIMP
				dataReader.GetNullableStringValue( 13 ), // FLPRIMEUR
				dataReader.GetNullableStringValue( 14 ), // ACCEPT
				dataReader.GetNullableStringValue( 15 ), // ACHATVENTE
				dataReader.GetNullableStringValue( 16 ), // ETATSYNC
				dataReader.GetNullableStringValue( 17 ), // SITE
				dataReader.GetNullableStringValue( 18 ), // MODESAISIE
				dataReader.GetNullableDateStringValue( 19, CultureInfo.InvariantCulture ), // DTREGLT
				dataReader.GetNullableStringValue( 20 ), // ETAT
				dataReader.GetNullableStringValue( 21 ), // RUM
			};
		}
		
		/// <summary>
		/// Alimenter la requette
		/// </summary>
		/// <param name="commande">La commande</param>
		/// <param name="filtre">Le filtre</param>
		internal override void AlimenterRequeteParam(DataAccessCommand commande, ArchiveExerciceListe filtre)
		{
			commande.SetParam("DtMin", filtre.DateIntervaleExercice.StartDate);
			commande.SetParam("DtMax", filtre.DateIntervaleExercice.EndDate);
			commande.SetParam("AchatVente", "V");
		}
		
		/// <summary>
		/// Renvoyer la requête pour dataAccess
		/// </summary>
		internal override string DonnerRequeteTexte(ArchiveExerciceListe filtre)
		{
			return "SELECT Nr,Socie,Emet,Lib,Refer,Dt,Modrg,Mt,Devise,Borde,Cptbq,Validation,DtImp, FlPrimeur,Accept,AchatVente,EtatSync,Site,ModeSaisie,DtReglt,Etat,RUM  FROM QUID.reglt v WHERE v.Dt BETWEEN @DtMin AND @DtMax AND AchatVente = @AchatVente AND v.Socie = @Socie";
		}
		
		/// <summary>
		/// Formatage des éléments d'une ligne
		/// </summary>
		/// <param name="elements">Le tableau des éléments d'une ligne du fichier à formater pour coller aux 
		/// spécificités du format de fichier du tiers</param>
		internal override void FormaterLigne(string[] elements)
		{
			// NR
			if (elements[0] != null)
			{
				elements[0] = elements[0].PadRight(4);
			}
			
			// SOCIE
			if (elements[1] != null)
			{
				elements[1] = elements[1].PadRight(7);
			}
			
			// EMET
			if (elements[2] != null)
			{
				elements[2] = elements[2].PadRight(7);
			}
			
			// LIB
			if (elements[3] != null)
			{
				elements[3] = elements[3].PadRight(30);
			}
			
			// REFER
			if (elements[4] != null)
			{
				elements[4] = elements[4].PadRight(30);
			}
			
			// DT
			if (elements[5] != null)
			{
				elements[5] = elements[5].PadRight(20);
			}
			
			// MODRG
			if (elements[6] != null)
			{
				elements[6] = elements[6].PadRight(5);
			}
			
			// MT
			if (elements[7] != null)
			{
				elements[7] = elements[7].PadRight(20);
			}
			
			// DEVISE
			if (elements[8] != null)
			{
				elements[8] = elements[8].PadRight(3);
			}
			
			// BORDE
			if (elements[9] != null)
			{
				elements[9] = elements[9].PadRight(4);
			}
			
			// CPTBQ
			if (elements[10] != null)
			{
				elements[10] = elements[10].PadRight(10);
			}
			
			// VALIDATION
			if (elements[11] != null)
			{
				elements[11] = elements[11].PadRight(1);
			}
			
			// DTIMP
			if (elements[12] != null)
			{
				elements[12] = elements[12].PadRight(20);
			}
			
			// FLPRIMEUR
			if (elements[13] != null)
			{
				elements[13] = elements[13].PadRight(1);
			}
			
			// ACCEPT
			if (elements[14] != null)
			{
				elements[14] = elements[14].PadRight(1);
			}
			
			// ACHATVENTE
			if (elements[15] != null)
			{
				elements[15] = elements[15].PadRight(1);
			}
			
			// ETATSYNC
			if (elements[16] != null)
			{
				elements[16] = elements[16].PadRight(1);
			}
			
			// SITE
			if (elements[17] != null)
			{
				elements[17] = elements[17].PadRight(7);
			}
			
			// MODESAISIE
			if (elements[18] != null)
			{
				elements[18] = elements[18].PadRight(5);
			}
			
			// DTREGLT
			if (elements[19] != null)
			{
				elements[19] = elements[19].PadRight(20);
			}
			
			// ETAT
			if (elements[20] != null)
			{
				elements[20] = elements[20].PadRight(4);
			}
			
			// RUM
			if (elements[21] != null)
			{
				elements[21] = elements[21].PadRight(35);
			}
		}
		#endregion
	}
}
