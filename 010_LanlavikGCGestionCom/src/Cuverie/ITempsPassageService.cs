// Missing from the first commit, written from its implementation (part 006 TempsPassageService.cs): the WCF
// contract that the service implements and the GC server start hosts.
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [ServiceContract]
    [StandardFaults]
    public interface ITempsPassageService : IServiceBase
    {
        [OperationContract]
        BusinessResult AjouterTempsPassage(Guid contenuId, DateTime dt, TypeContenantEnum typeContenant, int tempsPassage);

        [OperationContract]
        BusinessResult AjouterListeTempsPassageParContenu(Guid contenuId, DateTime dt, List<TempsPassage> listeTempsPassage);

        [OperationContract]
        BusinessResult<List<TempsPassage>> ChargerListeTempsPassageParContenuId(Guid contenuId, DateTime dt);

        [OperationContract]
        BusinessResult ChargerListeTempsPassagePourListeContenu(List<Contenu> listeContenu);

        [OperationContract]
        BusinessResult ModifierAjouterListeTempsPassageParContenu(Guid contenuId, DateTime dt, List<TempsPassage> listeTempsPassage);

        [OperationContract]
        BusinessResult ModifierAjouterTempsPassage(Guid contenuId, DateTime dt, string typeContenant, int tempsPassage);

        [OperationContract]
        BusinessResult SupprimerTempsPassage(Guid contenuId);
    }
}
