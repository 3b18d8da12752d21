using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.Extensions.FacturX;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Tiers.Contacts;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Articles;
using System.Xml.Schema;
using Lanlavik.Tools.IW.GC;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.GestionCom.Documents.DataProvider
{
    /// <summary>
    /// Interface du fournisseur de données des documents Factur-X
    /// </summary>
    public interface IDocumentFacturXDataProvider
    {
        /// <summary>
        /// Retourne l'entreprise facturante depuis son identifiant 
        /// </summary>
        /// <param name="id">identifiant de l'entreprise facturante</param>
        /// <returns>EntrepriseFacturante</returns>
        BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturanteParId(Guid id);

        /// <summary>
        /// Retourne le client depuis son identifiant 
        /// </summary>
        /// <param name="id">identifiant du client</param>
        /// <returns>ClientSaisie</returns>
        BusinessResult<ClientSaisie> DonnerClientParId(Guid id);

        /// <summary>
        /// Retourne le code de la devise de la société
        /// </summary>
        /// <returns></returns>
        BusinessResult<string> DonnerCodeDevise();
    }
}
