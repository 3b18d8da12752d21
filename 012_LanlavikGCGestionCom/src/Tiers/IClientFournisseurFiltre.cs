using System.Collections.Generic;
using Lanlavik.Data.AdvancedFilter;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public interface IClientFournisseurFiltre
    {
        /// <summary>
        /// There is no setter here or on ChampsFiltrage, so callers change the lists returned
        /// rather than assigning new ones.
        /// </summary>
        List<FilterElement> ElementsFiltrage
        {
            get;
        }

        List<FilterField> ChampsFiltrage
        {
            get;
        }

        /// <summary>
        /// Nombre maximum de tiers à retourner par le service
        /// <see langword="null"/> si pas de limite
        /// </summary>
        int? NombreTiersMax
        {
            get;
            set;
        }
    }
}
