/*
 * Data contract holding the Afficheur COM port string and the balance link parameters.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract]
    public class EtatBalanceParam
	{
        [DataMember]
        public string PortComAfficheur { get; set; }

        [DataMember]
        public ParamLienBalance LienBalanceParam { get; set; }
    }
}
