// Missing from the first commit, written from its implementation (part 006 src/Traçabilite/ContenuService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Progiciel.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [ServiceContract]
    [StandardFaults]
    public interface IContenuService : IServiceBase
    {
        [OperationContract]
        Contenu ChargerContenu(Guid contenuId, DateTime dt, out BusinessResult br);

        [OperationContract]
        DateTime ChargerDateCreationContenu(Guid contenuId, out BusinessResult br);

        [OperationContract]
        BusinessResult<List<Contenu>> ChargerListeContenus(List<Guid> contenusId);

        [OperationContract]
        Contenu ChargerContenuParContenantIdEnDate(Guid contenantId, DateTime dt, out BusinessResult br);

        [OperationContract]
        Contenu ChargerContenuInitial(Guid contenantId, out BusinessResult br);

        [OperationContract]
        void AjouterContenu(Contenu contenu, out BusinessResult br);

        [OperationContract]
        void ModifierContenu(Contenu contenu, bool dateCreationDuContenuAMettreAjour, out BusinessResult br);

        [OperationContract]
        BusinessResult MettreAJourContenusDuGroupe(List<Guid> listeContenusId, Contenu contenuReference);

        [OperationContract]
        void SupprimerContenuParId(Guid contenuId, out BusinessResult br);

        [OperationContract]
        BusinessResult SupprimerContenusDescriptionsAnterieuresADateParContenuId(Guid contenuId, DateTime dt);

        [OperationContract]
        BusinessResult SupprimerContenusDescriptionsUlterieuresADateParContenuId(Guid contenuId, DateTime dt);

        [OperationContract]
        BusinessResult<bool> ExisterContenuPourProduitId(Guid produitId);
    }
}
