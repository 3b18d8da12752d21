namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// The regional settings cache, as the inventory entry reads it from the excise-accounting parameters
    /// (ParametreComptaMatDataProvider.ParamRegionUIService.DonnerElementParEntrFisc).
    /// </summary>
    public partial class ParametreComptaMatDataProvider
    {
        public ParamRegionUIService ParamRegionUIService
        {
            get { return InstanceFor<ParamRegionUIService>(ParamRegionUIService.DefaultDescription); }
        }
    }
}
