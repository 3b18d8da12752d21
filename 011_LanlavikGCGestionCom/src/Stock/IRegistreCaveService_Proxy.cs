/*
 * Implements IRegistreCaveService by passing each operation to InnerInterface from
 * ServiceProxyBase, all in the same wrapper. BeforeCall is called with the operation name, then a
 * loop makes the inner call. On an exception, OnExceptionCall receives it with the number of
 * retries so far and either asks for another attempt, which raises the count, or has it rethrown.
 * AfterCall with the same name runs in finally once the call is over. Out lists, Guids, dates and
 * counts are handed back only from the attempt that succeeds. Void operations end the loop with an
 * explicit return.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Every member is virtual and forwards its arguments unchanged. The only behaviour added is
    /// the shared bracket of BeforeCall, the retry loop and AfterCall.
    /// </summary>
    public class IRegistreCaveService_Proxy :
        ServiceProxyBase<IRegistreCaveService>,
        IRegistreCaveService
    {
        /// <summary>
        /// Passes the four constructor arguments to ServiceProxyBase unchanged and keeps nothing
        /// itself.
        /// </summary>
        public IRegistreCaveService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
       : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        { }
        /// <summary>
        /// ChargerListeCorresDetail
        /// </summary>
        /// <param name="codeFonctionnalite"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public virtual List<CorresDetail> ChargerListeCorresDetail(string codeFonctionnalite, out BusinessResult businessResult)
        {
            // BeforeCall runs before the try, so AfterCall is called only when BeforeCall has
            // returned normally.
            BeforeCall("ChargerListeCorresDetail");
            try
            {
                // Counts retries already made; the first failure reaches OnExceptionCall with 0.
                int counter = 0;
                // The loop exits only through the return below or through a rethrow, which is why
                // businessResult is definitely assigned on a normal return.
                while (true)
                {
                    try
                    {
                        // The list comes back exactly as the inner call built it; the proxy does
                        // not copy it, filter it or replace a null.
                        return InnerInterface.ChargerListeCorresDetail(codeFonctionnalite, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        // Example: if OnExceptionCall returns true once and then false, the inner
                        // method runs twice and the second exception leaves the method.
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                // In finally, so it also runs when the exception is rethrown.
                AfterCall("ChargerListeCorresDetail");
            }
        }

        /// <summary>
        /// SauverListeCorresDetail
        /// </summary>
        /// <param name="listeCorresDetailASauver"></param>
        /// <param name="businessResult"></param>
        public virtual void SauverListeCorresDetail(List<CorresDetail> listeCorresDetailASauver, out BusinessResult businessResult)
        {
            // The list is passed by reference, so a retry sends the same list object, with any
            // changes an earlier failed attempt made to it.
            BeforeCall("SauverListeCorresDetail");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        InnerInterface.SauverListeCorresDetail(listeCorresDetailASauver, out businessResult);
                        // Needed to leave while (true); without it a successful save would be
                        // repeated.
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("SauverListeCorresDetail");
            }
        }

        /// <summary>
        /// AjouterListeCorresDetail
        /// </summary>
        /// <param name="listeCorresDetailAAjouter"></param>
        /// <param name="businessResult"></param>
        public virtual void AjouterListeCorresDetail(List<CorresDetail> listeCorresDetailAAjouter, out BusinessResult businessResult)
        {
            // The same retry rule applies as for the save: a retry sends the same list object
            // again.
            BeforeCall("AjouterListeCorresDetail");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        InnerInterface.AjouterListeCorresDetail(listeCorresDetailAAjouter, out businessResult);
                        // Stops the loop after the first attempt that returns.
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("AjouterListeCorresDetail");
            }
        }

        /// <summary>
        /// ChargerListeRegCaveHisto
        /// </summary>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public virtual List<RegCaveHisto> ChargerListeRegCaveHisto(out BusinessResult businessResult)
        {
            // Takes only the out parameter, so each retry repeats an identical call.
            BeforeCall("ChargerListeRegCaveHisto");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerListeRegCaveHisto(out businessResult);
                    }
                    catch (Exception ex)
                    {
                        // Only OnExceptionCall's answer decides whether the loop continues; the
                        // proxy sets no limit of its own.
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerListeRegCaveHisto");
            }
        }

        /// <summary>
        /// AjouterRegCaveHisto
        /// </summary>
        /// <param name="RegCaveHistoAAjouter"></param>
        /// <param name="businessResult"></param>
        public virtual void AjouterRegCaveHisto(RegCaveHisto RegCaveHistoAAjouter, out BusinessResult businessResult)
        {
            // The parameter name starts with a capital letter, unlike the others, and is forwarded
            // under that name as it stands.
            BeforeCall("AjouterRegCaveHisto");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        InnerInterface.AjouterRegCaveHisto(RegCaveHistoAAjouter, out businessResult);
                        // Ends the loop once AjouterRegCaveHisto has returned without throwing.
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("AjouterRegCaveHisto");
            }
        }

        /// <summary>
        /// ChargerListeRegCaveIterationMVTCM
        /// </summary>
        /// <param name="entrFiscId"></param>
        /// <param name="choixMvtComptaMat"></param>
        /// <param name="dtLiaison"></param>
        /// <param name="dtMoisCourant"></param>
        /// <param name="marquageEditionId"></param>
        /// <param name="nbEcritures"></param>
        /// <param name="dtSystemeMax"></param>
        /// <param name="listeCorresAbs"></param>
        /// <param name="marquerEcritures"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public virtual List<RegCaveIterationMVTCM> ChargerListeRegCaveIterationMVTCM(Guid entrFiscId, StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat, DateTime dtLiaison, DateTime dtMoisCourant, out Guid marquageEditionId, out int nbEcritures, out DateTime dtSystemeMax, out List<CorresDetail> listeCorresAbs, out bool marquerEcritures, out BusinessResult businessResult)
        {
            // This method's name is repeated by hand in AfterCall below; keep the two strings the
            // same when renaming.
            BeforeCall("ChargerListeRegCaveIterationMVTCM");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // All six out values are assigned only by the attempt that returns. If an
                        // attempt throws, the loop starts again and whatever the out variables
                        // hold is replaced by the next successful call.
                        return InnerInterface.ChargerListeRegCaveIterationMVTCM(entrFiscId, choixMvtComptaMat, dtLiaison, dtMoisCourant, out marquageEditionId, out nbEcritures, out dtSystemeMax, out listeCorresAbs, out marquerEcritures, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        // A bare throw rethrows the original exception with its stack trace rather
                        // than wrapping it.
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerListeRegCaveIterationMVTCM");
            }
        }

        /// <summary>
        /// VerifierRegCaveCloture
        /// </summary>
        /// <param name="entrFiscId"></param>
        /// <param name="dtFinDeclaration"></param>
        /// <param name="marquageEditionId"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public virtual bool VerifierRegCaveCloture(Guid entrFiscId, DateTime dtFinDeclaration, Guid marquageEditionId, out BusinessResult businessResult)
        {
            // Returns the inner bool unchanged; a false result is a normal return, not an
            // exception, so it is never retried.
            BeforeCall("VerifierRegCaveCloture");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // marquageEditionId goes in as a plain argument here, while
                        // ChargerListeRegCaveIterationMVTCM hands a value of that name out; this
                        // proxy does not link the two.
                        return InnerInterface.VerifierRegCaveCloture(entrFiscId, dtFinDeclaration, marquageEditionId, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("VerifierRegCaveCloture");
            }
        }

        /// <summary>
        /// MarquerRegCaveNrLiaison
        /// </summary>
        /// <param name="entrFiscId"></param>
        /// <param name="choixMvtComptaMat"></param>
        /// <param name="dtLiaison"></param>
        /// <param name="marquageEditionId"></param>
        /// <param name="nbEcrituresMarquees"></param>
        /// <param name="dtSystemeMax"></param>
        /// <param name="nouveauNrLiaison"></param>
        /// <param name="businessResult"></param>
        public virtual void MarquerRegCaveNrLiaison(Guid entrFiscId, StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat, DateTime dtLiaison, Guid marquageEditionId, int nbEcrituresMarquees, DateTime dtSystemeMax, int nouveauNrLiaison, out BusinessResult businessResult)
        {
            // Forwards seven values and returns only businessResult. The proxy does not check that
            // the counts and dates are consistent with each other.
            BeforeCall("MarquerRegCaveNrLiaison");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // A retry resends every argument unchanged, including nouveauNrLiaison, so
                        // each attempt gets the same number.
                        InnerInterface.MarquerRegCaveNrLiaison(entrFiscId, choixMvtComptaMat, dtLiaison, marquageEditionId, nbEcrituresMarquees, dtSystemeMax, nouveauNrLiaison, out businessResult);
                        // Without this return, a successful marking would be applied again on the
                        // next pass of the loop.
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("MarquerRegCaveNrLiaison");
            }
        }

        /// <summary>
        /// MajExport
        /// </summary>
        /// <param name="entrFiscId"></param>
        /// <param name="choixMvtComptaMat"></param>
        /// <param name="dtLiaison"></param>
        /// <param name="marquageEditionId"></param>
        /// <param name="nbEcrituresMarquees"></param>
        /// <param name="dtSystemeMax"></param>
        /// <param name="dateExport"></param>
        /// <param name="nomFichier"></param>
        /// <param name="commentaire"></param>
        /// <param name="nrLiaison"></param>
        /// <param name="businessResult"></param>
        public virtual void MajExport(Guid entrFiscId, StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat, DateTime dtLiaison, Guid marquageEditionId, int nbEcrituresMarquees, DateTime dtSystemeMax, DateTime dateExport, string nomFichier, string commentaire, int nrLiaison, out BusinessResult businessResult)
        {
            // Passes on ten input values in their declared order; because dtLiaison and dateExport
            // are both DateTime, swapping them at a call site would still compile.
            BeforeCall("MajExport");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // nomFichier and commentaire are passed on as they are, null included.
                        InnerInterface.MajExport(entrFiscId, choixMvtComptaMat, dtLiaison, marquageEditionId, nbEcrituresMarquees, dtSystemeMax, dateExport, nomFichier, commentaire, nrLiaison, out businessResult);
                        // Ends the loop after the first call that did not throw.
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("MajExport");
            }
        }

        /// <summary>
        /// DemarquerFichier
        /// </summary>
        /// <param name="listeNrLiaisonSelectionne"></param>
        /// <param name="dateJour"></param>
        /// <param name="contexteJournal"></param>
        /// <param name="listeFichierASupp"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public virtual bool DemarquerFichier(List<int> listeNrLiaisonSelectionne, DateTime dateJour, Lanlavik.GC.Common.Divers.ContexteJournal contexteJournal, out List<RegCaveHisto> listeFichierASupp, out BusinessResult businessResult)
        {
            // The bool result, listeFichierASupp and businessResult all come from the same
            // successful attempt.
            BeforeCall("DemarquerFichier");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // contexteJournal and the selected list are the same objects on every
                        // retry.
                        return InnerInterface.DemarquerFichier(listeNrLiaisonSelectionne, dateJour, contexteJournal, out listeFichierASupp, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("DemarquerFichier");
            }
        }

        /// <summary>
        /// MettreAJourSuiteActivationRegistreDeCave
        /// </summary>
        /// <returns></returns>
        public virtual Lanlavik.Data.BusinessResult<ResteAFaireSuiteActivationRegistreDeCave> MettreAJourSuiteActivationRegistreDeCave()
        {
            // The outcome and its status come back together in one
            // BusinessResult<ResteAFaireSuiteActivationRegistreDeCave>, with no out parameter.
            BeforeCall("MettreAJourSuiteActivationRegistreDeCave");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.MettreAJourSuiteActivationRegistreDeCave();
                    }
                    catch (Exception ex)
                    {
                        // Each accepted exception raises counter by one before the next attempt; a
                        // declined one ends the method with that exception.
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                // Marks the end of the operation once, whether it returned or threw.
                AfterCall("MettreAJourSuiteActivationRegistreDeCave");
            }
        }
    }
}
