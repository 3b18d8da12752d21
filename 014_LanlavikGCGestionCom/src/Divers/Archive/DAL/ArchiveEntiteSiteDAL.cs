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
	/// Accès aux données pour l'archivage de la table SITE 
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
	internal class ArchiveEntiteSiteDAL : ArchiveEntiteDALBase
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
				dataReader.GetNullableStringValue( 0 ), // CODE
				dataReader.GetNullableStringValue( 1 ), // NOM
				dataReader.GetNullableBoolStringValue( 2, CultureInfo.InvariantCulture ), // ESTSITECENTRAL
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
		}
		
		/// <summary>
		/// Renvoyer la requête pour dataAccess
		/// </summary>
		internal override string DonnerRequeteTexte(ArchiveExerciceListe filtre)
		{
			return "Select Code, Nom, EstSiteCentral \r\n                    FROM GCGestCom.Site\r\n                    WHERE DomaineId = @DOMAINEID";
		}
		
		/// <summary>
		/// Formatage des éléments d'une ligne
		/// </summary>
		/// <param name="elements">Le tableau des éléments d'une ligne du fichier à formater pour coller aux 
		/// spécificités du format de fichier du tiers</param>
		internal override void FormaterLigne(string[] elements)
		{
			// CODE
			if (elements[0] != null)
			{
				elements[0] = elements[0].PadRight(7);
			}
			
			// NOM
			if (elements[1] != null)
			{
				elements[1] = elements[1].PadRight(90);
			}
			
			// ESTSITECENTRAL
			if (elements[2] != null)
			{
				elements[2] = elements[2].PadRight(8);
			}
		}
		#endregion
	}
}
