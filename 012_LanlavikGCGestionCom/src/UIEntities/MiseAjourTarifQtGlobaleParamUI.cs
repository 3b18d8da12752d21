// GC's own UI entity (Lanlavik GC client): what the till's global price-update dialog receives (the ticket lines' quantities and
// volumes, in line order) and gives back (the total quantity), written from what its module and the ticket module read and write.
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class MiseAjourTarifQtGlobaleParamUI
    {
        private readonly List<double?> _quantiteArticle = new List<double?>();
        private readonly List<decimal?> _centilisation = new List<decimal?>();

        public List<double?> QuantiteArticle { get { return _quantiteArticle; } }
        public List<decimal?> Centilisation { get { return _centilisation; } }
        public double? TotalQuantite { get; set; }
    }
}
