using System;
using Lanlavik.GC.Common.Recherche.Compte;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// WCF service contract that recomposes product codes from their notions. Both operations work
    /// across the product table in the database, so a call can run for a long time and may exceed
    /// the client's default WCF timeout. Errors are returned through the out BusinessResult rather
    /// than thrown, so callers must check it before using the return value.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICompoCodeService : IServiceBase
    {
        /// <summary>
        /// Composer le codes des produits en fonction de la notion.
        /// Identifier également la dernière notion qui a évolué.
        /// </summary>
        /// <param name="notion">La notion sur laquelle le traitement doit se faire</param>
        /// <param name="businessResult">Pendant de la méthode, comme dans le Data.</param>
        /// <remarks> Un traitement est réalisé sur la base, cela peut potentiellement mettre pas mal de temps</remarks>
        [OperationContract]
        Boolean CompositionCodeAvecNotion(ProduitCst.CompoCodeNotion notion, out BusinessResult businessResult);

        /// <summary>
        /// Composer le codes des produits en fonction de la notion.
        /// </summary>
        /// <param name="businessResult">Pendant de la méthode, comme dans le Data.</param>
        /// <remarks> Un traitement est réalisé sur la base, cela peut potentiellement mettre pas mal de temps</remarks>
        /// <returns>La liste des ProduitBase avec leurs CompoCodeNotion recalculées</returns>
        [OperationContract]
        List<CompoCodeElement> CompositionCode(out BusinessResult businessResult);
    }
}
