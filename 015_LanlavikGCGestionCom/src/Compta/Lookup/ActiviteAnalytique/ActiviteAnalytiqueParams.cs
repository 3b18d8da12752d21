// GC lookup parameters (no file of the first commit holds the class): the values its view ActiviteAnalytiqueParamsView describes.
using System;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.ActiviteAnalytique
{
    /// <summary>Paramètres du lookup, renseignés par le module qui l'ouvre.</summary>
    public partial class ActiviteAnalytiqueParams
    {
        public System.Nullable<System.Guid> SocieteId { get; set; }
        public System.Nullable<System.Int32> Exercice { get; set; }
        public System.Nullable<System.Boolean> EtalonVisible { get; set; }
        public bool ChangementSocieteInterdit { get; set; }
    }
}
