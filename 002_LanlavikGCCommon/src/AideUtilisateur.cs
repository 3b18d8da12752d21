/*
 * Data contract for one help setting: a display flag keyed by the help type enum itself rather
 * than by a separate id.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;


namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe représentant la table gc_aideutilisateur
    /// </summary>
    [DataContract]
    public class AideUtilisateur
    {
		[DataMember]
        public bool EstAAfficher { get; set; }
		[DataMember]
        [Key]
        public CommonCst.TypeAideUtilisateurEnum TypeAideUtilisateur  { get; set; }

    }
}
