// Missing from the first commit, written from its callers (part 015's bottling entry, which reads the cellar's
// general settings (whether the current time is proposed) and its bottling settings (whether lot numbers are given
// automatically)): the client caches of those two settings, loaded once a session from the Cuverie services
// IParamGeneralService and IParamMiseBtService (part 010, hosted by the GC server start).
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class ParametresDataProvider
    {
        public ParamGeneralUIService ParamGeneralUIService
        {
            get { return ObjectContext.Resolve(ParamGeneralUIService.DefaultDescription); }
        }

        public ParamMiseBtUIService ParamMiseBtUIService
        {
            get { return ObjectContext.Resolve(ParamMiseBtUIService.DefaultDescription); }
        }
    }

    /// <summary>Les paramètres généraux de la cuverie, chargés une fois par session.</summary>
    public class ParamGeneralUIService
    {
        public static readonly ObjectDescription<ParamGeneralUIService> DefaultDescription = new ObjectDescription<ParamGeneralUIService>(ObjectScope.Session);

        private ParamGeneral _paramGeneral;

        public ParamGeneral DonnerElement(out BusinessResult br)
        {
            if (_paramGeneral != null)
            {
                br = new BusinessResult();
                return _paramGeneral;
            }
            ParamGeneral paramGeneral = ServiceProviderHelper<IParamGeneralService>.Instance.ChargerParamGeneral(out br);
            if (br.IsSuccess)
            {
                _paramGeneral = paramGeneral;
            }
            return paramGeneral;
        }
    }

    /// <summary>Les paramètres de mise en bouteilles de la cuverie, chargés une fois par session.</summary>
    public class ParamMiseBtUIService
    {
        public static readonly ObjectDescription<ParamMiseBtUIService> DefaultDescription = new ObjectDescription<ParamMiseBtUIService>(ObjectScope.Session);

        private ParamMiseBt _paramMiseBt;

        public BusinessResult<ParamMiseBt> DonnerElement()
        {
            if (_paramMiseBt != null)
            {
                return new BusinessResult<ParamMiseBt> { Value = _paramMiseBt };
            }
            BusinessResult<ParamMiseBt> resultat = ServiceProviderHelper<IParamMiseBtService>.Instance.ChargerParamMiseBt();
            if (resultat.IsSuccess)
            {
                _paramMiseBt = resultat.Value;
            }
            return resultat;
        }
    }
}
