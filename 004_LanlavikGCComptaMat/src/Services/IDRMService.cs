// Missing from the first commit: the contracts of the monthly excise declaration (DRM) services, with the members part 014
// calls (the services are in 014_LanlavikGCGestionCom/src/Declarations); other parts may add members in their own partial files.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [ServiceContract]
    public partial interface IDRMService
    {
        [OperationContract]
        DRM ChargerDernier(Guid entrFiscId, out BusinessResult businessResult);

        [OperationContract(Name = "ChargerParEntrFiscDt")]
        BusinessResult<DRM> ChargerParEntrFiscDt(Guid entrFiscId, DateTime moisDeclaration);

        [OperationContract]
        List<TreatmentReport> DeCloturer(DRMDecloture drmDecloture, ContexteJournal contexteJournal, out BusinessResult businessResult);

        [OperationContract]
        void CloturerMoisAnciens(DRM drm, DateTime dtLimite, ExoComptaMat exoComptaSocieNegociant, bool sansEdition, out BusinessResult businessResult);
    }

    [ServiceContract]
    public partial interface IImpressionDRMService
    {
        [OperationContract]
        List<ImpressionDRMUIMoisHisto> ChargerListeMoisDRM(Guid entrFiscId, out BusinessResult businessResult);

        [OperationContract]
        void ReserverEcritures(Guid entrFiscId, DateTime dt, bool sansDernierJourCampagne, out Guid reservationEcritureId, out int nbOperationDansCompteur, out DateTime dateReservationEcritures, out BusinessResult businessResult);
    }
}
