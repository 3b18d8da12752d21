// Stand-in for the maker's driver of its accounting program (the "pilotage" that opens the program's screens from the GC,
// such as the general ledger). The accounting program is not in these sources and cannot be had: every opening is refused
// with an error saying so. It takes the GC's ParamOuvertureGrandLivre (part 002), so it is compiled into part 009 (linked).
using Lanlavik.Data;
using Lanlavik.GC.Common.Compta;

namespace Lanlavik.Progiciel.ServiceModel
{
    public partial class PilotageIsacomptaHelper
    {
        /// <summary>Error kind of an opening the absent accounting program cannot do.</summary>
        public const int ProgrammeComptableAbsent = 1;

        /// <summary>Opens the general ledger in the accounting program: refused, the program is not installed.</summary>
        public BusinessResult OuvertureGrandLivre(ParamOuvertureGrandLivre parametres)
        {
            var result = new BusinessResult();
            result.AddError(ProgrammeComptableAbsent, "The accounting program is not installed: the general ledger of account '{0}' cannot be opened", parametres == null ? null : parametres.NrCompte);
            return result;
        }
    }
}
