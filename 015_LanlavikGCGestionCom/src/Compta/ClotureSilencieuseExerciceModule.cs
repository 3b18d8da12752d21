/*
 * Lets the user close the accounting year in the background, after confirming a warning about the
 * work date. Execute loads the years of the current entry company, checks the work date against
 * them and asks the user whether to open the year. If the user accepts and more than one year is
 * still open, a further data check runs. If that passes, Execute suppresses the save prompt,
 * launches the accounting module's year-closure option and closes the application if that launch
 * succeeds. The remaining private methods check cash days and fill in the company's purchase,
 * miscellaneous (OD) and sales journals. Within the shown code, nothing calls those methods.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.GC;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.GC.Common.Compta;
using Lanlavik.GC.Menus;
using Lanlavik.GC.Common.ExternalServices;
using Lanlavik.ServiceModel;
using Lanlavik.CFGIP.General.Parametres.Droits;
using Lanlavik.GC.Common;
using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.GC.GestionCom;
using Progiciel = Lanlavik.Progiciel;
using Lanlavik.GC.ComptaMat.IODipac;
using Lanlavik.Compta.External.ComptaGenerale.Comptes;
using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.CentresAnalytiques;
using Lanlavik.GC.Common.Parametrages.GuidesTenueComptable;
using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Journaux;
using Lanlavik.Compta.External.ComptaGenerale.Balances;
using Lanlavik.GC.Common.ComptaMat;

namespace Lanlavik.GC.GestionCom.Compta
{
	/// <summary>
	/// Classe module pour le changement d'exercice en mode consultation silencieux
	/// </summary>
	public partial class ClotureSilencieuseExerciceModule : UICustomModule<ClotureSilencieuseExerciceUI>, IModuleProxy
	{
        #region [Méthodes publiques]

        /// <summary>
        /// Methode qui gère l'ouverture automatique de la clôture en fond
        /// </summary>
        /// <param name="param">Paramètre non utilisé</param>
        /// <returns>null</returns>
        public object Execute(object param)
        {
            // The load result is checked first; a failed or empty list ends Execute at once and
            // returns null.
            BusinessResult<List<Lanlavik.Compta.External.Periodes.Exercices.ExerciceV1>> resultListeExercice = ChargerListeExercice();
            if (CheckBusinessResult(resultListeExercice) && resultListeExercice.Value.IsNullOrEmpty() == false)
            {
                // Starts false, and only the dialog below can set it to true. If the date check
                // reports no violations, no closure is launched.
                bool continuer = false;
                // Checks the session's work date against all loaded years. Its violations supply
                // both the dialog text and the choice of second-button caption.
                BusinessResult resultCheckCloture = ExerciceRules.ControlerDateExercicePourCloture(UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail, resultListeExercice.Value);

                if (resultCheckCloture.HasViolations())
                {
                    // Button1 is the only button with WindowDialogResult true, and it is the one
                    // compared against the dialog's return value below.
                    DialogButtonDescription btnOuvrirExercice = new DialogButtonDescription() { Button = DialogHostFlags.Button1, Content = ApplicationResources.Instance.GetString("GestionCom.Compta.Exercice.OuvrirExercice"), WindowDialogResult = true };
                    DialogButtonDescription btnContinuer = new DialogButtonDescription { Button = DialogHostFlags.Button2, WindowDialogResult = false };

                    // The second button's caption depends on whether the violation is the "year at
                    // term" kind; both captions still map to Button2, which does not close the year.
                    if (resultCheckCloture.HasViolations(BusinessErrorKindsGestionCom.Exercice.ExerciceATerme))
                        btnContinuer.Content = ApplicationResources.Instance.GetString("GestionCom.Compta.Exercice.ForcerEntree");
                    else
                        btnContinuer.Content = ApplicationResources.Instance.GetString("GestionCom.Compta.Exercice.Poursuivre");

                    // Only Button1 (open year) continues toward closure; Button2 or closing the
                    // dialog leaves continuer false.
                    continuer = Lanlavik.Windows.DialogBox.ShowMessage(resultCheckCloture.GetAllViolationMessages(), new List<DialogButtonDescription>() { btnOuvrirExercice, btnContinuer }) == Lanlavik.Windows.DialogResult.Button1;
                }

                //Contrôle de la date travail pour basculer sur l'exercice d'entrée le plus ouvert  
                if (continuer)
                {
                    // The extra check runs only when two or more years are NonCloture. For
                    // example, with three loaded years of which two are open,
                    // ControlerDonneesNecessairePourCloture decides; with a single open year,
                    // continuer stays true.
                    if (resultListeExercice.Value.Count(e => e.Etat == EtatExerciceV1.NonCloture) > 1)
                    {
                        continuer = ControlerDonneesNecessairePourCloture(resultListeExercice.Value);
                    }
                }

                if (continuer)
                {
                    // The MenuInterop instance exists only long enough to turn off the save
                    // dialog, and the using block disposes it before the closure module starts.
                    using (MenuInterop menuInterop = new MenuInterop(true))
                    {
                        menuInterop.NePasAfficherBoiteSauvegarde();
                    }
                    IsaComptaModule module = new IsaComptaModule();
                    // IsaComptaModule.Execute first checks the user's link to the accounting
                    // application. It returns the rights-check result on failure, null with a
                    // warning when the user is not linked, and otherwise the launcher's result.
                    var result = (BusinessResult)module.Execute(OptionIsacompta.ClotureExercice);
                    // A null result, such as for a user without accounting rights, leaves the
                    // application open, and so does a result that CheckBusinessResult rejects.
                    if (result != null && CheckBusinessResult(result))
                    {
                        // The application closes only after the closure launch reports success.
                        Lanlavik.Progiciel.Windows.Application.Current.Close();
                    }
                }
            }
            return null;
        }
        #endregion

        #region [Méthodes privées]
        /// <summary>
        /// Scans every cash day and stops at the first one that is open and dated within the year,
        /// with both bounds inclusive. For example, for a year from 1 January to 31 December, an
        /// open cash day on 31 December shows the error with the end date formatted as "d MMMM
        /// yyyy" in the current culture and returns false. If the cash-day list fails to load, the
        /// method returns true.
        /// </summary>
        private bool ControlerCaisseCloturee(ExerciceV1 premierExerciceOuvert)
        {
            bool continuer = true;
            var resultListeJournaux = base.InstanceFor<JourneeCaisseUIService>().DonnerListe();
            if (CheckBusinessResult(resultListeJournaux))
            {
                foreach (var journeeCaisse in resultListeJournaux.Value)
                {
                    if (journeeCaisse.EstOuverte && DateHelper.IsGreaterThanOrEqualTo(journeeCaisse.Dt, premierExerciceOuvert.DtDeb) && DateHelper.IsLessThanOrEqualTo(journeeCaisse.Dt, premierExerciceOuvert.DtFin))
                    {
                        DialogBox.Error(ApplicationResources.Instance.GetString("GestionCom.Compta.Exercice.CaisseOuvert"), premierExerciceOuvert.DtFin.ToString("d MMMM yyyy", CultureInfo.CurrentCulture));
                        continuer = false;
                        break;
                    }
                }
            }
            return continuer;
        }

        private static BusinessResult<List<Lanlavik.Compta.External.Periodes.Exercices.ExerciceV1>> ChargerListeExercice()
        {
            BusinessResult<List<Lanlavik.Compta.External.Periodes.Exercices.ExerciceV1>> resultReturn;
            // The external service takes its own context, so the current client context is copied
            // into a fresh ExternalContextV1 before the call.
            Lanlavik.Progiciel.ServiceModel.ExternalContextV1 ctx = new Lanlavik.Progiciel.ServiceModel.ExternalContextV1();
            Lanlavik.Progiciel.ServiceModel.ClientContext.Current.CopyToExternalContext(ctx);
            // Loads the years of the current entry company; the final argument is passed as false.
            var result = ServiceProvider.Instance.GetService<Lanlavik.Compta.External.Periodes.Exercices.IExerciceServiceV1>().ChargerListeExercice(ctx, UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId, false);
            // Any violation from the service discards its value and turns the result into a
            // generic common error; the list reaches the caller only when there are no violations.
            if (result.Violations.Count > 0)
                resultReturn = BusinessResultHelper.CreateFrom(result, BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique);
            else
            {
                resultReturn = new BusinessResult<List<Lanlavik.Compta.External.Periodes.Exercices.ExerciceV1>>();
                resultReturn.Value = result.Value;
            }
            return resultReturn;
        }

        #region Gestion des journaux des paramètres généraux de l'entreprise courante
        /// <summary>
        /// Remplit les journaux des paramètres généraux de l'entreprise courante qui ne sont pas encore renseignés
        /// </summary>
        /// <param name="exercice">Exercice ciblé</param>
        private static BusinessResult RemplirJournauxManquantsEntrepriseCourante(ExerciceV1 exercice)
        {
            // Collects every step's result through Merge, so a failure at any stage stops the
            // later stages and the save.
            BusinessResult businessResult = new BusinessResult();

            BusinessResult<List<ParamComptaEntreprise>> paramsCompta = ServiceProviderHelper<IParamGenComptaService>.Instance.ChargerParamComptaEntreprise();
            businessResult.Merge(paramsCompta);

            // Continues only when the settings loaded and contain at least one entry; otherwise
            // the merged result goes back unchanged.
            if (businessResult.IsSuccess && paramsCompta.Value.IsNullOrEmpty() == false)
            {
                // FirstOrDefault can yield null when no settings match the current company; then
                // nothing is filled or saved.
                ParamComptaEntreprise paramEntrepriseCourante = paramsCompta.Value.FirstOrDefault(p => p.EntrepriseFacturanteId.IsEqual(UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId));
                if (paramEntrepriseCourante == null)
                    return businessResult;
                
                // The three blank checks are taken before any filling. Nothing is loaded or saved
                // when all three journals are already set.
                bool jAchatVide = string.IsNullOrWhiteSpace(paramEntrepriseCourante.JournalAchatId);
                bool jODVide = string.IsNullOrWhiteSpace(paramEntrepriseCourante.JournalODId);
                bool jVenteVide = string.IsNullOrWhiteSpace(paramEntrepriseCourante.JournalVenteId);
                if (jAchatVide || jODVide || jVenteVide )
                {
                    // The first source is the journal list of the target year. Its failure is
                    // recorded as JournalInexistant.
                    var journauxExercice = Lanlavik.ServiceModel.ServiceProvider.Instance.GetService<Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Journaux.IJournalServiceV1>()
                        .ChargerListeJournal(ExternalServicesHelper.ExternalContextV1, UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId, exercice.Id);
                    businessResult.Merge(BusinessResultHelper.CreateFrom(journauxExercice, BusinessErrorKindsGestionCom.ListeParamComptable.JournalInexistant));

                    if (businessResult.IsSuccess && journauxExercice.Value.IsNullOrEmpty() == false)
                        businessResult.Merge(RemplirJournauxVides(paramEntrepriseCourante, journauxExercice.Value, exercice.Code));

                    // This is re-checked after the first pass, so the ChargerListeJournalEtalon
                    // list is loaded only for journals the year's list did not provide. For
                    // example, if Achat and Vente were filled but no OD-type journal existed in
                    // the year, only OD is sought there.
                    if (string.IsNullOrWhiteSpace(paramEntrepriseCourante.JournalAchatId) || string.IsNullOrWhiteSpace(paramEntrepriseCourante.JournalODId) || string.IsNullOrWhiteSpace(paramEntrepriseCourante.JournalVenteId))
                    {
                        var journauxEtalon = Lanlavik.ServiceModel.ServiceProvider.Instance.GetService<Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Journaux.IJournalServiceV1>()
                        .ChargerListeJournalEtalon(ExternalServicesHelper.ExternalContextV1, UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId);
                        businessResult.Merge(BusinessResultHelper.CreateFrom(journauxEtalon, BusinessErrorKindsGestionCom.ListeParamComptable.JournalInexistant));

                        if (businessResult.IsSuccess && journauxEtalon.Value.IsNullOrEmpty() == false)
                            businessResult.Merge(RemplirJournauxVides(paramEntrepriseCourante, journauxEtalon.Value, exercice.Code));
                    }
                    // The settings are saved whenever no step failed, even if some journal is
                    // still blank because neither list had a journal of that type.
                    if (businessResult.IsSuccess)
                        businessResult.Merge(ServiceProviderHelper<IParamGenComptaService>.Instance.SauverParamComptaEntreprise(paramEntrepriseCourante));
                }
                    
            }
            return businessResult;
        }

        /// <summary>
        /// Remplit les journaux vides des paramètres généraux de l'entreprise courante
        /// </summary>
        /// <param name="paramEntrepriseCourante">paramètres généraux de l'entreprise courante dont on veut remplir les journaux vides</param>
        /// <param name="listeJournal">liste des journaux disponibles</param>
        /// <param name="codeExercice">code exercice visé</param>
        private static BusinessResult RemplirJournauxVides(ParamComptaEntreprise paramEntrepriseCourante, List<JournalV1> listeJournal, int codeExercice)
        {
            // Each journal type is attempted only while it is still blank and every earlier
            // attempt succeeded, in the order Achat, OD, Vente.
            BusinessResult businessResult = new BusinessResult();
            if (string.IsNullOrWhiteSpace(paramEntrepriseCourante.JournalAchatId))
                businessResult.Merge(RemplirJournalPourType(listeJournal, TypeJournalV1.Achat, codeExercice, paramEntrepriseCourante));
            if (businessResult.IsSuccess && string.IsNullOrWhiteSpace(paramEntrepriseCourante.JournalODId))
                businessResult.Merge(RemplirJournalPourType(listeJournal, TypeJournalV1.OD, codeExercice, paramEntrepriseCourante));
            if (businessResult.IsSuccess && string.IsNullOrWhiteSpace(paramEntrepriseCourante.JournalVenteId))
                businessResult.Merge(RemplirJournalPourType(listeJournal, TypeJournalV1.Vente, codeExercice, paramEntrepriseCourante));
            return businessResult;
        }

        /// <summary>
        /// Récupère le journal en paramètre à partir de la liste des journaux disponibles, et met à jour les paramètres généraux de l'entreprise courante
        /// </summary>
        /// <param name="listeJournal">liste des journaux disponibles</param>
        /// <param name="typeJournal">type du journal que l'on recherche dans la liste</param>
        /// <param name="codeExercice">code exercice visé</param>
        /// <param name="paramEntrepriseCourante">paramètres généraux de l'entreprise courante</param>
        private static BusinessResult RemplirJournalPourType(List<JournalV1> listeJournal, TypeJournalV1 typeJournal, int codeExercice, ParamComptaEntreprise paramEntrepriseCourante)
        {
            // Fills one settings field from the code returned by DonnerCodeJournalPourType. It
            // writes nothing when that call fails or returns a blank code.
            BusinessResult businessResultReturn = new BusinessResult();
            BusinessResult<string> businessResultJournal = DonnerCodeJournalPourType(listeJournal, typeJournal, codeExercice);
            businessResultReturn.Merge(businessResultJournal);
            if (businessResultReturn.IsSuccess && !(string.IsNullOrWhiteSpace(businessResultJournal.Value)))
            {
                // Only the three handled types change a field; any other TypeJournalV1 value
                // leaves the settings untouched.
                switch (typeJournal)
                {
                    case TypeJournalV1.Achat:
                        paramEntrepriseCourante.JournalAchatId = businessResultJournal.Value;
                        break;
                    case TypeJournalV1.OD:
                        paramEntrepriseCourante.JournalODId = businessResultJournal.Value;
                        break;
                    case TypeJournalV1.Vente:
                        paramEntrepriseCourante.JournalVenteId = businessResultJournal.Value;
                        break;
                }
            }
            return businessResultReturn;
        }

        /// <summary>
        /// Récupère le code du journal du type souhaité dans la liste des journaux fournie, et renvoie le code avec les combinaisons
        /// </summary>
        /// <param name="listeJournal">liste des journaux fournis</param>
        /// <param name="typeJournal">journal cible </param>
        /// <param name="codeExercice">code exercice visé</param>
        /// <returns>code du journal</returns>
        private static BusinessResult<string> DonnerCodeJournalPourType(List<JournalV1> listeJournal, TypeJournalV1 typeJournal, int codeExercice)
        {
            // Returns a successful result with no value when the list holds no journal of the
            // requested type. The caller then leaves the field blank.
            BusinessResult<string> businessResultReturn = new BusinessResult<string>();
            // When several journals share the type, the first one in list order is used.
            var journal = listeJournal.FirstOrDefault(j => j.TypeJournal == typeJournal);
            if (journal != null)
            {
                string codeJournal = journal.Code;
                /* on duplique toujours le journal dans l'exercice vers lequel on passe, 
                 * le service gère alors s'il doit vraiment créer le journal
                 * ou s'il peut le récupérer dans les paramètres généraux de la société de l'exercice */
                var resultCreationJournalPourExercice = ServiceProvider.Instance.GetService<IJournalServiceV1>().CreerJournalEnAutomatique(ExternalServicesHelper.ExternalContextV1, UIContextBase<InfosDossierUIContext>.DefaultContext.CodeDossier, codeExercice, codeJournal);
                // A failed creation is recorded as JournalInexistant and leaves Value unset, so
                // the settings field is not written.
                businessResultReturn.Merge(BusinessResultHelper.CreateFrom(resultCreationJournalPourExercice, BusinessErrorKindsGestionCom.ListeParamComptable.JournalInexistant));
                // The code returned is the one taken from the source list, not a value read back
                // from the creation call.
                if (businessResultReturn.IsSuccess)
                    businessResultReturn.Value = codeJournal;
            }
            return businessResultReturn;
        }
        #endregion
        #endregion[Méthodes privées]
    }
}
