// Missing from the first commit: the members of the DRM print service contract that part 005's screens call (Spanish
// registers). Another file writes the other part of this interface (with [ServiceContract] and the members part 014 calls:
// ChargerListeMoisDRM, ReserverEcritures...).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IImpressionDRMService
    {
        /// <summary>Mois déjà déclarés au registre de la douane espagnol, le dernier en tête.</summary>
        [OperationContract]
        BusinessResult<List<ImpressionDRMUIMoisHisto>> ChargerListeMoisDRMEspagneDouane(Guid entrFiscId);

        /// <summary>Mois déjà déclarés au registre agricole espagnol, le dernier en tête.</summary>
        [OperationContract]
        BusinessResult<List<ImpressionDRMUIMoisHisto>> ChargerListeMoisDRMEpagneAgri(Guid entrFiscId);

        /// <summary>Id de la DRM du mois clôturé pour l'entrepôt, créée si elle n'existe pas.</summary>
        [OperationContract]
        BusinessResult<Guid> TrouverOuCreerDRMPourRegistreEspagne(Guid entrFiscId, DateTime dateCloture, ExoComptaMat exoComptaNegociant);

        /// <summary>Éditions de DRM déjà faites pour l'entrepôt fiscal et le mois (historique des impressions).</summary>
        [OperationContract]
        List<ImpressionDRMUIEditionHisto> ChargerListeEditionHisto(Guid entrFiscId, DateTime mois, out BusinessResult businessResult);

        /// <summary>Mois de DRM de l'entrepôt fiscal, du plus ancien au plus récent.</summary>
        [OperationContract]
        List<EntrFiscMoisHistoDRM> ChargerListeEntrFiscMoisHistoDRM(Guid entrFiscId, out BusinessResult businessResult);
    }
}
