// Missing from the first commit, written from its callers (part 015's mailing entry SaisieCourrierMailingForm/Module, the
// customer/supplier record and work lists, the third-party interop): what the mailing entry is opened for. No file shows
// the values: the members in the order the mailing module tests them, the form's default (CourriersMailingOnly) first; the
// record's Courrier and Mailing are its customer and supplier cases.
namespace Lanlavik.GC.GestionCom.GRC
{
    public enum ParamCourrierMailingEnum
    {
        CourriersMailingOnly = 0,
        Client = 1,
        Client_Contact = 2,
        Fournisseur = 3,
        Fournisseur_Contact = 4,
        MaillingEtiquette = 5,
        Fournisseur_MaillingEtiquette = 6,
        Courrier = Client,
        Mailing = Fournisseur,
        // named by the third-party interop manager (the mailing opened on customers or on suppliers): the cases above under other names
        MailingClient = Client,
        MailingFournisseur = Fournisseur,
        // named by the supplier works module (its labels mailing): the suppliers' labels case under another name
        Etiquette = Fournisseur_MaillingEtiquette,
        // named by the CRM planning dashboard (the mailing opened on the customers or on the suppliers of its events): the cases above under other names
        ParamClient = Client,
        ParamFournisseur = Fournisseur,
    }
}
