// Missing from the first commit, written from its caller (part 015's DRM help print, ImpressionAideDRMDematUIView: a
// monthly print on a month that no campaign of the fiscal warehouse covers opens that campaign first): the campaign of
// the warehouse covering the date, created on the period of the warehouse's campaign periodicity, as TrouverOuCreerCampagne
// creates it; a campaign already covering the date is given back as it is.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface ICampagneService
    {
        [OperationContract]
        Campagne CreerCampagne(Guid entrFiscId, DateTime dt, ExoComptaMat exoComptaSocieNegociant, out BusinessResult businessResult);
    }

    public partial class CampagneService
    {
        public Campagne CreerCampagne(Guid entrFiscId, DateTime dt, ExoComptaMat exoComptaSocieNegociant, out BusinessResult businessResult)
        {
            return TrouverOuCreerCampagne(entrFiscId, dt, exoComptaSocieNegociant, out businessResult);
        }
    }
}
