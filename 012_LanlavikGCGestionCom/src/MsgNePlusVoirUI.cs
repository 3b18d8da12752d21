/*
 * Serializable message holding a single flag, NePlusVoir, sent as a data member.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// <para>Message Visiibilite UI</para>
    /// </summary>
    [DataContract]
    public class MsgNePlusVoirUI
    {
        [DataMember]
        public bool NePlusVoir { get; set; }
    }
}
