// Stand-in for the maker's accounting program reached from the GC (Lanlavik.Compta.External...Comptes): the check that an
// account exists in a company's accounting year. The program is outside these sources; its services are reached through the
// ServiceProvider.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes
{
    public partial interface ICompteServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<CompteV1> ControlerExistenceCompte(ExternalContextV1 contexte, Guid entrepriseId, int codeExercice, string numeroCompte, bool creerSiInexistant, bool accepterCompteEtalon, bool accepterCompteCentralisateur, out int codeMotif);
    }
}
