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
	/// Accès aux données pour l'archivage de la table SYNTHDOC 
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
	internal class ArchiveEntiteSynthDocDAL : ArchiveEntiteDALBase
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
				dataReader.GetNullableStringValue( 0 ), // NR
				dataReader.GetNullableStringValue( 1 ), // TYPDOC
				dataReader.GetNullableStringValue( 2 ), // SOCIE
				dataReader.GetNullableInt32StringValue( 3, CultureInfo.InvariantCulture ), // EXO
				dataReader.GetNullableStringValue( 4 ), // VALIDATION
				dataReader.GetNullableDateStringValue( 5, CultureInfo.InvariantCulture ), // DT
				dataReader.GetNullableDateStringValue( 6, CultureInfo.InvariantCulture ), // DTLIV
				dataReader.GetNullableStringValue( 7 ), // REF
				dataReader.GetNullableStringValue( 8 ), // CLIEN
				dataReader.GetNullableStringValue( 9 ), // TIERSLIV
				dataReader.GetNullableDateStringValue( 10, CultureInfo.InvariantCulture ), // DTFAC
				dataReader.GetNullableStringValue( 11 ), // HTTTC
				dataReader.GetNullableStringValue( 12 ), // PAYSTX
				dataReader.GetNullableStringValue( 13 ), // LANGU
				dataReader.GetNullableStringValue( 14 ), // DEVISE
				dataReader.GetNullableFloatStringValue( 15, CultureInfo.InvariantCulture ), // TXESC
				dataReader.GetNullableDateStringValue( 16, CultureInfo.InvariantCulture ), // DTESC
				dataReader.GetNullableFloatStringValue( 17, CultureInfo.InvariantCulture ), // MTESCACC
				dataReader.GetNullableFloatStringValue( 18, CultureInfo.InvariantCulture ), // MTTTCESC
				dataReader.GetNullableStringValue( 19 ), // OK
				dataReader.GetNullableFloatStringValue( 20, CultureInfo.InvariantCulture ), // MTHT
				dataReader.GetNullableFloatStringValue( 21, CultureInfo.InvariantCulture ), // MTTTC
				dataReader.GetNullableFloatStringValue( 22, CultureInfo.InvariantCulture ), // MTRDU
				dataReader.GetNullableStringValue( 23 ), // EDITION
				dataReader.GetNullableStringValue( 24 ), // ZLAPLHA
				dataReader.GetNullableStringValue( 25 ), // ZLLISTE
				dataReader.GetNullableInt32StringValue( 26, CultureInfo.InvariantCulture ), // NBCOLIS
				dataReader.GetNullableInt32StringValue( 27, CultureInfo.InvariantCulture ), // NREXP
				dataReader.GetNullableFloatStringValue( 28, CultureInfo.InvariantCulture ), // COMMIVER
				dataReader.GetNullableInt32StringValue( 29, CultureInfo.InvariantCulture ), // NRDEB
				dataReader.GetNullableFloatStringValue( 30, CultureInfo.InvariantCulture ), // COMMIDU
				dataReader.GetNullableFloatStringValue( 31, CultureInfo.InvariantCulture ), // COEFFEU
				dataReader.GetNullableFloatStringValue( 32, CultureInfo.InvariantCulture ), // COEFFMN
				dataReader.GetNullableInt32StringValue( 33, CultureInfo.InvariantCulture ), // ORDRELIV
				dataReader.GetNullableFloatStringValue( 34, CultureInfo.InvariantCulture ), // TXCOMMI
				dataReader.GetNullableStringValue( 35 ), // CONVERSION
				dataReader.GetNullableStringValue( 36 ), // MILLESIME
				dataReader.GetNullableStringValue( 37 ), // GESTSTOCK
				dataReader.GetNullableFloatStringValue( 38, CultureInfo.InvariantCulture ), // MTTTCPORT
				dataReader.GetNullableFloatStringValue( 39, CultureInfo.InvariantCulture ), // TOTALQTUNI
				dataReader.GetNullableFloatStringValue( 40, CultureInfo.InvariantCulture ), // TOTALPDNET
				dataReader.GetNullableFloatStringValue( 41, CultureInfo.InvariantCulture ), // MTHTPORT
				dataReader.GetNullableFloatStringValue( 42, CultureInfo.InvariantCulture ), // MTHTRISTOURNE
				dataReader.GetNullableFloatStringValue( 43, CultureInfo.InvariantCulture ), // MTTTCRISTOURNE
				dataReader.GetNullableStringValue( 44 ), // MODRG
				dataReader.GetNullableStringValue( 45 ), // SITE
				dataReader.GetNullableStringValue( 46 ), // REFCLIEN
				dataReader.GetNullableFloatStringValue( 47, CultureInfo.InvariantCulture ), // MTDROITS
				dataReader.GetNullableFloatStringValue( 48, CultureInfo.InvariantCulture ), // MTCOMMIDROITS
				dataReader.GetNullableFloatStringValue( 49, CultureInfo.InvariantCulture ), // MTCOMMIPORT
				dataReader.GetNullableFloatStringValue( 50, CultureInfo.InvariantCulture ), // MTCOMMIRISTOURNE
				dataReader.GetNullableDateTimeStringValue( 51, CultureInfo.InvariantCulture ), // DTSYSTEMMODIFICATION
				dataReader.GetNullableDateTimeStringValue( 52, CultureInfo.InvariantCulture ), // DTSYSTEMCREATION
				dataReader.GetNullableFloatStringValue( 53, CultureInfo.InvariantCulture ), // BASECOMMI
				dataReader.GetNullableFloatStringValue( 54, CultureInfo.InvariantCulture ), // TOTALPDBRUT
				dataReader.GetNullableDateStringValue( 55, CultureInfo.InvariantCulture ), // DATETRAITCPTA
				dataReader.GetNullableDateStringValue( 56, CultureInfo.InvariantCulture ), // DTCMDCLIENT
				dataReader.GetNullableStringValue( 57 ), // GLNCMDCLIENT
				dataReader.GetNullableDateStringValue( 58, CultureInfo.InvariantCulture ), // DTAVISEXPEDITION
				dataReader.GetNullableDateTimeStringValue( 59, CultureInfo.InvariantCulture ), // DTDEMATERIALISATION
				dataReader.GetNullableStringValue( 60 ), // LIEUTAXATION
				dataReader.GetNullableStringValue( 61 ), // VENTEDIRECTE
				dataReader.GetNullableStringValue( 62 ), // REMISEQT
				dataReader.GetNullableFloatStringValue( 63, CultureInfo.InvariantCulture ), // QTREMISEE
				dataReader.GetNullableStringValue( 64 ), // SOCIEDESTINATION
				dataReader.GetNullableStringValue( 65 ), // VENDEUR
				dataReader.GetNullableStringValue( 66 ), // MODESAISIE
				dataReader.GetNullableDateTimeStringValue( 67, CultureInfo.InvariantCulture ), // DTDEPART
				dataReader.GetNullableDateStringValue( 68, CultureInfo.InvariantCulture ), // DTEXPEDITION
				dataReader.GetNullableStringValue( 69 ), // EDITIONEXPED
				dataReader.GetNullableFloatStringValue( 70, CultureInfo.InvariantCulture ), // TOTALVOLUME
				dataReader.GetNullableFloatStringValue( 71, CultureInfo.InvariantCulture ), // TOTALQT
				dataReader.GetNullableStringValue( 72 ), // MULTIEXPEDITION
				dataReader.GetNullableFloatStringValue( 73, CultureInfo.InvariantCulture ), // TOTALEQ75
				dataReader.GetNullableFloatStringValue( 74, CultureInfo.InvariantCulture ), // TOTALEQ75LOGE
				dataReader.GetNullableStringValue( 75 ), // EDITIONPDFSIGNE
				dataReader.GetNullableStringValue( 76 ), // COMPENSATION
				dataReader.GetNullableDateTimeStringValue( 77, CultureInfo.InvariantCulture ), // DTTAXATIONORIGINE
				dataReader.GetNullableStringValue( 78 ), // OBSREINTEGRATION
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
			commande.SetParam(GC.Common.DAL.SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(TypeDocVente, "@TypeDoc"));
		}
		
		/// <summary>
		/// Renvoyer la requête pour dataAccess
		/// </summary>
		internal override string DonnerRequeteTexte(ArchiveExerciceListe filtre)
		{
			return "SELECT Nr,TypDoc,Socie,Exo,Validation,Dt,DtLiv,Ref,Clien,TiersLiv,DtFac,HtTtc,PaysTx,Langu, Devise,TxEsc,DtEsc,MtEscAcc,MtTtcEsc,Ok,MtHt,MtTtc,MtRDu,Edition,ZlAplha,ZlListe,NbColis,NrExp, CommiVer,NrDeb,CommiDu,CoeffEu,CoeffMn,OrdreLiv,TxCommi,Conversion,Millesime,GestStock,MtTtcPort, TotalQtUni,TotalPdNet,MtHtPort,MtHtRistourne,MtTtcRistourne,ModRg,Site,RefClien,MtDroits,MtCommiDroits, MtCommiPort,MtCommiRistourne,DtSystemModification,DtSystemCreation,BaseCommi,TotalPdBrut,DateTraitCpta, DtCmdClient,GLNCmdClient,DtAvisExpedition,DtDematerialisation,LieuTaxation,VenteDirecte,RemiseQt,QtRemisee, SocieDestination,Vendeur,ModeSaisie,DtDepart,DtExpedition,EditionExped,TotalVolume,TotalQt, MultiExpedition,TotalEq75,TotalEq75Loge,EditionPdfSigne,Compensation,DtTaxationOrigine, ObsReintegration  FROM QUID.docen v JOIN @TypeDoc t ON v.TypDoc = t.Value WHERE v.Dt BETWEEN @DtMin AND @DtMax AND v.Socie = @Socie";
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
				elements[0] = elements[0].PadRight(8);
			}
			
			// TYPDOC
			if (elements[1] != null)
			{
				elements[1] = elements[1].PadRight(2);
			}
			
			// SOCIE
			if (elements[2] != null)
			{
				elements[2] = elements[2].PadRight(7);
			}
			
			// EXO
			if (elements[3] != null)
			{
				elements[3] = elements[3].PadRight(2);
			}
			
			// VALIDATION
			if (elements[4] != null)
			{
				elements[4] = elements[4].PadRight(1);
			}
			
			// DT
			if (elements[5] != null)
			{
				elements[5] = elements[5].PadRight(20);
			}
			
			// DTLIV
			if (elements[6] != null)
			{
				elements[6] = elements[6].PadRight(20);
			}
			
			// REF
			if (elements[7] != null)
			{
				elements[7] = elements[7].PadRight(50);
			}
			
			// CLIEN
			if (elements[8] != null)
			{
				elements[8] = elements[8].PadRight(7);
			}
			
			// TIERSLIV
			if (elements[9] != null)
			{
				elements[9] = elements[9].PadRight(7);
			}
			
			// DTFAC
			if (elements[10] != null)
			{
				elements[10] = elements[10].PadRight(20);
			}
			
			// HTTTC
			if (elements[11] != null)
			{
				elements[11] = elements[11].PadRight(1);
			}
			
			// PAYSTX
			if (elements[12] != null)
			{
				elements[12] = elements[12].PadRight(5);
			}
			
			// LANGU
			if (elements[13] != null)
			{
				elements[13] = elements[13].PadRight(3);
			}
			
			// DEVISE
			if (elements[14] != null)
			{
				elements[14] = elements[14].PadRight(3);
			}
			
			// TXESC
			if (elements[15] != null)
			{
				elements[15] = elements[15].PadRight(20);
			}
			
			// DTESC
			if (elements[16] != null)
			{
				elements[16] = elements[16].PadRight(20);
			}
			
			// MTESCACC
			if (elements[17] != null)
			{
				elements[17] = elements[17].PadRight(20);
			}
			
			// MTTTCESC
			if (elements[18] != null)
			{
				elements[18] = elements[18].PadRight(20);
			}
			
			// OK
			if (elements[19] != null)
			{
				elements[19] = elements[19].PadRight(1);
			}
			
			// MTHT
			if (elements[20] != null)
			{
				elements[20] = elements[20].PadRight(20);
			}
			
			// MTTTC
			if (elements[21] != null)
			{
				elements[21] = elements[21].PadRight(20);
			}
			
			// MTRDU
			if (elements[22] != null)
			{
				elements[22] = elements[22].PadRight(20);
			}
			
			// EDITION
			if (elements[23] != null)
			{
				elements[23] = elements[23].PadRight(1);
			}
			
			// ZLAPLHA
			if (elements[24] != null)
			{
				elements[24] = elements[24].PadRight(30);
			}
			
			// ZLLISTE
			if (elements[25] != null)
			{
				elements[25] = elements[25].PadRight(5);
			}
			
			// NBCOLIS
			if (elements[26] != null)
			{
				elements[26] = elements[26].PadRight(4);
			}
			
			// NREXP
			if (elements[27] != null)
			{
				elements[27] = elements[27].PadRight(4);
			}
			
			// COMMIVER
			if (elements[28] != null)
			{
				elements[28] = elements[28].PadRight(20);
			}
			
			// NRDEB
			if (elements[29] != null)
			{
				elements[29] = elements[29].PadRight(4);
			}
			
			// COMMIDU
			if (elements[30] != null)
			{
				elements[30] = elements[30].PadRight(20);
			}
			
			// COEFFEU
			if (elements[31] != null)
			{
				elements[31] = elements[31].PadRight(20);
			}
			
			// COEFFMN
			if (elements[32] != null)
			{
				elements[32] = elements[32].PadRight(20);
			}
			
			// ORDRELIV
			if (elements[33] != null)
			{
				elements[33] = elements[33].PadRight(4);
			}
			
			// TXCOMMI
			if (elements[34] != null)
			{
				elements[34] = elements[34].PadRight(20);
			}
			
			// CONVERSION
			if (elements[35] != null)
			{
				elements[35] = elements[35].PadRight(1);
			}
			
			// MILLESIME
			if (elements[36] != null)
			{
				elements[36] = elements[36].PadRight(5);
			}
			
			// GESTSTOCK
			if (elements[37] != null)
			{
				elements[37] = elements[37].PadRight(1);
			}
			
			// MTTTCPORT
			if (elements[38] != null)
			{
				elements[38] = elements[38].PadRight(20);
			}
			
			// TOTALQTUNI
			if (elements[39] != null)
			{
				elements[39] = elements[39].PadRight(20);
			}
			
			// TOTALPDNET
			if (elements[40] != null)
			{
				elements[40] = elements[40].PadRight(20);
			}
			
			// MTHTPORT
			if (elements[41] != null)
			{
				elements[41] = elements[41].PadRight(20);
			}
			
			// MTHTRISTOURNE
			if (elements[42] != null)
			{
				elements[42] = elements[42].PadRight(20);
			}
			
			// MTTTCRISTOURNE
			if (elements[43] != null)
			{
				elements[43] = elements[43].PadRight(20);
			}
			
			// MODRG
			if (elements[44] != null)
			{
				elements[44] = elements[44].PadRight(5);
			}
			
			// SITE
			if (elements[45] != null)
			{
				elements[45] = elements[45].PadRight(7);
			}
			
			// REFCLIEN
			if (elements[46] != null)
			{
				elements[46] = elements[46].PadRight(15);
			}
			
			// MTDROITS
			if (elements[47] != null)
			{
				elements[47] = elements[47].PadRight(20);
			}
			
			// MTCOMMIDROITS
			if (elements[48] != null)
			{
				elements[48] = elements[48].PadRight(20);
			}
			
			// MTCOMMIPORT
			if (elements[49] != null)
			{
				elements[49] = elements[49].PadRight(20);
			}
			
			// MTCOMMIRISTOURNE
			if (elements[50] != null)
			{
				elements[50] = elements[50].PadRight(20);
			}
			
			// DTSYSTEMMODIFICATION
			if (elements[51] != null)
			{
				elements[51] = elements[51].PadRight(8);
			}
			
			// DTSYSTEMCREATION
			if (elements[52] != null)
			{
				elements[52] = elements[52].PadRight(8);
			}
			
			// BASECOMMI
			if (elements[53] != null)
			{
				elements[53] = elements[53].PadRight(20);
			}
			
			// TOTALPDBRUT
			if (elements[54] != null)
			{
				elements[54] = elements[54].PadRight(20);
			}
			
			// DATETRAITCPTA
			if (elements[55] != null)
			{
				elements[55] = elements[55].PadRight(20);
			}
			
			// DTCMDCLIENT
			if (elements[56] != null)
			{
				elements[56] = elements[56].PadRight(20);
			}
			
			// GLNCMDCLIENT
			if (elements[57] != null)
			{
				elements[57] = elements[57].PadRight(14);
			}
			
			// DTAVISEXPEDITION
			if (elements[58] != null)
			{
				elements[58] = elements[58].PadRight(20);
			}
			
			// DTDEMATERIALISATION
			if (elements[59] != null)
			{
				elements[59] = elements[59].PadRight(8);
			}
			
			// LIEUTAXATION
			if (elements[60] != null)
			{
				elements[60] = elements[60].PadRight(5);
			}
			
			// VENTEDIRECTE
			if (elements[61] != null)
			{
				elements[61] = elements[61].PadRight(1);
			}
			
			// REMISEQT
			if (elements[62] != null)
			{
				elements[62] = elements[62].PadRight(1);
			}
			
			// QTREMISEE
			if (elements[63] != null)
			{
				elements[63] = elements[63].PadRight(20);
			}
			
			// SOCIEDESTINATION
			if (elements[64] != null)
			{
				elements[64] = elements[64].PadRight(7);
			}
			
			// VENDEUR
			if (elements[65] != null)
			{
				elements[65] = elements[65].PadRight(7);
			}
			
			// MODESAISIE
			if (elements[66] != null)
			{
				elements[66] = elements[66].PadRight(5);
			}
			
			// DTDEPART
			if (elements[67] != null)
			{
				elements[67] = elements[67].PadRight(8);
			}
			
			// DTEXPEDITION
			if (elements[68] != null)
			{
				elements[68] = elements[68].PadRight(20);
			}
			
			// EDITIONEXPED
			if (elements[69] != null)
			{
				elements[69] = elements[69].PadRight(1);
			}
			
			// TOTALVOLUME
			if (elements[70] != null)
			{
				elements[70] = elements[70].PadRight(20);
			}
			
			// TOTALQT
			if (elements[71] != null)
			{
				elements[71] = elements[71].PadRight(20);
			}
			
			// MULTIEXPEDITION
			if (elements[72] != null)
			{
				elements[72] = elements[72].PadRight(1);
			}
			
			// TOTALEQ75
			if (elements[73] != null)
			{
				elements[73] = elements[73].PadRight(20);
			}
			
			// TOTALEQ75LOGE
			if (elements[74] != null)
			{
				elements[74] = elements[74].PadRight(20);
			}
			
			// EDITIONPDFSIGNE
			if (elements[75] != null)
			{
				elements[75] = elements[75].PadRight(1);
			}
			
			// COMPENSATION
			if (elements[76] != null)
			{
				elements[76] = elements[76].PadRight(1);
			}
			
			// DTTAXATIONORIGINE
			if (elements[77] != null)
			{
				elements[77] = elements[77].PadRight(8);
			}
			
			// OBSREINTEGRATION
			if (elements[78] != null)
			{
				elements[78] = elements[78].PadRight(200);
			}
		}
		#endregion
	}
}
