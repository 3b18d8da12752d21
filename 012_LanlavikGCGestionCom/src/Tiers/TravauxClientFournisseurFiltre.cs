/*
 * Data-contract filter implementing IClientFournisseurFiltre. It holds TypeTiers, five separate
 * filter members (FiltrePersonnalise, FiltreStandard, FiltreClientVentes, FiltreGRC and
 * FiltreConnecteur) and two lists from Lanlavik.Data.AdvancedFilter, plus an optional
 * NombreTiersMax.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data.AdvancedFilter;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class TravauxClientFournisseurFiltre : IClientFournisseurFiltre
    {
        [DataMember]
        public TypeTiersEnum TypeTiers { get; set; }
        [DataMember]
        public ClientFournisseurFiltrePersonnalise FiltrePersonnalise { get; set; }
        [DataMember]
        public ClientFournisseurFiltre FiltreStandard { get; set; }
        [DataMember]
        public ClientVentesFiltre FiltreClientVentes { get; set; }
        [DataMember]
        public ClientFournisseurGRCFiltre FiltreGRC { get; set; }
        [DataMember]
        public ClientFournisseurFiltreConnecteur FiltreConnecteur { get; set; }
        /// <summary>
        /// Both lists start empty and only the class or the serializer can replace them, so callers
        /// add fields and elements to the existing lists.
        /// </summary>
        List<FilterField> _champsFiltrage = new List<FilterField>();
        [DataMember]
        public List<FilterField> ChampsFiltrage
        {
            get { return _champsFiltrage; }
            private set { _champsFiltrage = value; }
        }

        List<FilterElement> _elementsFiltrage = new List<FilterElement>();
        [DataMember]
        public List<FilterElement> ElementsFiltrage
        {
            get { return _elementsFiltrage; }
            private set { _elementsFiltrage = value; }
        }
        /// <summary>
        /// Nullable, so an unset value stays null instead of becoming 0.
        /// </summary>
        [DataMember]
        public int? NombreTiersMax { get; set; }
    }
}
