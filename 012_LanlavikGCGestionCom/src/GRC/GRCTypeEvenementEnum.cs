using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des types d'évennements possibles.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.GRCTypeEvenement")]
    public enum GRCTypeEvenementEnum
    {
        /// <summary>
        /// RendezVous.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("RendezVous", "RENDEZ")]
        RendezVous,

        /// <summary>
        /// Tâche.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("Tache", "TACHE")]
        Tache,

        /// <summary>
        /// Autres.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("Autre", "AUTRE")]
        Autre,

        /// <summary>
        /// EMail.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("EMail", "EMAIL")]
        EMail,

        /// <summary>
        /// Courrier.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("Courrier", "COURRIER")]
        Courrier,

        // The members below: no file shows their codes.
        [EnumMember]
        [EnumValueDescription("Temoignage", "Temoignage")]
        Temoignage,

        [EnumMember]
        [EnumValueDescription("Appel", "Appel")]
        Appel,

        // named by callers (the native relation types); no file shows their codes
        [EnumMember]
        [EnumValueDescription("AGenerer", "AGenerer")]
        AGenerer,

        [EnumMember]
        [EnumValueDescription("PlanAction", "PlanAction")]
        PlanAction,

        [EnumMember]
        [EnumValueDescription("ParSysteme", "ParSysteme")]
        ParSysteme,

        [EnumMember]
        [EnumValueDescription("AComptabiliser", "AComptabiliser")]
        AComptabiliser,

        [EnumMember]
        [EnumValueDescription("Prelevement", "Prelevement")]
        Prelevement,

        // named by callers (the planning board); no file shows a code of their own: the e-mail and the appointment under their short names
        Mail = EMail,
        RDV = RendezVous,

        // named by callers (the synchronisation of an "other event"); no file shows its code: the name stands as the code
        [EnumMember]
        [EnumValueDescription("Inter", "Inter")]
        Inter = 12,

        // named by the customer/supplier record's relations list (015); no file shows their codes: the names stand as codes
        [EnumMember]
        [EnumValueDescription("Avoir", "Avoir")]
        Avoir = 13,
        [EnumMember]
        [EnumValueDescription("Devis", "Devis")]
        Devis = 14,

        // named by the CRM planning dashboard (015): the appointment (relation) and the letter under other names
        Relation = RendezVous,
        Lettre = Courrier
    }
}
