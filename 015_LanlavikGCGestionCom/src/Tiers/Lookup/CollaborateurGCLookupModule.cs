using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.SaisieCollaborateurs;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    // Missing from the first commit, written from its control (CollaborateurGCLookupControl, whose grid shows the collaborators'
    // code, name, address and contact details and whose filter panel binds their code and name) and the lookups built on the
    // same base (carriers, representatives): the collaborators read through their filtered UI service, shown by their code;
    // the add-new command opens the collaborators' list.
    // Chosen (no file shows it): the resource name of the add-new text, after the carriers' one.
    public class CollaborateurGCLookupModule : TiersGCLookupModuleBase<CollaborateurGCLookupModule, CollaborateurGC, CollaborateurGCView, Guid, CollaborateurGCLookupFilter, CollaborateurGCUIService>
    {
        public override string TexteAjouterNouveauTiers
        {
            get { return ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.Collaborateur.AjouterTiers"); }
        }

        protected override CollaborateurGCUIService GetUIService()
        {
            return InstanceFor<CollaborateurGCUIService>(CollaborateurGCUIService.DefaultDescription);
        }

        protected override Type GetUIFormProxyType()
        {
            return typeof(SaisieCollaborateursFormProxy);
        }

        protected override string ViewToText(CollaborateurGCView view)
        {
            return view.Code;
        }
    }
}
