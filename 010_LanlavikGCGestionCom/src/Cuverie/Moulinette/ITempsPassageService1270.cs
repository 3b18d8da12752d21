// Missing from the first commit, written from its implementation (part 006 src/Moulinette/TempsPassageService1270.cs): the WCF contract that the
// migration service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    [ServiceContract]
    [StandardFaults]
    public interface ITempsPassageService1270 : IServiceBase
    {
        [OperationContract]
        BusinessResult AjouterTempsPassage(Guid contenuId, DateTime dt, TypeContenantEnum1270 typeContenant, int tempsPassage);

        [OperationContract]
        BusinessResult AjouterListeTempsPassageParContenu(Guid contenuId, DateTime dt, List<TempsPassage1270> listeTempsPassage);

        [OperationContract]
        BusinessResult<List<TempsPassage1270>> ChargerListeTempsPassageParContenuId(Guid contenuId, DateTime dt);

        [OperationContract]
        BusinessResult ChargerListeTempsPassagePourListeContenu(List<Contenu1270> listeContenu);

        [OperationContract]
        BusinessResult ModifierAjouterListeTempsPassageParContenu(Guid contenuId, DateTime dt, List<TempsPassage1270> listeTempsPassage);

        [OperationContract]
        BusinessResult ModifierAjouterTempsPassage(Guid contenuId, DateTime dt, string typeContenant, int tempsPassage);

        [OperationContract]
        BusinessResult SupprimerTempsPassage(Guid contenuId);

        [OperationContract]
        BusinessResult MettreAjourTempsPassageVersBdd1270();
    }
}
