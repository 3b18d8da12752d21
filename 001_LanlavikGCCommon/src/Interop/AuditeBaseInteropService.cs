/*
 * Sends audit data collected by the native application to a SOAP audit web service, and answers
 * the native side's request for the licensed client identifier. The constructor creates,
 * subscribes, loads and registers an InteropObject for the native type named by ClassNameInterop.
 * For the audit command, the arguments become one Audite record. Its qualification list holds the
 * non-empty native values followed by values gathered on the .NET side, and it is posted with
 * AuditeInsert. Errors raised inside the web-call block are swallowed, so the native caller gets a
 * result either way.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Linq;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using FieldInfos = Lanlavik.GC.Common.com.telrevel.auditeur;


namespace Lanlavik.GC.Common.Interop
{
    public class AuditeBaseInteropService : InteropServiceBase
    {
        private const string ClassNameInterop = "AuditeBaseServiceInterop";

        public AuditeBaseInteropService() : base()
        {
            InteropObject interopObject = new InteropObject();
            interopObject.TypeName = ClassNameInterop;
            interopObject.DllName = NativeFormManagers.DllName;

            interopObject.CallFromNativeWorld += this.CallFromNativeWorld;
            interopObject.Load();
            this.SetNativeWorldConnector(interopObject);
        }

        protected override void CallFromNativeWorld(object sender, BusinessResultCallBackEventArgs e)
        {
            if (string.Equals(e.Command, "EnvoiDonneesAuditees", StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult businessResult;
                // Deserialization runs here, outside the try block of EnvoiDonneesAuditees.
                // Malformed arguments therefore throw into the interop caller instead of being
                // swallowed.
                EnvoiDonneesAuditees(SerializeHelper.Deserialize<DonneesAuditesInterop>(e.Arguments), out businessResult);
                e.BusinessResult = businessResult;
                // The native side receives the text "False" only when businessResult has
                // violations. Nothing in EnvoiDonneesAuditees adds any, so a failed web call is
                // not reported through this value.
                e.Result = businessResult.HasViolations() ? "False" : "True";
                return;
            }
            if (string.Equals(e.Command, "IdentifiantClient", StringComparison.OrdinalIgnoreCase))
            {
                e.BusinessResult = new BusinessResult();
                // The direct cast throws InvalidCastException if the installed licence is not an
                // InstalledLicenceBase.
                e.Result = ((InstalledLicenceBase)ClientContext.Current.InstalledLicence).ClientId;
                return;
            }
        }

        private static void EnvoiDonneesAuditees(DonneesAuditesInterop donneesAuditees, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            try
            {
                // These credentials reach the service through the SOAP header set on the proxy
                // just before AuditeInsert.
                FieldInfos.AuthHeader authHeader = new FieldInfos.AuthHeader();
                authHeader.Login = "<AUDITEUR_LOGIN>";
                authHeader.Password = "<AUDITEUR_PASSWORD>";
                using (FieldInfos.wsAuditeur wsAuditeur = new FieldInfos.wsAuditeur())
                {
                    //Un audité par session, mais avec la liste des données telle qu'on les a prises
                    FieldInfos.Audite auditeur = new FieldInfos.Audite();
                    auditeur.Protection = FieldInfos.TypeProtection.protection2013;
                    auditeur.IdClient = donneesAuditees.Identifiant2013;
                    auditeur.Produit = ((InstalledLicenceBase)ClientContext.Current.InstalledLicence).ApplicationName;
                    auditeur.Version = donneesAuditees.Version;
                    auditeur.Domaine = donneesAuditees.Domaine;
                    // With no data items, Qualifs is left unset and the .NET-side values are not
                    // sent either, because AjouterDonneesDotNet runs only inside this branch.
                    if (donneesAuditees.ListeDonnees != null && donneesAuditees.ListeDonnees.Items != null && donneesAuditees.ListeDonnees.Items.Count > 0)
                    {
                        List<FieldInfos.Qualification> lstQualif = new List<FieldInfos.Qualification>();
                        foreach (DonneeAuditeeInterop donneeAuditee in donneesAuditees.ListeDonnees.Items)
                        {
                            // Items with a null or empty value are skipped, and Libelle becomes
                            // the qualification code. For example, items (A,"1") and (B,"") give
                            // the single qualification A=1, followed by the .NET entries.
                            if (!string.IsNullOrEmpty(donneeAuditee.Valeur))
                            {
                                lstQualif.Add(new FieldInfos.Qualification() { Code = donneeAuditee.Libelle, Valeur = donneeAuditee.Valeur });
                            }
                        }
                        AjouterDonneesDotNet(lstQualif);
                        auditeur.Qualifs = lstQualif.ToArray();
                    }

                    wsAuditeur.AuthHeaderValue = authHeader;
                    // Audite is passed by ref, so the service may hand back an updated record, but
                    // it is not read afterwards.
                    wsAuditeur.AuditeInsert(ref auditeur);
                }
            }
            catch (Exception)
            {
                // Ne rien faire Delphi ne le faisait pas
            }
        }

        /// <summary>
        /// Appends the workstation OS information first, then every key/value pair from
        /// ChargerDonneesDotNet in enumeration order. Codes already present in the list are not
        /// filtered out.
        /// </summary>
        private static void AjouterDonneesDotNet(List<FieldInfos.Qualification> lstQualif)
        {
            lstQualif.Add(new FieldInfos.Qualification() { Code = CommonCst.NomChampsAuditeur.InfosOSPoste, Valeur = AuditeurRules.DonnerInfosOSPoste() });

            foreach (KeyValuePair<string, string> keyAndValue in ServiceProviderHelper<IAuditeurService>.Instance.ChargerDonneesDotNet())
            {
                FieldInfos.Qualification infoPourQualif = new FieldInfos.Qualification() { Code = keyAndValue.Key, Valeur = keyAndValue.Value };
                lstQualif.Add(infoPourQualif);
            }
        }
    }
}
