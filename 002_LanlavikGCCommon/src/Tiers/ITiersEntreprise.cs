using System;

namespace Lanlavik.GC.Common.Tiers
{
    public interface ITiersEntreprise
    {
        /// <summary>
        /// Entreprise animant le tiers sur la socièté courante
        /// </summary>
        Lanlavik.CFGIP.General.Tiers.Entreprise Entreprise { get; set; }
    }
}
