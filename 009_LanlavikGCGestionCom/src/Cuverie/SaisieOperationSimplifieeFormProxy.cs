// Missing from the first commit, written from its caller (part 015's bottling entry, which opens the cellar operation on a run's origin when it has one): the proxy of the cellar's simplified operation entry window. It names the window by its
// type name; that window is in none of these parts, so opening it refuses with the framework's "form not available".
using System;
using System.Collections.Generic;
using Lanlavik.Windows;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class SaisieOperationSimplifieeFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Interventions.SaisieOperationSimplifieeForm, GC.Cuverie.UI"; }
        }

    }
}
