// Missing from the first commit, written from its caller (part 015's inventory module, which refuses an inventory dated
// on the day of a fiscal warehouse's end-of-campaign CRD inventory): the contract member, served by DRMService (part 014).
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IDRMService
    {
        /// <summary>Vrai si un inventaire de fin de campagne CRD existe à la date pour l'entrepôt fiscal; les erreurs vont dans businessResult.</summary>
        [OperationContract]
        bool ExisterInventaireFinCampagneCRD(Guid entrFiscId, DateTime dt, BusinessResult businessResult);
    }
}
