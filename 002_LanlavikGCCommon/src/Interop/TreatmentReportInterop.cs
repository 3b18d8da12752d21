using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.GC.Common.Interop ;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité du type TraitmentReport .
    ///</summary>
    [DataContract]
    public class TreatmentReportInterop
    {
        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.String Comment { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.String ComputerName { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.Int32 DomainId { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public Lanlavik.GC.Common.Interop.DateTimeInteropNullable EndDate { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.String FunctionalId { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.String Grouping { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.String Id { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.DateTime StartDate { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.String Title { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.Int32 TreatmentState { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.Int32 TreatmentTypeId { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.String UserCode { get; set; } 

        /// <summary>
        /// Accesseurs des propriétés du rapport de traitement.
        /// </summary>
        [DataMember]
        public System.String CodeSite { get; set; } 

        /// <summary>
        /// Gestion de la liste de propriétés.
        /// </summary>
        [DataMember]
        public TreatmentReportInformationInteropCollectionContainer TreatmentReportInformation { get; set; } 

    }
}
