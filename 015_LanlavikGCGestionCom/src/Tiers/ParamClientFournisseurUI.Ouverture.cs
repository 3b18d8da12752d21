// GC's own opening parameters of the customer/supplier record, the rest of ParamClientFournisseurUI, written from the
// record's forms (SaisieClientForm, SaisieFournisseurForm) and the information sheet, which open the record: the section
// of the record's tree to show first, the record to move to, whether it comes from an external file import or from the
// till, and the quick-entry mode.
namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ParamClientFournisseurUI
    {
        /// <summary>The section of the record's tree shown on opening (none: the record's default).</summary>
        public ClientFournisseurSectionEnum? ClientFournisseurSection { get; set; }

        /// <summary>The record to move to on opening.</summary>
        public ClientFournisseurUI ClientFournisseurUI { get; set; }

        /// <summary>The record comes from an external file import.</summary>
        public bool OuvertureDepuisImportTiers { get; set; }

        /// <summary>The record is opened from the till.</summary>
        public bool OuvertureDepuisTPV { get; set; }

        /// <summary>The record is entered in quick mode.</summary>
        public bool EstModeRapide { get; set; }
    }
}
