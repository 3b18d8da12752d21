using System;
using Lanlavik.GC.Common;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Pour le retour de l'isagriformexecuteur
    /// </summary>
    [DataContract(Namespace = "")]
    public class DRMInfoRetour : ReportGInfoRetour
    {

        /// <summary>
        /// Write a description of CheminGenerationPdf property here.
        /// </summary>
        [DataMember(Order = 100)]
        public string CheminGenerationPdf { get; set; }
    }
}
