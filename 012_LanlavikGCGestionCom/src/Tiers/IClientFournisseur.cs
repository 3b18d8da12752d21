using Lanlavik.GC.Common;
using Lanlavik.CFGIP.General.Contact;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Adds the commercial blocks to ITiersGC. InfosAChargerClientFournisseurListeEnum has flags
    /// with the same names for InformationsFacturation, InformationsComptables,
    /// RegroupementsTransfertsDocuments and FormesDocuments.
    /// </summary>
    public interface IClientFournisseur : ITiersGC
    {
        /// <summary>
        /// Type de dénommation du client
        /// </summary>
        TypeDenomination TypeDenomination { get; set; }

        /// <summary>
        /// Informations de facturation associées à ce client
        /// </summary>
        InformationsFacturation InformationsFacturation { get; set; }

        /// <summary>
        /// Informations comptables associées à ce client
        /// </summary>
        InformationsComptables InformationsComptables { get; set; }

        /// <summary>
        /// Formes des documents associées à ce client
        /// </summary>
        ListeFormesDocuments ListeFormesDocuments { get; set; }

        /// <summary>
        /// Information de regroupement/Transferts des documents associées à ce client
        /// </summary>
        RegroupementsTransfertsDocuments RegroupementsTransfertsDocuments { get; set; }
    }
}
