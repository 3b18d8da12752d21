// GC lookup parameters (no file of the first commit holds the class): the values its view TvaParamsView describes.
using System;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.TVA
{
    /// <summary>Paramètres du lookup, renseignés par le module qui l'ouvre.</summary>
    public partial class TvaParams
    {
        public System.Nullable<System.Guid> Societe { get; set; }
        public System.Nullable<int> Exercice { get; set; }
        public System.Nullable<System.DateTime> Date { get; set; }
        public System.Nullable<bool> EtalonVisible { get; set; }
        public TypeTVA TypeTva { get; set; }
        public bool ChangementSocieteInterdit { get; set; }
        public System.Nullable<bool> AfficherToutesLesTva { get; set; }
        public string Compte { get; set; }
        public System.Nullable<bool> FiltrerToutesLesTvaInterdit { get; set; }
    }
}
