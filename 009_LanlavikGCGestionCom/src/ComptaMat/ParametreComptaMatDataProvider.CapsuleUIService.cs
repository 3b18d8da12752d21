// Missing from the first commit, written from its caller (part 005's regional settings, which reads the capsules bought by type
// from the excise-accounting parameters): the capsule cache, as the product data provider already gives it.
namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class ParametreComptaMatDataProvider
    {
        public CapsuleUIService CapsuleUIService
        {
            get { return InstanceFor<CapsuleUIService>(CapsuleUIService.DefaultDescription); }
        }
    }
}
