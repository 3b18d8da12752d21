// Missing from the first commit, written from its callers (part 005's DRM print screen: its DRM and DAI prints and its PDF folder; the register print): the excise-accounting prints of the
// report renderer, reached as the other report interop services reach theirs (ReportGInteropService): through the native
// report manager TReportGComptaMatInteropManager, each call naming its command and passing its parameters serialised. The
// native manager is not to be had here: a call stops at the missing native connector, as the other interop services do.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Registres;

namespace Lanlavik.GC.ComptaMat.Interop
{
    /// <summary>The excise-accounting prints of the report renderer.</summary>
    public interface IReportGComptaMatInteropService
    {
        /// <summary>Prints the month's DRM declarations its parameters tick, letting the user choose where.</summary>
        DRMInfoRetour ImprimerDRM(DRMParamRG drmParamRG, out BusinessResult gestionErreurs);

        /// <summary>Prints the declarant's balance of the month (the cellar register's print), letting the user choose where.</summary>
        DRMInfoRetour ImprimerDRMBalance(DRMParamRG drmParamRG, out BusinessResult gestionErreurs);

        /// <summary>Prints the end-of-campaign inventory declaration (DAI), letting the user choose where.</summary>
        DAIInfoRetour ImprimerDAI(DAIParamRG daiParamRG, out BusinessResult gestionErreurs);

        /// <summary>Prints the DAI to the destination already chosen in its parameters (run without dialog).</summary>
        DAIInfoRetour ImprimerDAIAvecRgRun(DAIParamRG daiParamRG, out BusinessResult gestionErreurs);

        /// <summary>The folder where the renderer writes the DRM prints' PDF archives.</summary>
        string DonnerCheminGenerationPdfDRM(out BusinessResult gestionErreurs);

        /// <summary>Prints a cellar register (the register print screen), letting the user choose where.</summary>
        RegistreInfoRetour ImprimerRegistre(RegistreParamRG registreParamRG, out BusinessResult gestionErreurs);

        /// <summary>Prints a further register to the destination of the first (run without dialog); its errors join the result.</summary>
        RegistreInfoRetour ImprimerRegistreAvecRgRun(RegistreParamRG registreParamRG, ref BusinessResult gestionErreurs);
    }

    /// <summary>The one instance of the service.</summary>
    public class ReportGComptaMatServiceProxy
    {
        private static readonly IReportGComptaMatInteropService _instance = new ReportGComptaMatInteropService();

        private ReportGComptaMatServiceProxy()
        {
        }

        public static IReportGComptaMatInteropService Instance
        {
            get { return _instance; }
        }
    }

    public class ReportGComptaMatInteropService : InteropServiceBase, IReportGComptaMatInteropService
    {
        /// <summary>Nom de la classe COM pour accéder aux méthodes d'interopérabilité</summary>
        private const string ClassNameInterop = "TReportGComptaMatInteropManager";

        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
        }

        public DRMInfoRetour ImprimerDRM(DRMParamRG drmParamRG, out BusinessResult gestionErreurs)
        {
            string retour = ExecuteToNativeWorld("ImprimerDRM", InteropHelper.SerializerObjet(drmParamRG), out gestionErreurs);
            DRMInfoRetour infoRetour;
            if (string.IsNullOrEmpty(retour))
            {
                infoRetour = new DRMInfoRetour();
                infoRetour.Abandon = true;
            }
            else
            {
                InteropHelper.DeserialiseString(retour, out infoRetour);
            }
            return infoRetour;
        }

        public DRMInfoRetour ImprimerDRMBalance(DRMParamRG drmParamRG, out BusinessResult gestionErreurs)
        {
            string retour = ExecuteToNativeWorld("ImprimerDRMBalance", InteropHelper.SerializerObjet(drmParamRG), out gestionErreurs);
            DRMInfoRetour infoRetour;
            if (string.IsNullOrEmpty(retour))
            {
                infoRetour = new DRMInfoRetour();
                infoRetour.Abandon = true;
            }
            else
            {
                InteropHelper.DeserialiseString(retour, out infoRetour);
            }
            return infoRetour;
        }

        public DAIInfoRetour ImprimerDAI(DAIParamRG daiParamRG, out BusinessResult gestionErreurs)
        {
            return ImprimerDAI("ImprimerDAI", daiParamRG, out gestionErreurs);
        }

        public DAIInfoRetour ImprimerDAIAvecRgRun(DAIParamRG daiParamRG, out BusinessResult gestionErreurs)
        {
            return ImprimerDAI("ImprimerDAIAvecRgRun", daiParamRG, out gestionErreurs);
        }

        public string DonnerCheminGenerationPdfDRM(out BusinessResult gestionErreurs)
        {
            return ExecuteToNativeWorld("DonnerCheminGenerationPdfDRM", string.Empty, out gestionErreurs);
        }

        public RegistreInfoRetour ImprimerRegistre(RegistreParamRG registreParamRG, out BusinessResult gestionErreurs)
        {
            return ImprimerRegistre("ImprimerRegistre", registreParamRG, out gestionErreurs);
        }

        public RegistreInfoRetour ImprimerRegistreAvecRgRun(RegistreParamRG registreParamRG, ref BusinessResult gestionErreurs)
        {
            BusinessResult erreurs;
            RegistreInfoRetour infoRetour = ImprimerRegistre("ImprimerRegistreAvecRgRun", registreParamRG, out erreurs);
            if (gestionErreurs == null)
            {
                gestionErreurs = erreurs;
            }
            else
            {
                gestionErreurs.Merge(erreurs);
            }
            return infoRetour;
        }

        /// <summary>An empty answer is the user cancelling: the result is then marked Abandon.</summary>
        private RegistreInfoRetour ImprimerRegistre(string commande, RegistreParamRG registreParamRG, out BusinessResult gestionErreurs)
        {
            string retour = ExecuteToNativeWorld(commande, InteropHelper.SerializerObjet(registreParamRG), out gestionErreurs);
            RegistreInfoRetour infoRetour;
            if (string.IsNullOrEmpty(retour))
            {
                infoRetour = new RegistreInfoRetour();
                infoRetour.Abandon = true;
            }
            else
            {
                InteropHelper.DeserialiseString(retour, out infoRetour);
            }
            return infoRetour;
        }

        /// <summary>An empty answer is the user cancelling: the result is then marked Abandon.</summary>
        private DAIInfoRetour ImprimerDAI(string commande, DAIParamRG daiParamRG, out BusinessResult gestionErreurs)
        {
            string retour = ExecuteToNativeWorld(commande, InteropHelper.SerializerObjet(daiParamRG), out gestionErreurs);
            DAIInfoRetour infoRetour;
            if (string.IsNullOrEmpty(retour))
            {
                infoRetour = new DAIInfoRetour();
                infoRetour.Abandon = true;
            }
            else
            {
                InteropHelper.DeserialiseString(retour, out infoRetour);
            }
            return infoRetour;
        }
    }
}
