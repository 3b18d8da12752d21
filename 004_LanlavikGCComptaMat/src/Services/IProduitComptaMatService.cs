// Missing from the first commit, written from its callers (part 005's register print): the products of the register lines, by
// id, served by ProduitComptaMatService (014).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [ServiceContract]
    public interface IProduitComptaMatService
    {
        [OperationContract]
        List<ProduitComptaMat> ChargerListeProduitParId(List<Guid> listeProduitId, out BusinessResult businessResult);
    }
}
