// GC's own UI entity (Lanlavik GC client): what the customer/supplier planning dashboard (SaisieTableauBordPlanningModule in
// part 015) shows and edits, written from what that module reads and writes: the CRM events listed and the dashboard's filter.
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class TableauBordPlanningUI
    {
        private List<EvenementGRCListe> _items = new List<EvenementGRCListe>();

        public List<EvenementGRCListe> Items { get { return _items; } }

        public FiltreTableauBordGRC Filtres { get; set; }
    }
}
