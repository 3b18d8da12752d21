// Missing from the first commit: GC's reading and saving of a postal address (AdressePostale), which the movement-title and
// clearance DALs of part 014 call by its id (TitreMvt.DestAdresseId, LieuLivrAdresseId, TranspAdresseId).
// No file shows the address table's SQL: chosen GCComptaMat.AdressePostale, one column per member of AdressePostale.
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static class AdresseDAL
    {
        private const string Colonnes = "Titre, Nom, Prenom, Libelle, CodePostal, Ville, Pays, Telephone1, Telephone2, Telephone3, Fax1, Fax2, EMail, "
            + "TypeUtilisationTelephone1, TypeUtilisationTelephone2, TypeUtilisationTelephone3, TypeUtilisationFax1, TypeUtilisationFax2";

        /// <summary>The address of the given id (an empty address when no row has it); errors go to br.</summary>
        public static AdressePostale Charger(Guid adresseId, BusinessResult br)
        {
            AdressePostale adresse = new AdressePostale();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AdresseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Id, " + Colonnes + " FROM GCComptaMat.AdressePostale WHERE DomaineId = @DOMAINEID AND Id = @ID"))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@ID", adresseId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            adresse.Id = reader.LitDataReader<Guid>("Id");
                            adresse.Titre = reader.LitDataReader<string>("Titre");
                            adresse.Nom = reader.LitDataReader<string>("Nom");
                            adresse.Prenom = reader.LitDataReader<string>("Prenom");
                            adresse.Libelle = reader.LitDataReader<string>("Libelle");
                            adresse.CodePostal = reader.LitDataReader<string>("CodePostal");
                            adresse.Ville = reader.LitDataReader<string>("Ville");
                            adresse.Pays = reader.LitDataReader<string>("Pays");
                            adresse.Telephone1 = reader.LitDataReader<string>("Telephone1");
                            adresse.Telephone2 = reader.LitDataReader<string>("Telephone2");
                            adresse.Telephone3 = reader.LitDataReader<string>("Telephone3");
                            adresse.Fax1 = reader.LitDataReader<string>("Fax1");
                            adresse.Fax2 = reader.LitDataReader<string>("Fax2");
                            adresse.EMail = reader.LitDataReader<string>("EMail");
                            adresse.TypeUtilisationTelephone1 = reader.LitDataReader<CommonCst.TypeUtilisationTelephoneEnum?>("TypeUtilisationTelephone1");
                            adresse.TypeUtilisationTelephone2 = reader.LitDataReader<CommonCst.TypeUtilisationTelephoneEnum?>("TypeUtilisationTelephone2");
                            adresse.TypeUtilisationTelephone3 = reader.LitDataReader<CommonCst.TypeUtilisationTelephoneEnum?>("TypeUtilisationTelephone3");
                            adresse.TypeUtilisationFax1 = reader.LitDataReader<CommonCst.TypeUtilisationTelephoneEnum?>("TypeUtilisationFax1");
                            adresse.TypeUtilisationFax2 = reader.LitDataReader<CommonCst.TypeUtilisationTelephoneEnum?>("TypeUtilisationFax2");
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return adresse;
        }

        /// <summary>Saves the address: a new row under a new id when it has none, else the row of its id; gives the id.</summary>
        public static void Sauver(AdressePostale adresse, out Guid adresseId, BusinessResult br)
        {
            bool nouvelle = adresse.Id == Guid.Empty;
            adresseId = nouvelle ? Guid.NewGuid() : adresse.Id;
            string sql = nouvelle
                ? "INSERT INTO GCComptaMat.AdressePostale (DomaineId, Id, " + Colonnes + ") VALUES (@DOMAINEID, @ID, @TITRE, @NOM, @PRENOM, @LIBELLE, @CODEPOSTAL, @VILLE, @PAYS, "
                  + "@TELEPHONE1, @TELEPHONE2, @TELEPHONE3, @FAX1, @FAX2, @EMAIL, @TYPETEL1, @TYPETEL2, @TYPETEL3, @TYPEFAX1, @TYPEFAX2)"
                : "UPDATE GCComptaMat.AdressePostale SET Titre = @TITRE, Nom = @NOM, Prenom = @PRENOM, Libelle = @LIBELLE, CodePostal = @CODEPOSTAL, Ville = @VILLE, "
                  + "Pays = @PAYS, Telephone1 = @TELEPHONE1, Telephone2 = @TELEPHONE2, Telephone3 = @TELEPHONE3, Fax1 = @FAX1, Fax2 = @FAX2, EMail = @EMAIL, "
                  + "TypeUtilisationTelephone1 = @TYPETEL1, TypeUtilisationTelephone2 = @TYPETEL2, TypeUtilisationTelephone3 = @TYPETEL3, "
                  + "TypeUtilisationFax1 = @TYPEFAX1, TypeUtilisationFax2 = @TYPEFAX2 WHERE DomaineId = @DOMAINEID AND Id = @ID";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(AdresseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@ID", adresseId);
                    command.SetParam("@TITRE", adresse.Titre);
                    command.SetParam("@NOM", adresse.Nom);
                    command.SetParam("@PRENOM", adresse.Prenom);
                    command.SetParam("@LIBELLE", adresse.Libelle);
                    command.SetParam("@CODEPOSTAL", adresse.CodePostal);
                    command.SetParam("@VILLE", adresse.Ville);
                    command.SetParam("@PAYS", adresse.Pays);
                    command.SetParam("@TELEPHONE1", adresse.Telephone1);
                    command.SetParam("@TELEPHONE2", adresse.Telephone2);
                    command.SetParam("@TELEPHONE3", adresse.Telephone3);
                    command.SetParam("@FAX1", adresse.Fax1);
                    command.SetParam("@FAX2", adresse.Fax2);
                    command.SetParam("@EMAIL", adresse.EMail);
                    command.SetParam("@TYPETEL1", adresse.TypeUtilisationTelephone1);
                    command.SetParam("@TYPETEL2", adresse.TypeUtilisationTelephone2);
                    command.SetParam("@TYPETEL3", adresse.TypeUtilisationTelephone3);
                    command.SetParam("@TYPEFAX1", adresse.TypeUtilisationFax1);
                    command.SetParam("@TYPEFAX2", adresse.TypeUtilisationFax2);
                    command.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                    adresse.Id = adresseId;
                }
            }
        }
    }
}
