// Missing from the first commit, written from its caller (part 005's regional settings, before the electronic DRM of a tax
// warehouse is switched off): whether the warehouse holds inventories whose wines and spirits have their customs variant kept
// and their component variant empty. No file of the first commit shows where an inventory line keeps those variants, so the
// answer cannot be read: the service answers with an error saying so (the switch stays refused), never an invented answer.
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IMvtComptaMatService
    {
        [OperationContract]
        BusinessResult<bool> ExisteInvIncomptatiblePourChangementEtatDemat(Guid entrFiscId, bool activationDemat);
    }

    public partial class MvtComptaMatService
    {
        /// <summary>The message of a check whose data no file shows.</summary>
        internal const string VariantesInventaireIndisponibles = "The variants of the inventory lines are in no file: the inventories of the warehouse cannot be checked";

        public BusinessResult<bool> ExisteInvIncomptatiblePourChangementEtatDemat(Guid entrFiscId, bool activationDemat)
        {
            var resultat = new BusinessResult<bool>();
            resultat.AddError(BusinessErrorKindsComptaMat.ParamRegion.DesactivationDematImpossibleInvDouane, VariantesInventaireIndisponibles);
            return resultat;
        }
    }
}
