// GC's own UI entity (Lanlavik GC client): the data that the ClientFournisseurEntreprise screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ClientFournisseurEntrepriseUI
    {
        public Lanlavik.GC.GestionCom.Tiers.ClientChorusPro ClientChorusPro { get; set; }
        public Lanlavik.CFGIP.General.Tiers.Entreprise Entreprise { get; set; }
        public Lanlavik.CFGIP.General.Tiers.Etablissement Etablissement { get; set; }
        public System.Guid IdFictifOutils { get; set; }
    }
}
