/*
 * Shows each entry of the inherited category lookup as its entity's Code; loading and key
 * resolution are left to the base class.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public class CategorieTarifaireCodeLookupModule : CategorieTarifaireLookupModule
    {
        protected override string ViewToText(EntityViewBase<CategorieTarifaireInterop> view)
        {
            return view.Entity.Code;
        }
    }
}
