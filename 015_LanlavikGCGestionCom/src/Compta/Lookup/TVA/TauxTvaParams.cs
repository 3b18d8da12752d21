// GC lookup parameters (no file of the first commit holds the class): the values its view TauxTvaParamsView describes.
using System;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.TVA
{
    /// <summary>Paramètres du lookup, renseignés par le module qui l'ouvre.</summary>
    public partial class TauxTvaParams
    {
        public String CodeTva { get; set; }
        public DateTime Date { get; set; }
        public Nullable<Boolean> EstAutoriseTvaInexistante { get; set; }
        public Guid SocieteId { get; set; }
    }
}
