// Missing from the first commit, written from its caller (part 014 SaisieEntrepriseFacturanteService): the production
// municipalities of an invoicing company, read and replaced as a whole. No file shows their table; chosen
// GCComptaMat.CommuneProduction, one column per member of CommuneProduction (Id given by the table). A municipality saved
// without a country takes the country handed in.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class CommuneProductionService
    {
        public BusinessResult<List<CommuneProduction>> ChargerListeCommunesProductionParEntrepriseId(Guid entrepriseFacturanteId)
        {
            var resultat = new BusinessResult<List<CommuneProduction>> { Value = new List<CommuneProduction>() };
            using (var session = new GCDataAccessSession(resultat, typeof(CommuneProductionService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Id, CodeInsee, CodePostal, Departement, Nom, Pays FROM GCComptaMat.CommuneProduction "
                    + "WHERE DomaineId = @DOMAINEID AND EntrepriseFacturanteId = @ID ORDER BY Nom"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", entrepriseFacturanteId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            resultat.Value.Add(new CommuneProduction
                            {
                                Id = lecteur.GetValue<int>("Id"),
                                EntrepriseFacturanteId = entrepriseFacturanteId,
                                CodeInsee = lecteur.GetStringValue("CodeInsee"),
                                CodePostal = lecteur.GetStringValue("CodePostal"),
                                Departement = lecteur.GetStringValue("Departement"),
                                Nom = lecteur.GetStringValue("Nom"),
                                Pays = lecteur.GetStringValue("Pays")
                            });
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        public BusinessResult SauverCommunesProduction(Guid entrepriseFacturanteId, List<CommuneProduction> communesProduction, string codePays)
        {
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(CommuneProductionService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("DELETE FROM GCComptaMat.CommuneProduction WHERE DomaineId = @DOMAINEID AND EntrepriseFacturanteId = @ID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", entrepriseFacturanteId);
                    command.ExecuteNonQuery();
                }
                foreach (CommuneProduction commune in communesProduction ?? new List<CommuneProduction>())
                {
                    commune.EntrepriseFacturanteId = entrepriseFacturanteId;
                    if (string.IsNullOrEmpty(commune.Pays))
                    {
                        commune.Pays = codePays;
                    }
                    using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO GCComptaMat.CommuneProduction (DomaineId, EntrepriseFacturanteId, CodeInsee, CodePostal, Departement, Nom, Pays) "
                        + "VALUES (@DOMAINEID, @ID, @CODEINSEE, @CODEPOSTAL, @DEPARTEMENT, @NOM, @PAYS)"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ID", entrepriseFacturanteId);
                        command.SetParam("CODEINSEE", commune.CodeInsee);
                        command.SetParam("CODEPOSTAL", commune.CodePostal);
                        command.SetParam("DEPARTEMENT", commune.Departement);
                        command.SetParam("NOM", commune.Nom);
                        command.SetParam("PAYS", commune.Pays);
                        command.ExecuteNonQuery();
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }
}
