// Missing from the first commit, written from its caller (part 005's regional settings' checks, which give a beer the duty of
// its warehouse's new brewery type): the customs duties of the domain with their rates, as ChargerListeDroitsTaxesDouaneAvecTaxe
// reads them, with the result taken by ref.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IDroitsTaxesService
    {
        [OperationContract]
        List<DroitsTaxesDouane> ChargerListeDroitsTaxesDouane(ref BusinessResult businessResult);
    }

    public partial class DroitsTaxesService
    {
        public List<DroitsTaxesDouane> ChargerListeDroitsTaxesDouane(ref BusinessResult businessResult)
        {
            businessResult = businessResult ?? new BusinessResult();
            BusinessResult<List<DroitsTaxesDouane>> resultat = ChargerListeDroitsTaxesDouaneAvecTaxe();
            businessResult.Merge(resultat);
            return resultat.Value ?? new List<DroitsTaxesDouane>();
        }
    }
}
