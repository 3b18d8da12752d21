// Missing from the first commit, written from its caller (part 006 ImportTravailCaveVendangesService): the plantings read with
// an imported parcel.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    public partial class ParcelleImportee
    {
        [DataMember]
        public List<EncepagementImporte> EncepagementsImportes { get; set; } = new List<EncepagementImporte>();
    }
}
