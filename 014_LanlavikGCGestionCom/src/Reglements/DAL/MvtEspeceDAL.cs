using System;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.TPV.DAL;

namespace Lanlavik.GC.GestionCom.Reglements.DAL
{
	/// <summary>
	///  Classe de persistance des objet TPVMvtEspece (Mouvement d'espece).
	/// </summary>
	public static class MvtEspeceDAL
    {
		#region Méthodes Interface

		#region IReglementBaseDAL Members
		/// <summary>
		/// Charges le montant des différents mouvements d'espece par rapport à la société selectionnée. Par rapport à la valeur de estOuverte on calcul le monatnt de différente façon
		/// </summary>
		/// <param name="societeId">Société dont on récupére le montant</param>
		/// <param name="siteId">Site de la caisse</param>
		/// <param name="estOuverte">False on récupère le montant de la derniére caisse cloturée pour la société. True on y ajoute les mouvements d'especes et on en retire les remboursements en espèces des journées ouvertes.</param>
		/// <param name="gestionErreurs">Paramétre d'erreur</param>
		/// <returns></returns>
		public static decimal ChargerMontantSociete(Guid societeId, Guid siteId, bool estOuverte, BusinessResult gestionErreurs)
		{
			// Running cash total: starts at zero, so a company with no closed cash day and no
			// movements yields 0.
			decimal DevisesLibresTotal = 0;

			// Takes the counted closing amount of the most recent closed cash day for this company
			// at this site; TOP 1 with ORDER BY Dt DESC picks the latest one.
			string requeteSql = "SELECT TOP 1 MtClotureConstate FROM GCGestCom.TPVJourneeCaisseSociete jcs " +
								"INNER JOIN GCGestCom.TPVJourneeCaisse jc on jc.DomaineId=jcs.DomaineId and jc.Id = jcs.TPVJourneeCaisseId " +
								"INNER JOIN GCGestCom.TPVCaisse c on c.DomaineId=jc.DomaineId and c.Id=jc.TPVCaisseId " +
								"WHERE jcs.DomaineId = @DOMAINEID " +
								"AND jcs.SocieteId = @SOCIETEID " +
								"AND jc.EstOuverte = 0 " +
								"AND c.SiteId = @SITEID " +
								"ORDER BY jc.Dt DESC";

			// With estOuverte, a second result set is appended to the same batch so both amounts
			// come back through one reader.
			if (estOuverte)
			{
				// Debits count negative and every other direction counts positive, so one SUM
				// gives the net movement. Example: credits 100 and 30 with a debit 20 give 110.
				// SUM returns NULL when no row matches, and the reader then falls back to zero.
				requeteSql += ";SELECT SUM(" +
				"CASE mvt.TPVMvtEspeceSensId " +
				"WHEN 'DEBIT' THEN -mvt.Mt " +
				"ELSE mvt.Mt " +
				"END" +
				") AS Mt " +
				"FROM GCGestCom.TPVMvtEspece mvt " +
				"INNER JOIN GCGestCom.TPVJourneeCaisse jc ON jc.DomaineId=mvt.DomaineId AND jc.Id = mvt.TPVJourneeCaisseId AND jc.TPVCaisseId=mvt.TPVCaisseId " +
				"INNER JOIN GCGestCom.TPVCaisse c ON c.DomaineId=jc.DomaineId AND c.Id = jc.TPVCaisseId " +
				"WHERE mvt.DomaineId=@DOMAINEID AND mvt.SocieteId=@SOCIETEID AND c.SiteId=@SITEID AND jc.EstOuverte = @ESTOUVERTE";
			}

			using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtEspeceDAL)))
			{
				using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql))
				{
					command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, societeId);
					command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
					// @ESTOUVERTE only appears in the appended query. It is bound in every case,
					// so both shapes of the batch use the same parameter set.
					command.SetParam(ParametresSQLTPV.JourneeCaisse.EstOuverte.ParameterName, estOuverte);
					command.SetParam(ParametresSQLTPV.Caisse.SiteId.ParameterName, siteId);

					using (DataAccessReaderResult dr = command.ExecuteReader())
					{
						if (dr.Read())
						{
							// A NULL closing amount reads as zero.
							DevisesLibresTotal = LectureEtConversionDonnees.LitDataReader<decimal>(dr, "MtClotureConstate", decimal.Zero);
						}

						// NextResult is false when estOuverte is false, because the batch then
						// holds a single SELECT. This keeps the movement sum from being added in
						// that case.
						if (dr.NextResult() && dr.Read())
						{
							DevisesLibresTotal += LectureEtConversionDonnees.LitDataReader<decimal>(dr, "Mt", decimal.Zero);
						}
					}

				}

				// Cash refunds are read by a separate command that shares the same session. Only
				// refunds whose payment mode matches the site's configured cash mode are counted,
				// and only for open days.
				if (estOuverte)
				{
					requeteSql = "SELECT SUM(TR.Mt) as Mt " +
								"FROM GCGestCom.TPVRemboursement TR " +
								"INNER JOIN GCGestCom.TPVJourneeCaisse JC ON JC.DomaineId=TR.DomaineId AND JC.Id = TR.TPVJourneeCaisseId AND JC.TPVCaisseId=TR.TPVCaisseId " +
								"INNER JOIN GCGestCom.TPVCaisse C ON C.DomaineId=JC.DomaineId AND C.Id = JC.TPVCaisseId " +
								"INNER JOIN GCGestCom.TPVParamGenCaisse TPGC ON TPGC.DomaineId = TR.DomaineId AND TPGC.SiteId = C.SiteId " +
								"WHERE TR.DomaineId = @DOMAINEID AND TR.ModeReglement = TPGC.ModeReglementEspece AND TR.SocieteId=@SOCIETEID AND C.SiteId=@SITEID AND JC.EstOuverte = @ESTOUVERTE ";

					using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql))
					{
						command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, societeId);
						command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
						command.SetParam(ParametresSQLTPV.JourneeCaisse.EstOuverte.ParameterName, estOuverte);
						command.SetParam(ParametresSQLTPV.Caisse.SiteId.ParameterName, siteId);

						using (DataAccessReaderResult dr = command.ExecuteReader())
						{
							if (dr.Read())
							{
								// Refunds reduce cash on hand. Example: closing 500, net movements
								// 110 and cash refunds 40 give 570.
								DevisesLibresTotal -= LectureEtConversionDonnees.LitDataReader<decimal>(dr, "Mt", decimal.Zero);
							}
						}
					}
				}

				// The session is completed only when no error was recorded. Otherwise the work
				// done inside it is not committed.
				if (gestionErreurs.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}

			return DevisesLibresTotal;
		}

		/// <summary>
		/// Indique si le mouvement d'espece existe en base.
		/// </summary>
		/// <param name="id">Identifiant du mouvement d'espece</param>
		/// <param name="gestionErreurs">Propriété du BusinessResult pour gérer les erreurs</param>
		/// <returns>True si le mouvement existe</returns>
		public static bool Exister(Guid id, BusinessResult gestionErreurs)
		{
			return AdministrationBDD.ExisterElementDansTable<Guid>(id, ParametresSQLReglement.MvtEspece.MvtEspeceId, "SELECT Id FROM GCGestCom.TPVMvtEspece WHERE Id = @MVTESPECEID AND DomaineId = @DOMAINEID", gestionErreurs);
		}

		/// <summary>
		/// Permet de créer un mouvement d'espece.
		/// </summary>
		/// <param name="mvtEspece">Valeur à ajouter en base</param>
		/// <param name="gestionErreurs">Propriété du BusinessResult pour gérer les erreurs</param>
		public static void Ajouter(TPVMvtEspece mvtEspece, BusinessResult gestionErreurs)
		{
			using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtEspeceDAL)))
			{
				using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("INSERT INTO GCGestCom.TPVMvtEspece (Id, TPVCaisseId, TPVJourneeCaisseId, SocieteId, TPVMvtEspeceSensId, DomaineId, Dt, Mt, Libelle, CollaborateurTiersId, TypeMvtEspeceId, DtSysteme, EtatSynchroId,TPVCategorieMvtEspeceId,Quantite,TauxTVA,Commentaire) VALUES (@MVTESPECEID, @CAISSEID, @JOURNEECAISSEID, @SOCIETEID, @MVTESPECESENSID, @DOMAINEID, @DATE, @MT, @LIBELLE, @COLLABORATEURID, @TYPEMVTESPECEID, CURRENT_TIMESTAMP, @ETATSYNCHROID,@CATEGORIEID,@QUANTITE,@TAUXTVA,@COMMENTAIRE)"))
				{
					// An empty Id is replaced before the parameters are filled, so the new Guid is
					// both inserted and left on the caller's object.
					if (mvtEspece.Id.IsNullOrEmpty()) mvtEspece.Id = Guid.NewGuid();
					RemplirParametresSqlMvtEspece(mvtEspece, command);
					command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
					// DtSysteme is set by the database clock (CURRENT_TIMESTAMP), not by the
					// caller.
					command.SetParam(ParametresSQLCommun.EtatSynchro.EtatSynchroId.ParameterName, mvtEspece.EtatSynchroId.GetDataValue());

					command.ExecuteNonQuery();
				}

				if (gestionErreurs.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}
		}

		/// <summary>
		///  Permet de savoir s'il reste des mouvements non comptabilisés
		/// </summary>
		/// <param name="entrepriseFacturanteId">Société pour laquelle on compte les mouvements de caisse non comptabilisés</param>
		/// <returns></returns>		
		public static BusinessResult<bool> ExisteMvtEspeceNonComptabilise(DateTime dtDebut, DateTime dtFin, Guid entrepriseFacturanteId)
		{
			BusinessResult<bool> br = new BusinessResult<bool>();

			// Any single row whose Validation is 0 within the inclusive date range is enough.
			// TOP(1) stops the scan at the first match.
			string requeteSql = "SELECT TOP(1) Id FROM GCGestCom.TPVMvtEspece " +
								" WHERE DomaineId=@DomaineId" +
								" AND Validation = 0" +
								" AND Dt >= @DateDebut AND Dt <= @DateFin " +
								" AND SocieteId = @SocieteId";

			using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(CaisseDAL)))
			{
				using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql))
				{
					command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
					command.SetParam("@DateDebut", dtDebut);
					command.SetParam("@DateFin", dtFin);
					command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, entrepriseFacturanteId);

					using (DataAccessReaderResult dr = command.ExecuteReader())
					{
						// The result is true exactly when at least one row came back.
						br.Value = dr.Read();
					}
				}

				if (br.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}

			return br;
		}

		/// <summary>
		///  Permet de savoir s'il reste des mouvements non comptabilisés sur les remboursements
		/// </summary>
		/// <param name="entrepriseFacturanteId">Société pour laquelle on compte les mouvements de caisse non comptabilisés</param>
		/// <returns></returns>		
		public static BusinessResult<bool> ExisteMvtRemboursementNonComptabilise(DateTime dtDebut, DateTime dtFin, Guid entrepriseFacturanteId)
		{
			BusinessResult<bool> br = new BusinessResult<bool>();

			string requeteSql = "SELECT TOP(1) Id FROM GCGestCom.TPVRemboursement " +
								" WHERE DomaineId=@DomaineId" +
								" AND Validation = 0" +
								" AND Dt >= @DateDebut AND Dt <= @DateFin " +
								" AND SocieteId = @SocieteId";

			using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(CaisseDAL)))
			{
				using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql))
				{
					command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
					command.SetParam("@DateDebut", dtDebut);
					command.SetParam("@DateFin", dtFin);
					command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, entrepriseFacturanteId);

					using (DataAccessReaderResult dr = command.ExecuteReader())
					{
						br.Value = dr.Read();
					}
				}

				if (br.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}

			return br;
		}

		/// <summary>
		/// Permet de mettre à jour un mouvement d'espece.
		/// </summary>
		/// <param name="mvtEspece">Valeur à modifier en base</param>
		/// <param name="gestionErreurs">Propriété du BusinessResult pour gérer les erreurs</param>
		public static void Modifier(TPVMvtEspece mvtEspece, BusinessResult gestionErreurs)
		{
			using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtEspeceDAL)))
			{
				// The update leaves EtatSynchroId untouched, unlike the insert, so the existing
				// sync state is kept.
				string requeteSql = "UPDATE GCGestCom.TPVMvtEspece SET TPVMvtEspeceSensId = @MVTESPECESENSID, " +
									"TPVCaisseId = @CAISSEID, " +
									"TPVJourneeCaisseId = @JOURNEECAISSEID, " +
									"SocieteId = @SOCIETEID, " +
									"Dt = @DATE, " +
									"Mt = @MT, " +
									"Libelle = @LIBELLE, " +
									"CollaborateurTiersId = @COLLABORATEURID, " +
									"TypeMvtEspeceId = @TYPEMVTESPECEID, " +
									"DtSysteme= CURRENT_TIMESTAMP, " +
									"Quantite = @QUANTITE, " +
									"TauxTVA = @TAUXTVA, " +
									"TPVCategorieMvtEspeceId = @CATEGORIEID, " +
									"Commentaire = @COMMENTAIRE " +
									"WHERE DomaineId=@DOMAINEID AND Id = @MVTESPECEID ";

				using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql))
				{
					command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
					// The Id goes through the shared filler. An empty Id is sent as NULL, so the
					// WHERE clause matches no row.
					RemplirParametresSqlMvtEspece(mvtEspece, command);
					command.ExecuteNonQuery();
				}

				if (gestionErreurs.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}
		}

		/// <summary>
		/// Renvoit un élément de la base à partir d'un DataReader.
		/// </summary>
		/// <param name="dataReader">Le datareader contenant les informations</param>
		/// <returns>L'élément de la bdd</returns>
		public static TPVMvtEspece RenvoyerMvtEspeceAPartirDataReader(IDataRecord dataReader)
		{
			TPVMvtEspece mvtEspece = new TPVMvtEspece();

			// Missing columns fall back to the defaults given here: Dt falls back to the current
			// time, the direction to Sortie and the type to Classique. Quantity, VAT rate,
			// category and comment are not read.
			mvtEspece.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty); 
			mvtEspece.Montant = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "Mt", Decimal.Zero);
			mvtEspece.Dt = LectureEtConversionDonnees.LitDataReader<DateTime>(dataReader, "Dt", DateTime.Now);
			mvtEspece.CaisseId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "TPVCaisseId", Guid.Empty); 
			mvtEspece.JourneeCaisseId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "TPVJourneeCaisseId", Guid.Empty); 
			mvtEspece.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "SocieteId", Guid.Empty); 
			mvtEspece.SensId = LectureEtConversionDonnees.LitDataReaderEnum<ReglementCst.SensMvtEspece>(dataReader, "TPVMvtEspeceSensId", ReglementCst.SensMvtEspece.Sortie); 
			mvtEspece.Libelle = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Libelle", null);
			mvtEspece.CollaborateurId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "CollaborateurTiersId", Guid.Empty); 
			mvtEspece.TypeMvtEspeceId = LectureEtConversionDonnees.LitDataReaderEnum<ReglementCst.TypeMvtEspece>(dataReader, "TypeMvtEspeceId", ReglementCst.TypeMvtEspece.Classique); 

			return mvtEspece;
		}

		/// <summary>
		/// Test si la categorie mouvement espece TPV est utilisée
		/// </summary>
		/// <param name="tpvCategorieMvtEspeceId"></param>
		/// <returns></returns>
		public static BusinessResult<bool> EstCategorieTPVMouvementEspeceUtilisee(Guid tpvCategorieMvtEspeceId)
		{
			BusinessResult<bool> br = new BusinessResult<bool>();

			string requeteSql = " SELECT TOP 1 TPVCategorieMvtEspeceId " +
								" FROM GCGestCom.TPVMvtEspece " +
								" WHERE DomaineId = @DOMAINEID" +
								" AND TPVCategorieMvtEspeceId = @CATEGORIEID";

			using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(MvtEspeceDAL)))
			{
				using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql))
				{
					command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
					command.SetParam("@CATEGORIEID", tpvCategorieMvtEspeceId);

					using (DataAccessReaderResult dr = command.ExecuteReader())
					{
						br.Value = dr.Read();
					}
				}

				if (br.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}
			return br;
		}

		#endregion

		#endregion

		#region Méthodes utilitaires

		#region Méthodes privées

		/// <summary>
		/// Remplit les paramètres SQL pour un mouvement d'espece.
		/// </summary>
		/// <param name="mvtEspece">Mouvement dont les valeurs serviront à remplir la requête</param>
		/// <param name="command">La requête à compléter</param>
		private static void RemplirParametresSqlMvtEspece(TPVMvtEspece mvtEspece, DataAccessCommand command)
		{			
			// Empty Guids for Id, cash register and category are sent as NULL. The day, company
			// and collaborator Ids are sent as they are.
			command.SetParam(ParametresSQLReglement.MvtEspece.MvtEspeceId.ParameterName, mvtEspece.Id.IsNullOrEmpty() ? null : (Guid?)mvtEspece.Id);
			command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, mvtEspece.Dt);
			command.SetParam(ParametresSQLReglement.MvtEspece.Mt.ParameterName, mvtEspece.Montant);
			command.SetParam(ParametresSQLReglement.MvtEspeceSens.MvtEspeceSensId.ParameterName, mvtEspece.SensId.GetDataValue());
			command.SetParam(ParametresSQLTPV.Caisse.CaisseId.ParameterName, mvtEspece.CaisseId.IsNullOrEmpty() ? null : (Guid?)mvtEspece.CaisseId);
			command.SetParam(ParametresSQLTPV.JourneeCaisse.JourneeCaisseId.ParameterName, mvtEspece.JourneeCaisseId);
			command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, mvtEspece.SocieteId);
			command.SetParam(ParametresSQLReglement.MvtEspece.Libelle.ParameterName, mvtEspece.Libelle);
			command.SetParam(ParametresSQLTPV.JourneeCaisse.CollaborateurId.ParameterName, mvtEspece.CollaborateurId);
			command.SetParam(ParametresSQLReglement.TypeMvtEspece.TypeMvtEspeceId.ParameterName, mvtEspece.TypeMvtEspeceId.GetDataValue());
			command.SetParam(ParametresSQLReglement.MvtEspece.TauxTVA.ParameterName, mvtEspece.TauxTva);
			command.SetParam(ParametresSQLReglement.MvtEspece.Quantite.ParameterName, mvtEspece.Quantite);
			command.SetParam(ParametresSQLReglement.MvtEspece.CategorieId.ParameterName, mvtEspece.CategorieId.IsNullOrEmpty() ? null : (Guid?)mvtEspece.CategorieId);
			command.SetParam(ParametresSQLReglement.MvtEspece.Commentaire.ParameterName, mvtEspece.Commentaire);
		}

		#endregion

		#endregion
	}
}
