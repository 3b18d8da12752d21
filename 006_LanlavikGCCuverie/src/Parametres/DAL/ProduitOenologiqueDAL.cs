/*
 * Reads and writes oenological products stored in Cuverie.PdtOeno. The product queries join
 * GCGestCom.Produit for the shared product columns and are always limited to the domain returned
 * by CVInfos.RenvoyerDomaineId(). Each public method opens its own GCDataAccessSession tied to a
 * BusinessResult, runs one parameterized command, and calls session.Complete() only if that result
 * is still successful. Both product loaders turn rows into objects through
 * ChargerPdtOenoDepuisDataReader, so their SELECT lists must keep the column names it reads.
 * Loading the full list is the filtered load called with a null filter. A separate loader returns
 * the treatment types, with labels resolved for the client's country and language.
 */
namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.Contracts;
	using System.Diagnostics.Tracing;
	using System.Globalization;
	using Lanlavik.Data;
	using Lanlavik.Data.SqlClient;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.DAL;


	/// <summary>
	/// Classe permettant d'accéder au DAO des classes " ProduitOenologique"
	/// </summary>
	public static class ProduitOenologiqueDAL
	{
		#region METHODES PUBLIQUES STATIQUES
		/// <summary>
		/// Renvoie le produit oenologique dont l'identifiant est passé en paramètre
		/// </summary>
		/// <param name="pdtOenoId">Identifiant du produit oenologique à charger</param>
		/// <param name="br">BusinessResult</param>
		/// <returns>PdtOeno correspondant</returns>
		public static PdtOeno ChargerProduitOenologiqueParId(Guid pdtOenoId, BusinessResult br)
		{
			// Stays null when no row matches the id in the current domain, so callers must handle
			// a null return.
			PdtOeno produitOenologique = null;
			// The session watches br; if br has failed by the end, the session is disposed without
			// Complete being called.
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProduitOenologiqueDAL)))
			{
				// The join matches on both DomaineId and Id, so a PdtOeno row with no Produit row
				// of the same id in the same domain is never returned.
				string requeteSQL = "SELECT pgc.Id, pgc.Code, pgc.LibelleCourt, pgc.UniteStockId, pgc.FamPdtId, pgc.Visibilite, po.TypePdtOenoId, po.GestionStock, po.UniteUtilPdtOenoId, po.DosePreconisee, po.DoseHomologuee, po.CoeffConversion, po.SeuilAlerteStock, po.TypeTraitementPdtOenoId FROM Cuverie.PdtOeno po INNER JOIN GCGestCom.Produit pgc ON (pgc.DomaineId = po.DomaineId) AND (pgc.Id = po.ProduitId) WHERE (po.DomaineId = @DOMAINEID) AND (po.ProduitId = @PRODUITID)";

				using (DataAccessCommand commande = session.CreateSqlCommand(requeteSQL))
				{
					// The domain comes from CVInfos and not from the caller, so a product of
					// another domain cannot be loaded even with its id.
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.ProduitId.ParameterName, pdtOenoId));

					using (DataAccessReaderResult resultat = commande.ExecuteReader())
					{
						// Only the first row is read; if there is none, produitOenologique keeps
						// its null value.
						if (resultat.Read())
						{
							produitOenologique = ProduitOenologiqueDAL.ChargerPdtOenoDepuisDataReader(resultat);
						}
					}
				}

				// br may have been marked as failed by the session while the command ran, so it is
				// checked only after the command is disposed.
				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
			return produitOenologique;
		}

		/// <summary>
		/// Renvoie tous les produits oenologiques
		/// </summary>
		/// <param name="br">BusinessResult</param>
		/// <returns>Liste des produits oenologiques</returns>
		public static List<PdtOeno> ChargerProduitsOenologiques(BusinessResult br)
		{
			// A null filter adds no criteria, so every product of the domain is returned, unusable
			// ones included, in Code order.
			return ChargerProduitsOenologiquesAvecFiltre(null, br);
		}

		/// <summary>
		/// Récupére la liste des produits oenologiques selon le filtre passé en paramètre
		/// </summary>
		/// <param name="filtre">Filtre à appliquer sur la requête</param>
		/// <param name="br">BusinessResult</param>
		/// <returns>Liste des PdtOeno</returns>
		public static List<PdtOeno> ChargerProduitsOenologiquesAvecFiltre(PdtOenoLookupFilter filtre, BusinessResult br)
		{
			List<PdtOeno> listeProduitsOenologiques = new List<PdtOeno>();
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProduitOenologiqueDAL)))
			{
				// The {0} placeholder receives the criteria built below. The @LISTEGUID join is
				// added under the same condition as the table parameter at the end of the
				// parameter block, so the SQL and its parameters stay matched.
				string requeteSQL = "SELECT pgc.Id, pgc.Code, pgc.LibelleCourt, pgc.UniteStockId, pgc.FamPdtId, pgc.Visibilite, po.TypePdtOenoId, po.GestionStock, po.UniteUtilPdtOenoId, po.DosePreconisee, po.DoseHomologuee, po.CoeffConversion, po.SeuilAlerteStock, po.TypeTraitementPdtOenoId FROM Cuverie.PdtOeno po INNER JOIN GCGestCom.Produit pgc ON (pgc.DomaineId = po.DomaineId) AND (pgc.Id = po.ProduitId)" +

				(filtre != null && !filtre.ListePdtOenoId.IsNullOrEmpty() ? " INNER JOIN @LISTEGUID LG ON LG.Id = pgc.Id" : string.Empty) +

				" WHERE (po.DomaineId = @DOMAINEID) {0} ORDER BY pgc.Code";

				// Each criterion is appended as " AND (...)". If it stays empty, the WHERE clause
				// filters on the domain only.
				string criteresFiltre = string.Empty;

				#region Gestion des différents critères de filtrage
				// These tests must match the parameter tests further down one for one: a
				// placeholder with no parameter, or a parameter with no placeholder, would make
				// the command fail.
				if (filtre != null)
				{
					if (!GuidHelper.IsNullOrEmpty(filtre.TypePdtOenoId))
					{
						criteresFiltre += " AND (po.TypePdtOenoId = @TYPEPDTOENOID)";
					}

					// TypeTraitementPdtOenoId is a string code, so it is tested with
					// String.IsNullOrEmpty rather than GuidHelper.
					if (!String.IsNullOrEmpty(filtre.TypeTraitementPdtOenoId))
					{
						criteresFiltre += " AND (po.TypeTraitementPdtOenoId = @TYPETRAITEMENTPDTOENOID)";
					}

					if (!GuidHelper.IsNullOrEmpty(filtre.FamPdtId))
					{
						criteresFiltre += " AND (pgc.FamPdtId = @FAMPDTID)";
					}

					// A false GestionStock adds no criterion. It does not select products without
					// stock management; it leaves them all in.
					if (filtre.GestionStock)
					{
						criteresFiltre += " AND (po.GestionStock = @GESTIONSTOCK)";
					}

					// When unusable products are excluded, rows must match the visibility value
					// sent as @VISIBILITE.
					if (!filtre.InclureInutilisables)
					{
						criteresFiltre += " AND (pgc.Visibilite = @VISIBILITE)";
					}
				}
				#endregion

				// For example, a filter with only TypePdtOenoId set and InclureInutilisables false
				// gives "WHERE (po.DomaineId = @DOMAINEID)  AND (po.TypePdtOenoId =
				// @TYPEPDTOENOID) AND (pgc.Visibilite = @VISIBILITE) ORDER BY pgc.Code". The
				// criteria hold only fixed text; all values travel as parameters.
				requeteSQL = String.Format(CultureInfo.InvariantCulture, requeteSQL, criteresFiltre);

				using (DataAccessCommand commande = session.CreateSqlCommand(requeteSQL))
				{
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

					#region Gestion des différents critères de filtrage
					if (filtre != null)
					{
						if (!GuidHelper.IsNullOrEmpty(filtre.TypePdtOenoId))
						{
							commande.Parameters.Add(SqlParameterHelper.GetParameter("TYPEPDTOENOID", filtre.TypePdtOenoId));
						}

						if (!String.IsNullOrEmpty(filtre.TypeTraitementPdtOenoId))
						{
							commande.Parameters.Add(SqlParameterHelper.GetParameter("TYPETRAITEMENTPDTOENOID", filtre.TypeTraitementPdtOenoId));
						}

						if (!GuidHelper.IsNullOrEmpty(filtre.FamPdtId))
						{
							commande.Parameters.Add(SqlParameterHelper.GetParameter("FAMPDTID", filtre.FamPdtId));
						}

						if (filtre.GestionStock)
						{
							commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.GestionStock.ParameterName, filtre.GestionStock));
						}

						if (!filtre.InclureInutilisables)
						{
							// Inside this branch, !filtre.InclureInutilisables is always true, so
							// the same visibility value is always sent.
							commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Visibilite.ParameterName, LectureEtConversionDonnees.RenvoieParamVisibilite(!filtre.InclureInutilisables)));
						}

						if (!filtre.ListePdtOenoId.IsNullOrEmpty())
						{
							// Fills the table-valued @LISTEGUID with the requested ids. The inner
							// join then keeps only products whose Id is in that list.
							SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ListePdtOenoId, commande, "@LISTEGUID");
						}
					}
					#endregion

					using (DataAccessReaderResult resultat = commande.ExecuteReader())
					{
						while (resultat.Read())
						{
							// Rows arrive sorted by Code, and the list keeps that order.
							listeProduitsOenologiques.Add(ProduitOenologiqueDAL.ChargerPdtOenoDepuisDataReader(resultat));
						}
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return listeProduitsOenologiques;
		}

		/// <summary>
		/// Ajoute un produit oenologique
		/// </summary>
		/// <param name="pdtOeno">Produit oenologique à sauvegarder</param>
		/// <param name="br">BusinessResult</param>
		public static void AjouterProduitOenologique(PdtOeno pdtOeno, BusinessResult br)
		{
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProduitOenologiqueDAL)))
			{
				// ProduitId takes the product's own Id. This insert creates no GCGestCom.Produit
				// row, so the loaders return this product only if a Produit row with that Id
				// already exists in the domain.
				string requeteSQL = "INSERT INTO Cuverie.PdtOeno(ProduitId, DomaineId, TypePdtOenoId, GestionStock, UniteUtilPdtOenoId, DosePreconisee, DoseHomologuee, CoeffConversion, SeuilAlerteStock, TypeTraitementPdtOenoId) VALUES (@PRODUITID, @DOMAINEID, @TYPEPDTOENOID, @GESTIONSTOCK, @UNITEUTILPDTOENOID, @DOSEPRECONISEE, @DOSEHOMOLOGUEE, @COEFFCONVERSION, @SEUILALERTESTOCK, @TYPETRAITEMENTPDTOENOID)";

				using (DataAccessCommand commande = session.CreateSqlCommand(requeteSQL))
				{
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.ProduitId.ParameterName, pdtOeno.Id));
					// The domain is taken from CVInfos, as in every query of this class, so the
					// row is written under the current domain.
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.TypePdtOenoId.ParameterName, pdtOeno.TypePdtOenoId));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.GestionStock.ParameterName, pdtOeno.GestionStock));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.UniteUtilPdtOenoId.ParameterName, pdtOeno.UniteUtilPdtOenoId));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.DosePreconisee.ParameterName, pdtOeno.DosePreconisee));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.DoseHomologuee.ParameterName, pdtOeno.DoseHomologuee));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.CoeffConversion.ParameterName, pdtOeno.CoeffConversion));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.SeuilAlerteStock.ParameterName, pdtOeno.SeuilAlerteStock));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.TypeTraitementPdtOenoId.ParameterName, pdtOeno.TypeTraitementPdtOenoId));

					// The affected row count is not checked here; the caller learns of a failure
					// only through br.
					commande.ExecuteNonQuery();
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}

		/// <summary>
		/// Modifie un produit oenologique
		/// </summary>
		/// <param name="pdtOeno">Produit oenologique à modifier</param>
		/// <param name="br">BusinessResult</param>
		/// <returns>True si l'enregistrement s'est bien passé</returns>
		[SuppressMessage(CommonCst.MicrosoftMaintainability, CommonCst.AvoidExcessiveComplexity, Justification = CommonCst.JustCodeDataAccessMaintainability)]
		public static bool ModifierProduitOenologique(PdtOeno pdtOeno, BusinessResult br)
		{
			// Stays false if the command affects no row, for instance when no PdtOeno row exists
			// for this domain and id.
			bool resultat = false;

			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProduitOenologiqueDAL)))
			{
				// Code, label, family and visibility live in GCGestCom.Produit and are not written
				// by this update.
				string requeteSQL = "UPDATE Cuverie.PdtOeno SET TypePdtOenoId = @TYPEPDTOENOID, GestionStock = @GESTIONSTOCK, UniteUtilPdtOenoId = @UNITEUTILPDTOENOID, DosePreconisee = @DOSEPRECONISEE, DoseHomologuee = @DOSEHOMOLOGUEE, CoeffConversion = @COEFFCONVERSION, SeuilAlerteStock = @SEUILALERTESTOCK, TypeTraitementPdtOenoId = @TYPETRAITEMENTPDTOENOID WHERE (DomaineId = @DOMAINEID) AND (ProduitId = @PRODUITID)";

				using (DataAccessCommand commande = session.CreateSqlCommand(requeteSQL))
				{
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.ProduitId.ParameterName, pdtOeno.Id));

					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.TypePdtOenoId.ParameterName, pdtOeno.TypePdtOenoId));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.GestionStock.ParameterName, pdtOeno.GestionStock));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.UniteUtilPdtOenoId.ParameterName, pdtOeno.UniteUtilPdtOenoId));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.DosePreconisee.ParameterName, pdtOeno.DosePreconisee));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.DoseHomologuee.ParameterName, pdtOeno.DoseHomologuee));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.CoeffConversion.ParameterName, pdtOeno.CoeffConversion));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.SeuilAlerteStock.ParameterName, pdtOeno.SeuilAlerteStock));
					commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.TypeTraitementPdtOenoId.ParameterName, pdtOeno.TypeTraitementPdtOenoId));

					// True as soon as at least one row was updated. A count of 0 means the id is
					// unknown in the current domain.
					resultat = (commande.ExecuteNonQuery().CommandResult > 0);
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			// The flag is returned whatever br holds, so callers should check br as well.
			return resultat;
		}

		/// <summary>
		/// Supprime un produit oenologique
		/// </summary>
		/// <param name="pdtOenoId">Identifiant du produit oenologique à supprimer</param>
		/// <param name="br">BusinessResult</param>
		public static void SupprimerProduitOenologiqueParId(Guid pdtOenoId, BusinessResult br)
		{
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProduitOenologiqueDAL)))
			{
				// Only the PdtOeno row is deleted; the matching GCGestCom.Produit row is left in
				// place.
				string requeteSQL = "DELETE FROM Cuverie.PdtOeno WHERE (DomaineId = @DOMAINEID) AND (ProduitId = @PRODUITID)";

				using (DataAccessCommand commande = session.CreateSqlCommand(requeteSQL))
				{
					// Parameters are added and the command runs inside a GCDataAccessSessionDelete
					// scope, which receives the session, the command, the schema, the table and
					// the id of the deleted row.
					using (new GCDataAccessSessionDelete(session, commande, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.PdtOeno, pdtOenoId))
					{
						commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

						commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PdtOeno.ProduitId.ParameterName, pdtOenoId));

						commande.ExecuteNonQuery();
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}

		#region METHODES PRIVEES STATIQUES

		/// <summary>
		/// Remplit un PdtOeno à partir d'un DataReader
		/// </summary>
		/// <param name="dataReader">DataReader</param>
		/// <returns>PdtOeno rempli</returns>
		internal static PdtOeno ChargerPdtOenoDepuisDataReader(DataAccessReaderResult dataReader)
		{
			// GetNullableValue reads the columns that may be NULL. Id, GestionStock and
			// UniteUtilPdtOenoId are read with GetValue, so their columns must hold a value.
			// Libelle comes from LibelleCourt, and Inutilisable is derived from Visibilite by
			// LitDataReaderInutilisable.
			return new PdtOeno
			{
				Id = dataReader.GetValue<Guid>("Id"),
				Code = dataReader.GetStringValue("Code"),
				CoeffConversion = dataReader.GetNullableValue<double>("CoeffConversion"),
				DoseHomologuee = dataReader.GetNullableValue<double>("DoseHomologuee"),
				DosePreconisee = dataReader.GetNullableValue<double>("DosePreconisee"),
				FamPdtId = dataReader.GetNullableValue<Guid>("FamPdtId"),
				GestionStock = dataReader.GetValue<bool>("GestionStock"),
				Inutilisable = dataReader.LitDataReaderInutilisable("Visibilite"),
				Libelle = dataReader.GetStringValue("LibelleCourt"),
				SeuilAlerteStock = dataReader.GetNullableValue<double>("SeuilAlerteStock"),
				TypePdtOenoId = dataReader.GetNullableValue<Guid>("TypePdtOenoId"),
				UniteStockId = dataReader.GetStringValue("UniteStockId"),
				UniteUtilPdtOenoId = dataReader.GetValue<Guid>("UniteUtilPdtOenoId"),
				TypeTraitementPdtOenoId = dataReader.GetStringValue("TypeTraitementPdtOenoId"),
			};
		}


		/// <summary>
		/// Charge la liste des types de traitement oenologique 
		/// </summary>
		/// <returns>La liste</returns>
		public static BusinessResult<List<TypeTraitementPdtOeno>> ChargerListeTypeTraitementPdtOeno()
		{
			// Value is set to an empty list before the query, so callers get an empty list rather
			// than null when no row is read.
			BusinessResult<List<TypeTraitementPdtOeno>> resultat = new BusinessResult<List<TypeTraitementPdtOeno>>();
			resultat.Value = new List<TypeTraitementPdtOeno>();

			// The returned BusinessResult itself drives the session, so any failure during the
			// query shows in the result.
			using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ProduitOenologiqueDAL)))
			{
				// Commun.RenvoyerLibelle computes the label from ResourceId and the client's
				// country and language, and rows are sorted by that label. The query has no domain
				// filter and no visibility filter.
				string requete = "SELECT Id, EstVisible, MouvementeComptaMat, Commun.RenvoyerLibelle(ResourceId, @PAYSID, @LANGUEID) as Libelle "+
								 "FROM Cuverie.TypeTraitementPdtOeno " +
								"ORDER BY Libelle";
								
				using (DataAccessCommand commandeSql = session.CreateSqlCommand(requete))
				{
					commandeSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Pays.PaysId.ParameterName, GCService.RenvoyerPaysClient()));
					commandeSql.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Langue.LangueId.ParameterName, GCService.RenvoyerLangueClient()));
					
					using (DataAccessReaderResult resultat2 = commandeSql.ExecuteReader())
					{
						while (resultat2.Read())
						{
							TypeTraitementPdtOeno typeTraitementPdtOeno = new TypeTraitementPdtOeno();
							// Id is read as a string, matching the string TypeTraitementPdtOenoId
							// stored on products and used by the list filter.
							typeTraitementPdtOeno.Id = resultat2.GetStringValue("Id");
							typeTraitementPdtOeno.Libelle = resultat2.GetStringValue("Libelle");
							// EstVisible is kept as Visibilite without filtering, so hidden types
							// are part of the list too.
							typeTraitementPdtOeno.Visibilite = resultat2.GetValue<bool>("EstVisible");
							typeTraitementPdtOeno.MouvementeComptaMat = resultat2.GetValue<bool>("MouvementeComptaMat");

							resultat.Value.Add(typeTraitementPdtOeno);
						}
					}
				}
				// The result is returned even if the session was not completed; callers must check
				// IsSuccess before trusting Value.
				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			return resultat;
		}
		#endregion
		#endregion
	}
}
