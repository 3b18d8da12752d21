using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// <para>Valeur par défaut du billet ou de la piéce</para>
    /// </summary>
    [DataContract]
    public class Billet
    {
        /// <summary>
        /// <para>Libellé du billet ou de la pièce</para>
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// <para>Valeur du billet ou de la pièce</para>
        /// </summary>
        [DataMember]
        public decimal Valeur { get; set; }

        /// <summary>
        /// <para>Ressource associée au billet ou à la pièce</para>
        /// </summary>
        [DataMember]
        public string Ressource { get; set; }

        /// <summary>
        /// <para>Code du pays</para>
        /// </summary>
        [DataMember]
        public string CodePays { get; set; }

        /// <summary>
        /// <para>Code de la devise</para>
        /// </summary>
        [DataMember]
        public string CodeDevise { get; set; }

        /// <summary>
        /// <para>Type de la ressource</para>
        /// </summary>
        [DataMember]
        public Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeRessource TypeRessourceId { get; set; }
    }
}
