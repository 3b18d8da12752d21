// Stand-in for the maker's driver of its accounting program: opening the program on a company (with an option such as
// the year closing or a settings screen). The accounting program is not in these sources and cannot be had: every
// launch is refused with an error saying so. Compiled into part 009 (linked), as PilotageIsacomptaHelper.cs.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common.Compta;

namespace Lanlavik.Progiciel.ServiceModel
{
    public partial class PilotageIsacomptaHelper
    {
        /// <summary>Opens the accounting program on the company with the option: refused, the program is not installed.</summary>
        public BusinessResult LancementIsacomptaSurSociete(OptionIsacompta option, Guid societeId, bool silencieux)
        {
            var result = new BusinessResult();
            result.AddError(ProgrammeComptableAbsent, "The accounting program is not installed: it cannot be opened ({0})", option);
            return result;
        }
    }
}
