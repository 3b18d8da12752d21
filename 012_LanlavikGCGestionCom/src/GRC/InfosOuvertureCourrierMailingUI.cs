// Missing from the first commit, written from its callers (part 015's mailing entry, the customer/supplier record and work
// lists, the third-party interop): what the mailing entry is opened on, the third parties chosen and what for.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC
{
    public class InfosOuvertureCourrierMailingUI
    {
        public List<Guid> ListeClientFournisseurIds { get; set; } = new List<Guid>();
        public ParamCourrierMailingEnum ParamCourrierMailing { get; set; }
        // named by the customer/supplier contacts (015): the contact (its natural person) the letter is written to
        public Guid ContactId { get; set; }
    }
}
