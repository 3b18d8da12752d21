/*
 * Supplies the MvtComptaMatNature values offered by an enum lookup according to the filter's
 * TypeSaisie. Only the Justification entry mode gets the natures from
 * MvtComptaMatRules.DonnerMvtsComptaMatNatureAutorisesRCAVente, copied into a new list; every
 * other mode gets an empty list.
 */
using System.Collections;
using Lanlavik.Windows.Lookups;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Declarations;
using Lanlavik.GC.ComptaMat.Declarations;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class JustificationEnumLookupModule : EnumLookupModule<JustificationEnumLookupModule, ParametreCst.MvtComptaMatNature, JustificationLookupFilter>
    {
        protected override IEnumerable<ParametreCst.MvtComptaMatNature> LoadValues()
        {
            if (Params.Entity.TypeSaisie == ParametreCst.TypeSaisieJustification.Justification)
                return new List<ParametreCst.MvtComptaMatNature>(MvtComptaMatRules.DonnerMvtsComptaMatNatureAutorisesRCAVente());
            return new List<ParametreCst.MvtComptaMatNature>();
        }
    }
}
