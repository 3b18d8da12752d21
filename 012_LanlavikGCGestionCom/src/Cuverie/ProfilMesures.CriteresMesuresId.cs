// Missing from the first commit, written from its caller (part 006 ProfilMesuresDAL): the measure criteria
// the profile holds.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class ProfilMesures
    {
        private List<Guid> criteresMesuresId = new List<Guid>();

        [DataMember]
        public List<Guid> CriteresMesuresId
        {
            get { return criteresMesuresId ?? (criteresMesuresId = new List<Guid>()); }
            set { criteresMesuresId = value; }
        }
    }
}
