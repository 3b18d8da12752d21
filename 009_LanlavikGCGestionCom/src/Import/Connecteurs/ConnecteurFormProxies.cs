// Missing from the first commit, written from their callers (part 015's connector modules and views): the proxies
// of part 015's connector windows (settings, settings list, synchronisation list, sending and receiving summaries,
// history, third-party correspondences; the product correspondence window's proxy is its own file); the form is found by its name.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>The connector windows' proxy base: it opens its form and closes the one it opened.</summary>
    public abstract class ConnecteurFormProxyBase : UIFormProxyBase
    {
        /// <summary>Closes the form this proxy last opened, if it still holds one.</summary>
        public void FermerFenetre()
        {
            var form = FormInstance;
            if (form != null)
            {
                FormInstance = null;
                form.GetType().GetMethod("Close", Type.EmptyTypes).Invoke(form, null);
            }
        }

        /// <summary>Opens the form modal with these arguments and gives its dialog result.</summary>
        public new DialogResult ShowDialog(params object[] arguments)
        {
            return GetSpecificDialogResult(base.ShowDialog(arguments));
        }
    }

    public class SaisieParamConnecteurFormProxy : ConnecteurFormProxyBase
    {
        public static SaisieParamConnecteurFormProxy Instance
        {
            get { return UIFormProxy<SaisieParamConnecteurFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteurForm, GC.GestionCom.UI"; }
        }
    }

    public class SaisieParamListeConnecteurFormProxy : ConnecteurFormProxyBase
    {
        public static SaisieParamListeConnecteurFormProxy Instance
        {
            get { return UIFormProxy<SaisieParamListeConnecteurFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm, GC.GestionCom.UI"; }
        }
    }

    public class SaisieSynchroListeConnecteurFormProxy : ConnecteurFormProxyBase
    {
        public static SaisieSynchroListeConnecteurFormProxy Instance
        {
            get { return UIFormProxy<SaisieSynchroListeConnecteurFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm, GC.GestionCom.UI"; }
        }
    }

    public class SaisieRecapitulatifEnvoiConnecteurFormProxy : ConnecteurFormProxyBase
    {
        public static SaisieRecapitulatifEnvoiConnecteurFormProxy Instance
        {
            get { return UIFormProxy<SaisieRecapitulatifEnvoiConnecteurFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifEnvoiConnecteurForm, GC.GestionCom.UI"; }
        }
    }

    public class SaisieRecapitulatifReceptionConnecteurFormProxy : ConnecteurFormProxyBase
    {
        public static SaisieRecapitulatifReceptionConnecteurFormProxy Instance
        {
            get { return UIFormProxy<SaisieRecapitulatifReceptionConnecteurFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm, GC.GestionCom.UI"; }
        }
    }

    public class SaisieHistoriqueSynchroConnecteurFormProxy : ConnecteurFormProxyBase
    {
        public static SaisieHistoriqueSynchroConnecteurFormProxy Instance
        {
            get { return UIFormProxy<SaisieHistoriqueSynchroConnecteurFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteurForm, GC.GestionCom.UI"; }
        }
    }

    public class SaisieCorrespondanceTiersConnecteurFormProxy : ConnecteurFormProxyBase
    {
        public static SaisieCorrespondanceTiersConnecteurFormProxy Instance
        {
            get { return UIFormProxy<SaisieCorrespondanceTiersConnecteurFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondanceTiersConnecteurForm, GC.GestionCom.UI"; }
        }
    }
}
