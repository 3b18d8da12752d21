// Missing from the first commit, written from its caller (part 015's bottling entry, which opens the cellar operation on a run's origins when it has several): the proxy of the cellar's operation entry window. It names the window by its
// type name; that window is in none of these parts, so opening it refuses with the framework's "form not available".
using System;
using System.Collections.Generic;
using Lanlavik.Windows;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class SaisieOperationFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Interventions.SaisieOperationForm, GC.Cuverie.UI"; }
        }

    }
}
