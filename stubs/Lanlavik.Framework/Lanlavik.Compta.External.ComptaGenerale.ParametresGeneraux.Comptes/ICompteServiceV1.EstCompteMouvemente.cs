// Stand-in for the maker's accounting program reached from the GC (Lanlavik.Compta.External...Comptes): whether an account
// of a dossier already carries entries. The program is outside these sources; its services are reached through the
// ServiceProvider.
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes
{
    public partial interface ICompteServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<bool> EstCompteMouvemente(ExternalContextV1 contexte, string codeDossier, string numeroCompte);
    }
}
