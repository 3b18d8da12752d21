// Member of ParamCampagne that CampagneHelper reads: the month (1-12) a campaign starts.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class ParamCampagne
    {
        [DataMember]
        public int MoisDebut { get; set; }
    }
}
