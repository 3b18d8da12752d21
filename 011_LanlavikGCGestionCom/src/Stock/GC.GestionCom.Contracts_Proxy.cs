/*
 * Client-side proxies for stock-related service contracts. Each proxy forwards every contract call
 * to ServiceProxyBase's InnerInterface, inside a bracket of BeforeCall and AfterCall and a retry
 * loop. Every class derives from ServiceProxyBase<T> for its contract T and also implements T, so
 * callers can hold a proxy through the interface alone. Each method runs the same path: BeforeCall
 * with the method's name, then repeated inner calls until one returns or OnExceptionCall refuses
 * another try, then AfterCall with the same name from a finally block. The only per-call state is
 * a local attempt counter, and the endpoint details come from the four constructor arguments
 * handed straight to the base.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.Common.Entities;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Proxy for the chaptalisation reference quantity contract, with a single list-loading
    /// operation that follows the shared retry pattern.
    /// </summary>
    public class IQuantiteReferentielChaptalisationService_Proxy : ServiceProxyBase<IQuantiteReferentielChaptalisationService>,IQuantiteReferentielChaptalisationService
    {
        /// <summary>
        /// All four arguments go to the base constructor unchanged and nothing else is set up here,
        /// so any endpoint or configuration handling belongs to ServiceProxyBase.
        /// </summary>
        public IQuantiteReferentielChaptalisationService_Proxy(string endpointConfigurationName,string wcfFileConfig,ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName,wcfFileConfig,context,serviceProvider) { }
        /// <summary>
        /// Virtual so a subclass can override the forwarding; the list wrapped in the
        /// BusinessResult is returned exactly as the inner interface produced it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<QuantiteReferentielChaptalisation>> ChargerListeQuantiteReferentielChaptalisation()
        {
            // BeforeCall sits outside the try, so if it throws, no inner call is made and
            // AfterCall does not run; only calls that get past this point are paired with
            // AfterCall.
            base.BeforeCall("ChargerListeQuantiteReferentielChaptalisation");
            // Despite its name, this counts failed attempts that were retried. It starts at 0, so
            // the first failure reports 0, and if the call fails three times with retries allowed
            // each time, OnExceptionCall sees 0, 1 and 2.
            int remainingAttempts = 0;
            try
            {
                // The loop has no exit condition of its own: it ends only by returning an inner
                // result or by rethrowing, so OnExceptionCall must eventually return false for a
                // call that keeps failing.
                while (true)
                {
                    try
                    {
                        // Returning from inside the loop still passes through the outer finally,
                        // so AfterCall runs on success as well as on failure.
                        return base.InnerInterface.ChargerListeQuantiteReferentielChaptalisation();
                    }
                    catch (Exception ex)
                    {
                        // OnExceptionCall receives the exception and the number of earlier retried
                        // failures, and its boolean alone decides between another attempt and the
                        // bare throw, which rethrows the same exception with its stack trace
                        // intact.
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            // The counter rises only on the retry path, so the value passed on the
                            // next failure is one higher than the last.
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                // Runs exactly once per proxy call however many attempts were made, whether the
                // call ended by return or by rethrow.
                base.AfterCall("ChargerListeQuantiteReferentielChaptalisation");
            }
        }
    }
    /// <summary>
    /// Proxy for the reconditionnement contract, with save, delete-by-id and load-by-id operations
    /// that each follow the shared retry pattern.
    /// </summary>
    public class IReconditionnementService_Proxy : ServiceProxyBase<IReconditionnementService>,IReconditionnementService
    {
        public IReconditionnementService_Proxy(string endpointConfigurationName,string wcfFileConfig,ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName,wcfFileConfig,context,serviceProvider) { }
        /// <summary>
        /// All five arguments, including the two nullable doubles, are forwarded as received, null
        /// included, and no value is checked or changed in the proxy.
        /// </summary>
        public virtual BusinessResult Sauver(Reconditionnement reconditionnement,bool estLogicielCuverie,System.Nullable<System.Double> quantiteSeuil,System.Nullable<System.Double> quantiteDispo,bool estContexteChampagne)
        {
            base.BeforeCall("Sauver");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // Every retry passes the same argument references again, so a later
                        // attempt sees whatever state those objects have after the failed one.
                        return base.InnerInterface.Sauver(reconditionnement,estLogicielCuverie,quantiteSeuil,quantiteDispo,estContexteChampagne);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("Sauver");
            }
        }
        /// <summary>
        /// Returns the non-generic BusinessResult from the inner interface, so the caller gets the
        /// outcome of the deletion without any entity.
        /// </summary>
        public virtual BusinessResult SupprimerParId(System.Guid reconditionnementId)
        {
            base.BeforeCall("SupprimerParId");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.SupprimerParId(reconditionnementId);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("SupprimerParId");
            }
        }
        /// <summary>
        /// Load by identifier, typed to return a Reconditionnement inside the BusinessResult.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Reconditionnement> ChargerParId(System.Guid reconditionnementId)
        {
            // The name given to BeforeCall is the bare method name, which
            // IRegistreCaveVenteService_Proxy also uses for its ChargerParId, so the string alone
            // does not tell which contract was called.
            base.BeforeCall("ChargerParId");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerParId(reconditionnementId);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerParId");
            }
        }
    }
    /// <summary>
    /// Proxy for the streaming variant of the reconditionnement contract. Both of its operations
    /// take a single parameters object and return a StreamResponse instead of a BusinessResult.
    /// </summary>
    public class IReconditionnementStreamingService_Proxy : ServiceProxyBase<IReconditionnementStreamingService>,IReconditionnementStreamingService
    {
        public IReconditionnementStreamingService_Proxy(string endpointConfigurationName,string wcfFileConfig,ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName,wcfFileConfig,context,serviceProvider) { }
        /// <summary>
        /// The parameters object travels unchanged to the inner interface, and the StreamResponse
        /// comes back as received.
        /// </summary>
        public virtual Lanlavik.ServiceModel.Streaming.StreamResponse Charger(Lanlavik.GC.GestionCom.Stock.ReconditionnementChargerParameters parameter)
        {
            base.BeforeCall("Charger");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // A retried attempt calls Charger again with the same parameter instance,
                        // so each attempt gets a fresh StreamResponse from the inner interface.
                        return base.InnerInterface.Charger(parameter);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("Charger");
            }
        }
        /// <summary>
        /// This Sauver takes a ReconditionnementSauverParameters, unlike the five-argument Sauver
        /// of IReconditionnementService_Proxy. Both report "Sauver" to BeforeCall and AfterCall.
        /// </summary>
        public virtual Lanlavik.ServiceModel.Streaming.StreamResponse Sauver(Lanlavik.GC.GestionCom.Stock.ReconditionnementSauverParameters parameter)
        {
            base.BeforeCall("Sauver");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.Sauver(parameter);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("Sauver");
            }
        }
    }
    /// <summary>
    /// Proxy for the cellar sales register contract, with load, save and delete operations keyed by
    /// a Guid identifier or carried by the entity itself.
    /// </summary>
    public class IRegistreCaveVenteService_Proxy : ServiceProxyBase<IRegistreCaveVenteService>,IRegistreCaveVenteService
    {
        public IRegistreCaveVenteService_Proxy(string endpointConfigurationName,string wcfFileConfig,ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName,wcfFileConfig,context,serviceProvider) { }
        /// <summary>
        /// The id is forwarded unchanged on every attempt. Whatever the inner interface returns for
        /// an id with no match is passed back as it is.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Stock.RegistreCaveVente> ChargerParId(System.Guid id)
        {
            base.BeforeCall("ChargerParId");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerParId(id);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerParId");
            }
        }
        /// <summary>
        /// Returns a BusinessResult typed with RegistreCaveVente, so the caller receives the entity
        /// as the inner interface sends it back after saving, not the instance passed in.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Stock.RegistreCaveVente> Sauver(Lanlavik.GC.GestionCom.Stock.RegistreCaveVente registreCaveVente)
        {
            base.BeforeCall("Sauver");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.Sauver(registreCaveVente);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("Sauver");
            }
        }
        /// <summary>
        /// Same shape as the other delete operations: a Guid in, a plain BusinessResult out,
        /// retried through OnExceptionCall.
        /// </summary>
        public virtual BusinessResult SupprimerParId(System.Guid id)
        {
            base.BeforeCall("SupprimerParId");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.SupprimerParId(id);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("SupprimerParId");
            }
        }
    }
    /// <summary>
    /// Proxy for the regulation and activation contract tied to regional parameter saving. Its one
    /// operation is the only method here with an out parameter alongside a BusinessResult return.
    /// </summary>
    public class IRegulActivationDRMDematAlcoolService_Proxy : ServiceProxyBase<IRegulActivationDRMDematAlcoolService>,IRegulActivationDRMDematAlcoolService
    {
        public IRegulActivationDRMDematAlcoolService_Proxy(string endpointConfigurationName,string wcfFileConfig,ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName,wcfFileConfig,context,serviceProvider) { }
        /// <summary>
        /// C# requires paramEntrFiscId to be assigned before a normal return, and here only the
        /// inner call assigns it. If every attempt throws, the method leaves by exception and the
        /// caller's variable gets no value from it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SauverParamRegionaux(Lanlavik.GC.ComptaMat.Parametre.EntrFisc entrFisc,Lanlavik.GC.ComptaMat.Parametre.ParamEntrFisc paramEntrFisc,Lanlavik.GC.ComptaMat.Parametre.ParamDomaine paramDomaine,Lanlavik.GC.ComptaMat.Parametre.ParamRegion paramRegion,Lanlavik.GC.Common.Divers.ContexteJournal contexteJournal,bool regulDematAlcoolNecessaire,bool estRegistreDeCave,out System.Guid paramEntrFiscId)
        {
            base.BeforeCall("SauverParamRegionaux");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // Each attempt passes the same out variable, so a retry overwrites any
                        // value a failed attempt may have written, and the successful attempt's
                        // value is the one the caller sees.
                        return base.InnerInterface.SauverParamRegionaux(entrFisc,paramEntrFisc,paramDomaine,paramRegion,contexteJournal,regulDematAlcoolNecessaire,estRegistreDeCave,out paramEntrFiscId);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("SauverParamRegionaux");
            }
        }
    }
    /// <summary>
    /// Proxy for the reintegration contract, with save, load-by-id and delete-by-id operations.
    /// </summary>
    public class IReintegrationService_Proxy : ServiceProxyBase<IReintegrationService>,IReintegrationService
    {
        public IReintegrationService_Proxy(string endpointConfigurationName,string wcfFileConfig,ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName,wcfFileConfig,context,serviceProvider) { }
        /// <summary>
        /// Both the reintegration and the ExoComptaMat argument go through unchanged on every
        /// attempt.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Reintegration> Sauver(Reintegration reintegration,Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant)
        {
            base.BeforeCall("Sauver");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.Sauver(reintegration,exoComptaSocieNegociant);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("Sauver");
            }
        }
        /// <summary>
        /// The name string matches the method name, so BeforeCall and AfterCall for this load use
        /// "ChargerReintegrationParId" rather than the shorter ChargerParId used by other proxies.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Reintegration> ChargerReintegrationParId(System.Guid reintegrationId)
        {
            base.BeforeCall("ChargerReintegrationParId");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerReintegrationParId(reintegrationId);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerReintegrationParId");
            }
        }
        /// <summary>
        /// The parameter type is written as Guid through the using directive, the same System.Guid
        /// the other delete methods take.
        /// </summary>
        public virtual BusinessResult SupprimerReintegrationParId(Guid reintegrationId)
        {
            base.BeforeCall("SupprimerReintegrationParId");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.SupprimerReintegrationParId(reintegrationId);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("SupprimerReintegrationParId");
            }
        }
    }
    /// <summary>
    /// Proxy for the contract that transfers non-sellable stock to sellable stock. Two query
    /// operations take a reference date, and a save returns a list of Guids.
    /// </summary>
    public class ITransfertStockCommercialisableService_Proxy : ServiceProxyBase<ITransfertStockCommercialisableService>,ITransfertStockCommercialisableService
    {
        public ITransfertStockCommercialisableService_Proxy(string endpointConfigurationName,string wcfFileConfig,ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName,wcfFileConfig,context,serviceProvider) { }
        /// <summary>
        /// The reference DateTime is passed as received, including its Kind, and the
        /// BasculementStockCommercialisable in the result is the inner interface's.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Stock.BasculementStockCommercialisable> DonnerStockNonCommercialisableATransferer(System.DateTime dtReference)
        {
            base.BeforeCall("DonnerStockNonCommercialisableATransferer");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.DonnerStockNonCommercialisableATransferer(dtReference);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("DonnerStockNonCommercialisableATransferer");
            }
        }
        /// <summary>
        /// The list of Guids inside the returned BusinessResult comes straight from the inner
        /// interface; the proxy neither reads nor changes it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> Sauver(Lanlavik.GC.GestionCom.Stock.TransfertStockCommercialisable transfertStockCommercialisable)
        {
            base.BeforeCall("Sauver");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.Sauver(transfertStockCommercialisable);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("Sauver");
            }
        }
        /// <summary>
        /// The answer is a BusinessResult&lt;bool&gt;, so the flag and any messages about how it
        /// was computed come back together in one object.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Boolean> ExisteStockNonCommercialisableATransferer(System.DateTime dtReference)
        {
            base.BeforeCall("ExisteStockNonCommercialisableATransferer");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ExisteStockNonCommercialisableATransferer(dtReference);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("ExisteStockNonCommercialisableATransferer");
            }
        }
    }
    /// <summary>
    /// Proxy for the stock calculation contract. Unlike the other proxies, its methods return the
    /// computed value directly and hand back the BusinessResult through an out parameter named br.
    /// </summary>
    public class ICalculStockServices_Proxy : ServiceProxyBase<ICalculStockServices>,ICalculStockServices
    {
        public ICalculStockServices_Proxy(string endpointConfigurationName,string wcfFileConfig,ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName,wcfFileConfig,context,serviceProvider) { }
        /// <summary>
        /// The list of results is the return value and br is the out parameter. Both come only from
        /// the successful inner call, and on a rethrow the caller gets neither.
        /// </summary>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Stock.CalculStockResultat> CalculerStockPourInventaire(Lanlavik.GC.GestionCom.Stock.CalculStockOptions options,out Lanlavik.Data.BusinessResult br)
        {
            base.BeforeCall("CalculerStockPourInventaire");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // Passing out br on each attempt means a retry replaces whatever the
                        // failed attempt left in br before the value reaches the caller.
                        return base.InnerInterface.CalculerStockPourInventaire(options,out br);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("CalculerStockPourInventaire");
            }
        }
        /// <summary>
        /// Same pattern as CalculerStockPourInventaire, but the list holds CalculStockResultatCompl
        /// items.
        /// </summary>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Stock.CalculStockResultatCompl> CalculerStockPourEtatStock(Lanlavik.GC.GestionCom.Stock.CalculStockOptions options,out Lanlavik.Data.BusinessResult br)
        {
            base.BeforeCall("CalculerStockPourEtatStock");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.CalculerStockPourEtatStock(options,out br);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("CalculerStockPourEtatStock");
            }
        }
        /// <summary>
        /// Returns one CalculStockResultat for a single inventory line. The boolean flag is
        /// forwarded unchanged for the inner interface to interpret.
        /// </summary>
        public virtual Lanlavik.GC.GestionCom.Stock.CalculStockResultat DonnerStockFin(Lanlavik.GC.GestionCom.Stock.InventaireDetail ligneInventaire,System.Boolean paramStockPhyBtParFisca,out Lanlavik.Data.BusinessResult br)
        {
            base.BeforeCall("DonnerStockFin");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.DonnerStockFin(ligneInventaire,paramStockPhyBtParFisca,out br);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("DonnerStockFin");
            }
        }
        /// <summary>
        /// Takes an extra movement identifier that is forwarded with the inventory line and flag,
        /// and returns a list instead of the single result that DonnerStockFin returns.
        /// </summary>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Stock.CalculStockResultat> DonnerStockFinParDegre(Lanlavik.GC.GestionCom.Stock.InventaireDetail ligneInventaire,System.Guid mvtStockIdAInclure,System.Boolean paramStockPhyBtParFisca,out Lanlavik.Data.BusinessResult br)
        {
            base.BeforeCall("DonnerStockFinParDegre");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.DonnerStockFinParDegre(ligneInventaire,mvtStockIdAInclure,paramStockPhyBtParFisca,out br);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("DonnerStockFinParDegre");
            }
        }
        /// <summary>
        /// The nullable decimal from the inner interface is returned as is, so a null result
        /// reaches the caller unchanged, with br carrying the accompanying BusinessResult.
        /// </summary>
        public virtual System.Nullable<System.Decimal> DonnerStockFinComptaMat(Lanlavik.GC.GestionCom.Stock.InventaireDetail ligneInventaire,System.Boolean paramStockPhyBtParFisca,out Lanlavik.Data.BusinessResult br)
        {
            base.BeforeCall("DonnerStockFinComptaMat");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.DonnerStockFinComptaMat(ligneInventaire,paramStockPhyBtParFisca,out br);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                base.AfterCall("DonnerStockFinComptaMat");
            }
        }
        /// <summary>
        /// The boolean and br both come from one successful inner call. The method runs the same
        /// BeforeCall, retry and AfterCall sequence as every other method in these proxies.
        /// </summary>
        public virtual System.Boolean StockZeroComptaMat(System.Guid produitId,out Lanlavik.Data.BusinessResult br)
        {
            base.BeforeCall("StockZeroComptaMat");
            int remainingAttempts = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.StockZeroComptaMat(produitId,out br);
                    }
                    catch (Exception ex)
                    {
                        if (base.OnExceptionCall(ex, remainingAttempts))
                        {
                            remainingAttempts++;
                        }
                        else { throw; }
                    }
                }
            }
            finally
            {
                // This AfterCall closes the last proxy method, and the name it passes matches the
                // one given to BeforeCall in the same method.
                base.AfterCall("StockZeroComptaMat");
            }
        }
    }
}
