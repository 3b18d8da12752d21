// Missing from the first commit, written from its caller (part 005's DAI print, which finds the circulation and
// consumption duties of a taxable category and their rates): the customs duties of the domain with their dated rates.
// No file shows the columns of GCComptaMat.DroitTaxeDouane/DroitTaxeDouaneTaux (the decentralised-entry export names the
// tables); chosen: the entities' property names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IDroitsTaxesService
    {
        [OperationContract]
        BusinessResult<List<DroitsTaxesDouane>> ChargerListeDroitsTaxesDouaneAvecTaxe();

        [OperationContract]
        DroitsTaxesDouane ChargerParId(Guid id, ref BusinessResult businessResult);

        [OperationContract]
        void Ajouter(DroitsTaxesDouane droitsTaxesDouane, ref BusinessResult businessResult);

        [OperationContract]
        void Modifier(DroitsTaxesDouane droitsTaxesDouane, ref BusinessResult businessResult);

        [OperationContract]
        void SupprimerParId(Guid id, ref BusinessResult businessResult);

        [OperationContract]
        BusinessResult<List<Guid>> ChargerListeIdTechniqueTriee(OrdreTriDroitTaxe ordre);
    }

    public partial class DroitsTaxesService
    {
        private static readonly string[] ColonnesDroit = { "Id", "CategPdtImposableId", "CodeDouane", "Commentaire", "DroitsTaxesDouaneTypeId", "Dt" };
        private static readonly string[] ColonnesTaux = { "Id", "DroitsTaxesDouaneBaseId", "DroitsTaxesDouaneId", "Dt", "Montant" };

        /// <summary>Les droits et taxes de douane du domaine, chacun avec ses taux (par date).</summary>
        public BusinessResult<List<DroitsTaxesDouane>> ChargerListeDroitsTaxesDouaneAvecTaxe()
        {
            var resultat = new BusinessResult<List<DroitsTaxesDouane>>();
            List<DroitsTaxesDouane> droits = Lire<DroitsTaxesDouane>(resultat, "SELECT " + string.Join(", ", ColonnesDroit)
                + " FROM GCComptaMat.DroitTaxeDouane WHERE DomaineId = @DOMAINEID", ColonnesDroit);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            List<DroitsTaxesDouaneTaux> taux = Lire<DroitsTaxesDouaneTaux>(resultat, "SELECT " + string.Join(", ", ColonnesTaux.Select(c => "T." + c))
                + " FROM GCComptaMat.DroitTaxeDouaneTaux T INNER JOIN GCComptaMat.DroitTaxeDouane D ON D.Id = T.DroitsTaxesDouaneId"
                + " WHERE D.DomaineId = @DOMAINEID ORDER BY T.Dt", ColonnesTaux);
            foreach (DroitsTaxesDouane droit in droits)
            {
                droit.Taux.AddRange(taux.Where(t => t.DroitsTaxesDouaneId == droit.Id));
            }
            resultat.Value = droits;
            return resultat;
        }

        /// <summary>Le droit et taxe du domaine et ses taux (null s'il n'existe pas).</summary>
        public DroitsTaxesDouane ChargerParId(Guid id, ref BusinessResult businessResult)
        {
            businessResult = businessResult ?? new BusinessResult();
            var resultat = new BusinessResult<List<DroitsTaxesDouane>>();
            List<DroitsTaxesDouane> droits = LireParId<DroitsTaxesDouane>(resultat, "SELECT " + string.Join(", ", ColonnesDroit)
                + " FROM GCComptaMat.DroitTaxeDouane WHERE DomaineId = @DOMAINEID AND Id = @ID", ColonnesDroit, id);
            DroitsTaxesDouane droit = droits.FirstOrDefault();
            if (resultat.IsSuccess && droit != null)
            {
                droit.Taux.AddRange(LireParId<DroitsTaxesDouaneTaux>(resultat, "SELECT " + string.Join(", ", ColonnesTaux)
                    + " FROM GCComptaMat.DroitTaxeDouaneTaux WHERE DroitsTaxesDouaneId = @ID ORDER BY Dt", ColonnesTaux, id));
            }
            businessResult.Merge(resultat);
            return droit;
        }

        /// <summary>Enregistre un nouveau droit et taxe (un id lui est donné s'il n'en a pas) et ses taux.</summary>
        public void Ajouter(DroitsTaxesDouane droitsTaxesDouane, ref BusinessResult businessResult)
        {
            if (droitsTaxesDouane.Id == Guid.Empty)
            {
                droitsTaxesDouane.Id = Guid.NewGuid();
            }
            Ecrire(droitsTaxesDouane, false, ref businessResult);
        }

        /// <summary>Remplace le droit et taxe et ses taux par ceux donnés.</summary>
        public void Modifier(DroitsTaxesDouane droitsTaxesDouane, ref BusinessResult businessResult)
        {
            Ecrire(droitsTaxesDouane, true, ref businessResult);
        }

        public void SupprimerParId(Guid id, ref BusinessResult businessResult)
        {
            businessResult = businessResult ?? new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(DroitsTaxesService)))
            {
                Executer(session, "DELETE FROM GCComptaMat.DroitTaxeDouaneTaux WHERE DroitsTaxesDouaneId = @ID", id);
                Executer(session, "DELETE FROM GCComptaMat.DroitTaxeDouane WHERE DomaineId = @DOMAINEID AND Id = @ID", id);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>Les ids des droits et taxes du domaine dans l'ordre demandé.</summary>
        public BusinessResult<List<Guid>> ChargerListeIdTechniqueTriee(OrdreTriDroitTaxe ordre)
        {
            var resultat = new BusinessResult<List<Guid>>();
            List<DroitsTaxesDouaneListe> liste = ChargerListeDroitsTaxesDouaneListe(out BusinessResult lecture);
            resultat.Merge(lecture);
            if (resultat.IsSuccess)
            {
                resultat.Value = liste.OrderBy(d => d.CategorieLibelle, StringComparer.CurrentCultureIgnoreCase)
                    .ThenBy(d => d.TypeDroitLibelle, StringComparer.CurrentCultureIgnoreCase).Select(d => d.Id).ToList();
            }
            return resultat;
        }

        private static void Ecrire(DroitsTaxesDouane droit, bool existe, ref BusinessResult businessResult)
        {
            businessResult = businessResult ?? new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(DroitsTaxesService)))
            {
                if (existe)
                {
                    Executer(session, "DELETE FROM GCComptaMat.DroitTaxeDouaneTaux WHERE DroitsTaxesDouaneId = @ID", droit.Id);
                    Executer(session, "DELETE FROM GCComptaMat.DroitTaxeDouane WHERE DomaineId = @DOMAINEID AND Id = @ID", droit.Id);
                }
                ComptaMatLectureEcriture.Inserer(session, "GCComptaMat.DroitTaxeDouane", droit, ColonnesDroit);
                foreach (DroitsTaxesDouaneTaux taux in droit.Taux)
                {
                    if (taux.Id == Guid.Empty)
                    {
                        taux.Id = Guid.NewGuid();
                    }
                    taux.DroitsTaxesDouaneId = droit.Id;
                    InsererTaux(session, taux);
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        private static void InsererTaux(DataAccessSession session, DroitsTaxesDouaneTaux taux)
        {
            using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO GCComptaMat.DroitTaxeDouaneTaux (" + string.Join(", ", ColonnesTaux)
                + ") VALUES (" + string.Join(", ", ColonnesTaux.Select(c => "@" + c.ToUpperInvariant())) + ")"))
            {
                foreach (string colonne in ColonnesTaux)
                {
                    command.SetParam(colonne.ToUpperInvariant(), typeof(DroitsTaxesDouaneTaux).GetProperty(colonne).GetValue(taux));
                }
                command.ExecuteNonQuery();
            }
        }

        private static List<T> LireParId<T>(BusinessResult businessResult, string sql, string[] colonnes, Guid id) where T : new()
        {
            var liste = new List<T>();
            using (var session = new GCDataAccessSession(businessResult, typeof(DroitsTaxesService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("ID", id);
                    if (sql.Contains("@DOMAINEID"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    }
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(ComptaMatLectureEcriture.Lire<T>(lecteur, colonnes));
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }

        private static void Executer(DataAccessSession session, string sql, Guid id)
        {
            using (DataAccessCommand command = session.CreateSqlCommand(sql))
            {
                command.SetParam("ID", id);
                if (sql.Contains("@DOMAINEID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                }
                command.ExecuteNonQuery();
            }
        }
    }
}
