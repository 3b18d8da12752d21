using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Maps one job record received from Odyssey. The DataMember names are the external keys and
    /// must match them exactly.
    /// </summary>
    [DataContract]
    public class JobOdyssey
    {
        /// <summary>
        /// Date de création du job (format : yyyy-MM-ddTHH:mm:ss.FFFFFFFK)
        /// </summary>
        [DataMember(Name = "CreationDate")]
        public string DateCreation { get; set; }
        /// <summary>
        /// Date de démarrage du job (format : yyyy-MM-ddTHH:mm:ss.FFFFFFFK)
        /// </summary>
        [DataMember(Name = "StartDate")]
        public string DateDemarrage { get; set; }
        /// <summary>
        /// Nombre de mails en echec
        /// </summary>
        [DataMember(Name = "Failed")]
        public int NbMailsEchec { get; set; }
        /// <summary>
        /// Nombre de mails envoyés
        /// </summary>
        [DataMember(Name = "Sent")]
        public int NbMailsEnvoyes { get; set; }
        /// <summary>
        /// Nombre total de mails
        /// </summary>
        [DataMember(Name = "Total")]
        public int NbMailsTotal { get; set; }
        /// <summary>
        /// TID de la campagne - On récupère le nom correspondant
        /// </summary>
        [DataMember(Name = "TID")]
        public string NomCampagne { get; set; }
        /// <summary>
        /// Numéro du job
        /// </summary>
        [DataMember(Name = "JobNumber")]
        public int NumeroJob { get; set; }
        /// <summary>
        /// Type du job
        /// </summary>
        [DataMember(Name = "JobType")]
        public string TypeJob { get; set; }
    }
}
