// Missing from the first commit, written from its callers (part 014 SaisieEntrepriseFacturanteService, DepotService): the
// id of an invoicing company of the domain by its code (an empty id when none: a depot's code that is no company's), its
// saving (its company in the CFGIP directory and its row in Commun.Societe: Id, Code, the columns the GC's SQL reads) and
// the copy of its head-office address into its bonded warehouses that share it (GCComptaMat.EntrFisc.AdrIdemAdrSocie), as
// SaisieEntrepriseFacturanteService copies it.
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Common.Tiers
{
    public partial class EntrepriseFacturanteService
    {
        /// <summary>The id of the invoicing company of that code (an empty id when none).</summary>
        public BusinessResult<Guid> DonnerIdParEntrepriseFacturanteCode(string code)
        {
            BusinessResult<EntrepriseFacturante> societe = ChargerSociete("Code = @CODE", "@CODE", code);
            var resultat = new BusinessResult<Guid>();
            resultat.Merge(societe);
            if (societe.Value != null)
            {
                resultat.Value = societe.Value.Id;
            }
            return resultat;
        }

        /// <summary>Saves the company of the invoicing company (its id is the company's) and its row, under its dossier code.</summary>
        public static BusinessResult SauverEntrepriseFacturante(EntrepriseFacturante entrepriseFacturante)
        {
            Requires.NotNull(entrepriseFacturante, "entrepriseFacturante");
            var resultat = new BusinessResult();
            if (entrepriseFacturante.Id == Guid.Empty)
            {
                entrepriseFacturante.Id = Guid.NewGuid();
            }
            using (var session = new GCDataAccessSession(resultat, typeof(EntrepriseFacturanteService)))
            {
                Entreprise entreprise = entrepriseFacturante.Dossier == null ? null : entrepriseFacturante.Dossier.Entreprise;
                if (entreprise != null)
                {
                    entreprise.Id = entrepriseFacturante.Id;
                    resultat.Merge(new EntrepriseService().EnregistreEntreprise(entreprise));
                }
                if (resultat.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand("IF EXISTS (SELECT 1 FROM Commun.Societe WHERE DomaineId = @DOMAINEID AND Id = @ID) "
                        + "UPDATE Commun.Societe SET Code = @CODE WHERE DomaineId = @DOMAINEID AND Id = @ID "
                        + "ELSE INSERT INTO Commun.Societe(DomaineId, Id, Code) VALUES (@DOMAINEID, @ID, @CODE)"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam("@ID", entrepriseFacturante.Id);
                        command.SetParam("@CODE", entrepriseFacturante.Dossier == null ? null : entrepriseFacturante.Dossier.Code);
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

        /// <summary>Copies the head-office address and contact numbers into the addresses of the warehouses that share it.</summary>
        public static BusinessResult SynchroniserAdresseEntrepriseEtEntrepotsFiscaux(EntrepriseFacturante entrepriseFacturante)
        {
            Requires.NotNull(entrepriseFacturante, "entrepriseFacturante");
            var resultat = new BusinessResult();
            Entreprise entreprise = entrepriseFacturante.Dossier == null ? null : entrepriseFacturante.Dossier.Entreprise;
            if (entreprise == null || entreprise.Description == null || entreprise.Description.AdresseSiegeSocial == null)
            {
                return resultat;
            }
            using (var session = new GCDataAccessSession(resultat, typeof(EntrepriseFacturanteService)))
            {
                var adressesIds = new List<Guid>();
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT AdressePostaleId FROM GCComptaMat.EntrFisc WHERE DomaineId = @DOMAINEID AND SocieteId = @ID AND AdrIdemAdrSocie = 1"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam("@ID", entrepriseFacturante.Id);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            adressesIds.Add(lecteur.GetGuidValue("AdressePostaleId"));
                        }
                    }
                }
                Adresse siege = entreprise.Description.AdresseSiegeSocial;
                foreach (Guid adresseId in adressesIds)
                {
                    AdressePostale adresse = AdresseDAL.Charger(adresseId, resultat);
                    if (!resultat.IsSuccess)
                    {
                        return resultat;
                    }
                    adresse.Libelle = siege.LibelleAdresse;
                    adresse.CodePostal = siege.CodePostal;
                    adresse.Ville = siege.Commune;
                    adresse.Pays = siege.Pays == null ? null : siege.Pays.ToUpper(CultureInfo.CurrentCulture);
                    if (entreprise.Coordonnees != null)
                    {
                        adresse.Fax1 = entreprise.Coordonnees.TelephoneFax;
                        adresse.EMail = entreprise.Coordonnees.Email;
                        adresse.Telephone1 = entreprise.Coordonnees.TelephoneFixe;
                    }
                    Guid id;
                    AdresseDAL.Sauver(adresse, out id, resultat);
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
