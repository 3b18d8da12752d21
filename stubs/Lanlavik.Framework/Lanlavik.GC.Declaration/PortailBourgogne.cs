// Stand-in for the service references of the Bourgogne Démat'vin portal (IWS, IWS_NV, IWS_NP and their
// answers), which no file holds. Plain WCF contracts: a call goes to the address that the deployment group
// GCBourgogneDeployment is given (BourgogneUrlConfig.xml); no portal is rebuilt and nothing answers here.
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.Declaration
{
    /// <summary>Portal for the holders of an excise number.</summary>
    [ServiceContract]
    public interface IWS
    {
        [OperationContract] ReponseRCI importDRM(string identifiant, string motDePasse, string drmBase64, string nomFichier);
        [OperationContract] ReponseRCI_ETAT getEtatDRM(string identifiant, string motDePasse, string nrAccise, int annee, int mois);
        [OperationContract] ReponseRCI suppressionDRM(string identifiant, string motDePasse, string nrAccise, int mois, int annee, bool supprimerToutes);
        [OperationContract] string getListeAppellations(string identifiant, string motDePasse, string format);
    }

    /// <summary>Portal for the declarants without an excise number (NoEAcise).</summary>
    [ServiceContract]
    public interface IWS_NV
    {
        [OperationContract] ReponseRCI importDRM(string identifiant, string motDePasse, string drmBase64, string nomFichier);
        [OperationContract] ReponseRCI_ETAT getEtatDRM(string identifiant, string motDePasse, string nrAccise, int annee, int mois);
        [OperationContract] ReponseRCI suppressionDRM(string identifiant, string motDePasse, string nrAccise, int mois, int annee, bool supprimerToutes);
        [OperationContract] string getListeProduits(string identifiant, string motDePasse, string format);
    }

    /// <summary>Portal for the NoPAcise declarants.</summary>
    [ServiceContract]
    public interface IWS_NP
    {
        [OperationContract] ReponseRCI importDRM(string identifiant, string motDePasse, string drmBase64, string nomFichier);
        [OperationContract] ReponseRCI_ETAT getEtatDRM(string identifiant, string motDePasse, string nrAccise, int annee, int mois);
        [OperationContract] ReponseRCI suppressionDRM(string identifiant, string motDePasse, string nrAccise, int mois, int annee, bool supprimerToutes);
        [OperationContract] string getListeProduits(string identifiant, string motDePasse, string format);
    }

    [DataContract]
    public class ListeErreurs
    {
        [DataMember] public List<string> ListErreur { get; set; }
    }

    /// <summary>Answer to a deposit or a deletion: return code, URL of the declaration, errors.</summary>
    [DataContract]
    public class ReponseRCI
    {
        [DataMember] public int CodeRetour { get; set; }
        [DataMember] public string UrlRetour { get; set; }
        [DataMember] public string ErreurBloquante { get; set; }
        [DataMember] public ListeErreurs ErreursNonBloquantes { get; set; }
    }

    /// <summary>Answer to a state query: return code and state of the declaration.</summary>
    [DataContract]
    public class ReponseRCI_ETAT
    {
        [DataMember] public int CodeRetour { get; set; }
        [DataMember] public int EtatDrm { get; set; }
        [DataMember] public string ErreurBloquante { get; set; }
    }
}
