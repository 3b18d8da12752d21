// Missing from the first commit, written from its caller (part 015's invoicing company view, which reaches
// Compta.External.ComptaGenerale.ParametresGeneraux.Comptes.ICompteServiceV1 from inside Lanlavik.GC.GestionCom.Tiers, where
// Compta is Lanlavik.GC.GestionCom.Compta): the GC's face of the accounting program's account service (the maker's
// Lanlavik.Compta.External...ICompteServiceV1), whose operations it carries.
namespace Lanlavik.GC.GestionCom.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes
{
    public interface ICompteServiceV1 : Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes.ICompteServiceV1
    {
    }
}
