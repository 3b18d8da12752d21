using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// Paramètres de base.

    [DataContract(Namespace = "")]
    public class RegistreParamRG
    {
        /// <summary>
        /// Le code société défini pour la base de données.
        /// </summary>
        [DataMember(Order = 0)]
        public string SocieteCode
        {
            get;
            set;
        }

        /// <summary>
        /// Point d'entrée c'est à dire l'établissement en cours
        /// </summary>
        [DataMember(Order = 1)]
        public Guid EntrFiscId
        {
            get;
            set;
        }

        /// <summary>
        /// La forme aux formats (.xls, .pdf, etc...). Dans le cas d'un export chorus ou xml, il faut indiqué 'XLS' pour avoir le fichier.
        /// </summary>
        [DataMember(Order = 2)]
        public string FormeRegistre
        {
            get;
            set;
        }

        /// <summary>
        /// Selects where the output goes. CheminFichierExport and the other destination fields
        /// matter only for the matching destination.
        /// </summary>
        [DataMember(Order = 3)]
        public Common.ReportGInfoRetourDestination Destination
        {
            get;
            set;
        }

        /// <summary>
        /// Désignation de l'imprimante où l'édition devra se faire (si l'imprimante est interne au server)
        /// </summary>
        [DataMember(Order = 4)]
        public string NomImprimante
        {
            get;
            set;
        }

        /// <summary>
        /// Email où l'on désire recevoir l'impression
        /// </summary>
        [DataMember(Order = 5)]
        public string EMail
        {
            get;
            set;
        }

        /// <summary>
        /// Chemin du fichier sur le server où sera déposé le fichier (utilisé uniquement
        /// si Destination = ReportInfoRetourDestination.File
        /// </summary>
        [DataMember(Order = 6)]
        public string CheminFichierExport
        {
            get;
            set;
        }

        /// <summary>
        /// Numéro de fax pour le registre
        /// </summary>
        [DataMember(Order = 7)]
        public string Fax
        {
            get;
            set;
        }
    }
}
