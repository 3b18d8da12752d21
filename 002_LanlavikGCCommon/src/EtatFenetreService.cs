// Missing from the first commit, written from its callers (part 001 EtatFenetreUIService through IEtatFenetreService, part 014
// MigrationTravauxClientStreamingService): the saved states of the windows (layout and input zones, several per window), in
// Commun.EtatFenetre (DomaineId, Id, Code, as part 014's ConnecteurDAL reads it; the other columns are the entity's
// properties, the window as its data value, the layout and the input zones as DataContract XML: chosen, no file shows them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public partial class EtatFenetreService : ServiceBase, IEtatFenetreService
    {
        private const string _Select = "SELECT Id, FenetreId, SocieteId, Libelle, Code, EstParDefaut, FormatVisuel, ZoneDeSaisie FROM Commun.EtatFenetre WHERE DomaineId = @DOMAINEID";

        public EtatFenetre ChargerEtatFenetreParId(Guid id, out BusinessResult br)
        {
            br = new BusinessResult();
            List<EtatFenetre> etats = Lire(br, " AND Id = @ID", "ID", id);
            return etats.Count == 0 ? null : etats[0];
        }

        /// <summary>The default state of the window (the first one when none is marked default; null when it has none).</summary>
        public EtatFenetre ChargerEtatFenetreParFenetreId(CommonCst.Fenetre fenetre, out BusinessResult br)
        {
            br = new BusinessResult();
            return ParDefaut(Lire(br, " AND FenetreId = @FENETREID", "FENETREID", EnumHelper.GetDataValue(fenetre)));
        }

        public EtatFenetre ChargerEtatFenetreParFenetreIdEtSocieteId(CommonCst.Fenetre fenetre, Guid societeId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ParDefaut(Lire(br, " AND FenetreId = @FENETREID AND SocieteId = @SOCIETEID", "FENETREID", EnumHelper.GetDataValue(fenetre), "SOCIETEID", societeId));
        }

        public List<EtatFenetre> ChargerListeSimpleEtatFenetre(CommonCst.Fenetre fenetre, out BusinessResult br)
        {
            br = new BusinessResult();
            return Lire(br, " AND FenetreId = @FENETREID", "FENETREID", EnumHelper.GetDataValue(fenetre));
        }

        /// <summary>Records the state (added, or replaced when its id is stored) beside the other states of its window;
        /// the errors go to br (made when null).</summary>
        public void SauverEtatFenetreMultiple(EtatFenetre etatFenetre, ref BusinessResult br)
        {
            if (br == null)
            {
                br = new BusinessResult();
            }
            if (etatFenetre == null || etatFenetre.Id == Guid.Empty)
            {
                br.AddError(BusinessErrorKindsCommon.EtatFenetre.EtatFenetreIncorrect, BusinessErrorResCommon.EtatFenetre.EtatFenetreIncorrect);
                return;
            }
            using (var session = new GCDataAccessSession(br, typeof(EtatFenetreService)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand("IF EXISTS (SELECT 1 FROM Commun.EtatFenetre WHERE DomaineId = @DOMAINEID AND Id = @ID) "
                    + "UPDATE Commun.EtatFenetre SET FenetreId = @FENETREID, SocieteId = @SOCIETEID, Libelle = @LIBELLE, Code = @CODE, EstParDefaut = @ESTPARDEFAUT, "
                    + "FormatVisuel = @FORMATVISUEL, ZoneDeSaisie = @ZONEDESAISIE WHERE DomaineId = @DOMAINEID AND Id = @ID "
                    + "ELSE INSERT INTO Commun.EtatFenetre(DomaineId, Id, FenetreId, SocieteId, Libelle, Code, EstParDefaut, FormatVisuel, ZoneDeSaisie) "
                    + "VALUES (@DOMAINEID, @ID, @FENETREID, @SOCIETEID, @LIBELLE, @CODE, @ESTPARDEFAUT, @FORMATVISUEL, @ZONEDESAISIE)"))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", etatFenetre.Id);
                    cmd.SetParam("FENETREID", EnumHelper.GetDataValue(etatFenetre.FenetreId));
                    cmd.SetParam("SOCIETEID", (object)etatFenetre.SocieteId ?? DBNull.Value);
                    cmd.SetParam("LIBELLE", (object)etatFenetre.Libelle ?? DBNull.Value);
                    cmd.SetParam("CODE", (object)etatFenetre.Code ?? DBNull.Value);
                    cmd.SetParam("ESTPARDEFAUT", etatFenetre.EstParDefaut);
                    cmd.SetParam("FORMATVISUEL", (object)Serialiser(etatFenetre.FormatVisuel) ?? DBNull.Value);
                    cmd.SetParam("ZONEDESAISIE", (object)Serialiser(etatFenetre.ZoneDeSaisie) ?? DBNull.Value);
                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>Records the state as the only one of its window: it replaces the window's stored state, whose id it
        /// keeps (idSauve), or is added under its own id when the window has none; the errors go to br (made when null).</summary>
        public void SauverEtatFenetreUnique(EtatFenetre etatFenetre, ref Guid idSauve, ref BusinessResult br)
        {
            if (br == null)
            {
                br = new BusinessResult();
            }
            idSauve = Guid.Empty;
            if (etatFenetre == null || etatFenetre.Id == Guid.Empty)
            {
                br.AddError(BusinessErrorKindsCommon.EtatFenetre.EtatFenetreIncorrect, BusinessErrorResCommon.EtatFenetre.EtatFenetreIncorrect);
                return;
            }
            EtatFenetre existant = ParDefaut(Lire(br, " AND FenetreId = @FENETREID", "FENETREID", EnumHelper.GetDataValue(etatFenetre.FenetreId)));
            if (!br.IsSuccess)
            {
                return;
            }
            Guid idDonne = etatFenetre.Id;
            etatFenetre.Id = existant == null ? idDonne : existant.Id;
            try
            {
                SauverEtatFenetreMultiple(etatFenetre, ref br);
                if (br.IsSuccess)
                {
                    idSauve = etatFenetre.Id;
                }
            }
            finally
            {
                etatFenetre.Id = idDonne;
            }
        }

        private static EtatFenetre ParDefaut(List<EtatFenetre> etats)
        {
            return etats.Find(e => e.EstParDefaut) ?? (etats.Count == 0 ? null : etats[0]);
        }

        private static List<EtatFenetre> Lire(BusinessResult br, string filtre, params object[] nomsValeurs)
        {
            var etats = new List<EtatFenetre>();
            using (var session = new GCDataAccessSession(br, typeof(EtatFenetreService)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(_Select + filtre + " ORDER BY Code"))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    for (int i = 0; i < nomsValeurs.Length; i += 2)
                    {
                        cmd.SetParam((string)nomsValeurs[i], nomsValeurs[i + 1]);
                    }
                    using (DataAccessReaderResult lecteur = cmd.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            CommonCst.Fenetre fenetre;
                            EnumHelper.Parse(lecteur.LitDataReader<string>("FenetreId"), out fenetre);
                            etats.Add(new EtatFenetre
                            {
                                Id = lecteur.LitDataReader<Guid>("Id"),
                                FenetreId = fenetre,
                                SocieteId = lecteur.LitDataReader<Guid?>("SocieteId"),
                                Libelle = lecteur.LitDataReader<string>("Libelle"),
                                Code = lecteur.LitDataReader<string>("Code"),
                                EstParDefaut = lecteur.LitDataReader<bool>("EstParDefaut"),
                                FormatVisuel = Deserialiser<MainFormatState>(lecteur.LitDataReader<string>("FormatVisuel"), br),
                                ZoneDeSaisie = Deserialiser<Dictionary<string, string>>(lecteur.LitDataReader<string>("ZoneDeSaisie"), br),
                            });
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return etats;
        }

        private static string Serialiser<T>(T valeur) where T : class
        {
            if (valeur == null)
            {
                return null;
            }
            using (var flux = new MemoryStream())
            {
                new DataContractSerializer(typeof(T)).WriteObject(flux, valeur);
                return Encoding.UTF8.GetString(flux.ToArray());
            }
        }

        /// <summary>The value stored as XML (null for none); a text that is not its XML is reported in br.</summary>
        private static T Deserialiser<T>(string xml, BusinessResult br) where T : class
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            try
            {
                using (var flux = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                {
                    return (T)new DataContractSerializer(typeof(T)).ReadObject(flux);
                }
            }
            catch (SerializationException)
            {
                br.AddError(BusinessErrorKindsCommon.EtatFenetre.FormatFichierXMLIncorrect, BusinessErrorResCommon.EtatFenetre.FormatFichierXMLIncorrect);
                return null;
            }
        }
    }
}
