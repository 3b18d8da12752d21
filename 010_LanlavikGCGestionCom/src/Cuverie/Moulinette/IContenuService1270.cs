// Missing from the first commit, written from its implementation (part 006 src/Moulinette/ContenuService1270.cs): the WCF contract that the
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
    public interface IContenuService1270 : IServiceBase
    {
        [OperationContract]
        Contenu1270 ChargerContenu(Guid contenuId, DateTime dt, out BusinessResult br);

        [OperationContract]
        DateTime ChargerDateCreationContenu(Guid contenuId, out BusinessResult br);

        [OperationContract]
        BusinessResult<List<Contenu1270>> ChargerListeContenus(List<Guid> contenusId);

        [OperationContract]
        Contenu1270 ChargerContenuInitial(Guid contenantId, out BusinessResult br);

        [OperationContract]
        void AjouterContenu(Contenu1270 contenu, out BusinessResult br);

        [OperationContract]
        void ModifierContenu(Contenu1270 contenu, bool dateCreationDuContenuAMettreAjour, out BusinessResult br);

        [OperationContract]
        BusinessResult MettreAJourContenusDuGroupe(List<Guid> listeContenusId, Contenu1270 contenuReference);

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
