/*
 * Supplies typed SQL Server parameter definitions, grouped by table, for the analyses data access
 * code. Each nested static class holds get-only properties. Every read of a property builds a
 * brand-new SqlParameter with a name, a SqlDbType and, for text and date columns, a size, but no
 * value. Callers read the property, assign Value, and add the result to a command's parameter
 * collection. Nothing is cached or shared between calls, so the order of reads does not matter.
 */
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Cuverie.Analyses.DAL
{
	public static class ParametresSQLAnalyses
	{

		#region Tables
		/// <summary>
		/// Classe contenant les paramètres relatifs à la table                     
		/// Analyse                
		/// </summary>
		public static class Analyse
		{
			
				public static SqlParameter Id
				{
                    // A new instance on every read matters because a SqlParameter can belong to
                    // only one parameter collection at a time. Reading Analyse.Id twice for two
                    // commands yields two independent objects instead of one shared object that
                    // the second Add would reject.
                    get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter SocieteId
				{
                    get { return new SqlParameter("@SocieteId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter PrestataireId
				{
                    get { return new SqlParameter("@PrestataireId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter ProfilMesuresId
				{
                    get { return new SqlParameter("@ProfilMesuresId", SqlDbType.UniqueIdentifier); }
				}
			
				/// <summary>
				/// The 500 is the parameter Size, which for NVarChar counts characters, not bytes,
				/// and bounds how much of the string is sent.
				/// </summary>
				public static SqlParameter PieceJointe
				{
                    get { return new SqlParameter("@PieceJointe", SqlDbType.NVarChar, 500); }
				}
			
				/// <summary>
				/// DateTime2 takes a .NET DateTime as Value and accepts the full range from year 1,
				/// unlike the DateTime type used by GroupeMesures.Heure.
				/// </summary>
				public static SqlParameter DtEchantillon
				{
                    get { return new SqlParameter("@DtEchantillon", SqlDbType.DateTime2, 7); }
				}
			
				public static SqlParameter DtHeureSaisie
				{
                    get { return new SqlParameter("@DtHeureSaisie", SqlDbType.DateTime2, 7); }
				}
			
				public static SqlParameter DtResultat
				{
                    get { return new SqlParameter("@DtResultat", SqlDbType.DateTime2, 7); }
				}
			
				/// <summary>
				/// Observations shares the 2000-character limit used by Fermentation.Observations,
				/// GroupeMesures.Observations and Mesure.Commentaire.
				/// </summary>
				public static SqlParameter Observations
				{
                    get { return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000); }
				}
			
		}
		
		/// <summary>
		/// Classe contenant les paramètres relatifs à la table                     
		/// Fermentation                
		/// </summary>
		public static class Fermentation
		{
			
				public static SqlParameter Id
				{
                    get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter SocieteId
				{
                    get { return new SqlParameter("@SocieteId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter ProfilMesuresId
				{
                    get { return new SqlParameter("@ProfilMesuresId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter PieceJointe
				{
                    get { return new SqlParameter("@PieceJointe", SqlDbType.NVarChar, 500); }
				}
			
				public static SqlParameter Dt
				{
                    get { return new SqlParameter("@Dt", SqlDbType.DateTime2, 7); }
				}
			
				public static SqlParameter DtHeureSaisie
				{
                    get { return new SqlParameter("@DtHeureSaisie", SqlDbType.DateTime2, 7); }
				}
			
				public static SqlParameter Observations
				{
                    get { return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000); }
				}
			
		}
		
		/// <summary>
		/// Classe contenant les paramètres relatifs à la table                     
		/// Degustation                
		/// </summary>
		public static class Degustation
		{
			
				public static SqlParameter Id
				{
                    get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
				}
			
		}
		
		/// <summary>
		/// Classe contenant les paramètres relatifs à la table                     
		/// GroupeMesures                
		/// </summary>
		public static class GroupeMesures
		{
			
				/// <summary>
				/// To send SQL NULL for one of these identifiers, the caller assigns DBNull.Value;
				/// a parameter whose Value stays null is treated by SqlClient as not supplied.
				/// </summary>
				public static SqlParameter Id
				{
                    get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter LotVendangeId
				{
                    get { return new SqlParameter("@LotVendangeId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter GroupeContenantsId
				{
                    get { return new SqlParameter("@GroupeContenantsId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter DegustationId
				{
                    get { return new SqlParameter("@DegustationId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter AnalyseId
				{
                    get { return new SqlParameter("@AnalyseId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter FermentationId
				{
                    get { return new SqlParameter("@FermentationId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter Dt
				{
                    get { return new SqlParameter("@Dt", SqlDbType.DateTime2, 7); }
				}
			
				public static SqlParameter DtHeureSaisie
				{
                    get { return new SqlParameter("@DtHeureSaisie", SqlDbType.DateTime2, 7); }
				}
			
				/// <summary>
				/// Heure uses SqlDbType.DateTime rather than DateTime2. Its values therefore travel
				/// with the older type's range, starting in 1753, and its rounding of about 3 ms,
				/// unlike the Dt and DtHeureSaisie parameters beside it.
				/// </summary>
				public static SqlParameter Heure
				{
                    get { return new SqlParameter("@Heure", SqlDbType.DateTime); }
				}
			
				public static SqlParameter Observations
				{
                    get { return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000); }
				}
			
				public static SqlParameter CollaborateurId
				{
                    get { return new SqlParameter("@CollaborateurId", SqlDbType.UniqueIdentifier); }
				}
			
		}
		
		/// <summary>
		/// Classe contenant les paramètres relatifs à la table                     
		/// GroupeMesuresContenu                
		/// </summary>
		public static class GroupeMesuresContenu
		{
			
				/// <summary>
				/// GroupeMesuresContenu has no Id parameter. ContenuId and GroupeMesuresId are the
				/// only values it defines.
				/// </summary>
				public static SqlParameter ContenuId
				{
                    get { return new SqlParameter("@ContenuId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter GroupeMesuresId
				{
                    get { return new SqlParameter("@GroupeMesuresId", SqlDbType.UniqueIdentifier); }
				}
			
		}
		
		/// <summary>
		/// Classe contenant les paramètres relatifs à la table                     
		/// Mesure                
		/// </summary>
		public static class Mesure
		{
			
				public static SqlParameter Id
				{
                    get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter CritereMesureId
				{
                    get { return new SqlParameter("@CritereMesureId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter ValeurUniteMesureId
				{
                    get { return new SqlParameter("@ValeurUniteMesureId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter GroupeMesuresId
				{
                    get { return new SqlParameter("@GroupeMesuresId", SqlDbType.UniqueIdentifier); }
				}
			
				/// <summary>
				/// Float maps to the SQL float type, which takes a .NET double as Value, so no
				/// precision or scale is set here.
				/// </summary>
				public static SqlParameter ValeurNumerique
				{
                    get { return new SqlParameter("@ValeurNumerique", SqlDbType.Float); }
				}
			
				/// <summary>
				/// This Size limits text values to 180 characters, much shorter than the 2000
				/// allowed for Commentaire below.
				/// </summary>
				public static SqlParameter ValeurTexte
				{
                    get { return new SqlParameter("@ValeurTexte", SqlDbType.NVarChar, 180); }
				}
			
				public static SqlParameter Commentaire
				{
                    get { return new SqlParameter("@Commentaire", SqlDbType.NVarChar, 2000); }
				}
			
		}
		
		/// <summary>
		/// Classe contenant les paramètres relatifs à la table                     
		/// MvtAnalyse                
		/// </summary>
		public static class MvtAnalyse
		{
			
				/// <summary>
				/// Like GroupeMesuresContenu, MvtAnalyse defines only two identifier parameters,
				/// MvtId and AnalyseId, and no Id of its own.
				/// </summary>
				public static SqlParameter MvtId
				{
                    get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
				}
			
				public static SqlParameter AnalyseId
				{
                    get { return new SqlParameter("@AnalyseId", SqlDbType.UniqueIdentifier); }
				}
			
		}
		#endregion
	}
}
