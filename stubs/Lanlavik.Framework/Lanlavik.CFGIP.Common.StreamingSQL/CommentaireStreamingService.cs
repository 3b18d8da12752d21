// Stand-in for the maker's streamed comment service (Lanlavik.CFGIP.Common.StreamingSQL.CommentaireStreamingService) and
// the names of its comment fields (CommentaireFieldsName). The caller names the table (SchemaBdd.NomTable), the key
// columns with their values (IdentifiantsDescriptions) and, in the streamed comment set, the comment columns; the stand-in
// reads, writes (updates or inserts) and deletes that row of the current domain (DomaineId) with parameters. Storing the
// comment as plain text columns of that row is the stand-in's choice: no file shows how the maker stores comments.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.CFGIP.Common.StreamingSQL
{
    /// <summary>The comment fields a comment set names.</summary>
    public enum CommentaireFieldsName
    {
        Contenu,
    }

    public partial class CommentaireStreamingService : ICommentaireStreamingService
    {
        /// <summary>The named comment columns of the row, streamed back as a comment set (empty when no row is stored).</summary>
        public StreamResponse ChargerCommentaire(CommentaireStreamParameters parameters)
        {
            BusinessResult result = new BusinessResult();
            CommentairesResponse reponse = new CommentairesResponse();
            List<string> champs = LireCommentaires(parameters).ValeursCommentaires.Keys.ToList();
            using (DataAccessSession session = new DataAccessSession(result))
            using (DataAccessCommand commande = Commande(session, "SELECT " + string.Join(", ", champs.Select(Nom)) + " FROM " + Table(parameters) + Where(parameters), parameters))
            using (DataAccessReaderResult lecteur = commande.ExecuteReader())
            {
                if (lecteur.Read())
                {
                    champs.ForEach(champ => reponse.ValeursCommentaires[champ] = lecteur.GetStringValue(champ));
                }
            }
            MemoryStream flux = new MemoryStream();
            new DataContractSerializer(typeof(CommentairesResponse)).WriteObject(flux, reponse);
            flux.Position = 0;
            return new StreamResponse { Br = result, Stream = flux };
        }

        /// <summary>Writes the comment set into the row (updated when stored, inserted otherwise).</summary>
        public ResponseBase EnregistrerCommentaire(CommentaireStreamParameters parameters)
        {
            Dictionary<string, string> valeurs = LireCommentaires(parameters).ValeursCommentaires;
            List<string> cles = parameters.IdentifiantsDescriptions.Keys.ToList();
            string requete = "IF EXISTS (SELECT 1 FROM " + Table(parameters) + Where(parameters) + ") UPDATE " + Table(parameters) + " SET "
                + string.Join(", ", valeurs.Keys.Select((champ, i) => Nom(champ) + " = @V" + i)) + Where(parameters)
                + " ELSE INSERT INTO " + Table(parameters) + "(DomaineId, " + string.Join(", ", cles.Concat(valeurs.Keys).Select(Nom)) + ") VALUES (@DOMAINEID, "
                + string.Join(", ", cles.Select((cle, i) => "@K" + i).Concat(valeurs.Keys.Select((champ, i) => "@V" + i))) + ")";
            return Executer(requete, parameters, valeurs.Values.ToList());
        }

        /// <summary>Removes the row.</summary>
        public ResponseBase SupprimerCommentaire(CommentaireStreamParameters parameters)
        {
            return Executer("DELETE FROM " + Table(parameters) + Where(parameters), parameters, new List<string>());
        }

        private static ResponseBase Executer(string requete, CommentaireStreamParameters parameters, List<string> valeurs)
        {
            BusinessResult result = new BusinessResult();
            using (DataAccessSession session = new DataAccessSession(result))
            {
                using (DataAccessCommand commande = Commande(session, requete, parameters))
                {
                    for (int i = 0; i < valeurs.Count; i++)
                    {
                        commande.SetParam("V" + i, valeurs[i]);
                    }
                    commande.ExecuteNonQuery();
                }
                session.Complete();
            }
            return new ResponseBase { Br = result };
        }

        private static Commentaires LireCommentaires(CommentaireStreamParameters parameters)
        {
            return (Commentaires)new DataContractSerializer(typeof(Commentaires)).ReadObject(parameters.InStream);
        }

        private static DataAccessCommand Commande(DataAccessSession session, string requete, CommentaireStreamParameters parameters)
        {
            DataAccessCommand commande = session.CreateSqlCommand(requete);
            commande.SetParam("DOMAINEID", ServiceContext.Current.DomainId);
            int i = 0;
            foreach (KeyValuePair<string, object> cle in parameters.IdentifiantsDescriptions)
            {
                commande.SetParam("K" + i++, cle.Value);
            }
            return commande;
        }

        private static string Table(CommentaireStreamParameters parameters)
        {
            return Nom(parameters.SchemaBdd) + "." + Nom(parameters.NomTable);
        }

        private static string Where(CommentaireStreamParameters parameters)
        {
            return " WHERE DomaineId = @DOMAINEID" + string.Concat(parameters.IdentifiantsDescriptions.Keys.Select((cle, i) => " AND " + Nom(cle) + " = @K" + i));
        }

        /// <summary>A table or column name as a quoted SQL identifier.</summary>
        private static string Nom(string nom)
        {
            return "[" + nom.Replace("]", "]]") + "]";
        }
    }
}
