using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// <para>Gère la visibilité des concepts de Gestion Com</para>
    /// </summary>
    [DataContract]
    public class VisibiliteGestionCom
    {
        /// <summary>
        /// <para>Indique si le concept est visible ou non.</para>
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// <para>Concept d'étude pour visibilité</para>
        /// </summary>
        [DataMember]
        public VisibiliteGestionComEnum Concept { get; set; }
    }
}
