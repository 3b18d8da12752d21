// Stands in for the maker's CFGIP address update by file (Lanlavik.CFGIP.General.Tiers.IMAJAdresseStreamingService,
// MajAdresseTiersStreamParameters, MAJAdresseStreamingService): the communes update sends one file (its name says which)
// as a stream; the service reads its lines (first line the column names, fields separated by Constantes.SeparateurChampsCSV,
// read by position as the GC's communes update reads them) and changes the directory's addresses (CFGIP.Adresse: Commune,
// CodePostal) of the current domain that carry the old commune and postal code, in one session committed only when every
// line was applied. A file of another name is refused.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using Lanlavik.CFGIP.Common;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.CFGIP.General.Tiers
{
    [MessageContract]
    public partial class MajAdresseTiersStreamParameters
    {
        /// <summary>The name of the file sent (Constantes.NomFichierModificationCommunes or NomFichierModificationCodePostaux).</summary>
        [MessageHeader]
        public string NomFichier { get; set; }

        [MessageBodyMember]
        public Stream InStream { get; set; }
    }

    [ServiceContract]
    public partial interface IMAJAdresseStreamingService
    {
        [OperationContract]
        ResponseBase MettreAJourAdressesParFichierStreaming(MajAdresseTiersStreamParameters parameters);
    }

    public partial class MAJAdresseStreamingService : ServiceBase, IMAJAdresseStreamingService
    {
        public static readonly int FichierNonReconnu = BusinessErrorKinds.GetNewId(990000, 40);

        public ResponseBase MettreAJourAdressesParFichierStreaming(MajAdresseTiersStreamParameters parameters)
        {
            BusinessResult result = new BusinessResult();
            List<string[]> changements = new List<string[]>();
            bool communes = string.Equals(parameters.NomFichier, Constantes.NomFichierModificationCommunes, System.StringComparison.OrdinalIgnoreCase);
            bool codesPostaux = string.Equals(parameters.NomFichier, Constantes.NomFichierModificationCodePostaux, System.StringComparison.OrdinalIgnoreCase);
            if (!communes && !codesPostaux)
            {
                result.AddError(FichierNonReconnu, "The file {0} is not an address update file.", parameters.NomFichier);
                return new ResponseBase { Br = result };
            }
            using (CSVDataReader lecteur = new CSVDataReader(new StreamReader(parameters.InStream, true), CultureInfo.CurrentCulture))
            {
                lecteur.FieldSeparator = Constantes.SeparateurChampsCSV;
                lecteur.FirstLineIsColumnNames = true;
                while (lecteur.Read())
                {
                    // { old commune, new commune, old postal code, new postal code }
                    changements.Add(communes
                        ? new[] { lecteur.Fields[2], lecteur.Fields[3], lecteur.Fields[4], lecteur.Fields[4] }
                        : new[] { lecteur.Fields[1], lecteur.Fields[1], lecteur.Fields[2], lecteur.Fields[3] });
                }
            }
            using (DataAccessSession session = new DataAccessSession(result))
            {
                foreach (string[] changement in changements)
                {
                    using (DataAccessCommand commande = session.CreateSqlCommand("UPDATE CFGIP.Adresse SET Commune = @NOUVELLECOMMUNE, CodePostal = @NOUVEAUCODEPOSTAL"
                        + " WHERE DomaineId = @DOMAINEID AND Commune = @ANCIENNECOMMUNE AND CodePostal = @ANCIENCODEPOSTAL"))
                    {
                        commande.SetParam("DOMAINEID", Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId);
                        commande.SetParam("ANCIENNECOMMUNE", changement[0]);
                        commande.SetParam("NOUVELLECOMMUNE", changement[1]);
                        commande.SetParam("ANCIENCODEPOSTAL", changement[2]);
                        commande.SetParam("NOUVEAUCODEPOSTAL", changement[3]);
                        commande.ExecuteNonQuery();
                    }
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return new ResponseBase { Br = result };
        }
    }
}
