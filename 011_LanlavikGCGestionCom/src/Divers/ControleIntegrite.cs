/*
 * Client proxies for IControleIntegriteService and IControleIntegriteStreamingService. The first
 * class sends save and load calls for integrity records and the second sends one filtered load
 * that returns a dedicated stream response. Every method uses the same pattern: BeforeCall with
 * its name, a loop that repeats the InnerInterface call while OnExceptionCall returns true for the
 * thrown exception and the current failure count, and AfterCall in a finally block. No state is
 * kept between calls apart from what the base class holds.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using Lanlavik.Data.Serialization;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Entity;
using Lanlavik.ServiceModel.Runtime.Proxies;
using static Lanlavik.GC.Common.CommonCst;

using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Divers.Integrite;
#endregion

namespace Lanlavik.GC.GestionCom.Divers
{
    #region Contrats

    /// <summary>
    /// All methods are virtual, so a subclass can override a single operation and still rely on the
    /// base call hooks for the others.
    /// </summary>
    public class IControleIntegriteService_Proxy : ServiceProxyBase<IControleIntegriteService>, IControleIntegriteService
    {
        /// <summary>
        /// The four constructor arguments go straight to ServiceProxyBase; this class stores
        /// nothing of its own.
        /// </summary>
        public IControleIntegriteService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

        /// <summary>
        /// A save call. If a failure happens after the server has already stored the record and
        /// OnExceptionCall returns true, the retry sends the same document again.
        /// </summary>
        public virtual BusinessResult SauverControleIntegriteDocument(Integrite.ControleIntegriteDocument controleIntegriteDocument)
        {
            BeforeCall("SauverControleIntegriteDocument");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.SauverControleIntegriteDocument(controleIntegriteDocument);
                    }
                    catch (Exception exception)
                    {
                        // The loop ends only when the inner call returns or when OnExceptionCall
                        // returns false, so the number of attempts depends entirely on that
                        // method.
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("SauverControleIntegriteDocument");
            }
        }

        /// <summary>
        /// This parameter type is written without the Integrite prefix that the other record types
        /// in this class carry.
        /// </summary>
        public virtual BusinessResult SauverControleIntegriteJournalisationFusionClient(ControleIntegriteJournalisationFusionClient controleIntegriteJournalisationFusionClient)
        {
            BeforeCall("SauverControleIntegriteJournalisationFusionClient");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        // The argument is passed through untouched, and the BusinessResult is
                        // returned exactly as the inner interface gives it.
                        return InnerInterface.SauverControleIntegriteJournalisationFusionClient(controleIntegriteJournalisationFusionClient);
                    }
                    catch (Exception exception)
                    {
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("SauverControleIntegriteJournalisationFusionClient");
            }
        }

        /// <summary>
        /// Same retry pattern as the other save methods, applied to the cash-movement integrity
        /// record.
        /// </summary>
        public virtual BusinessResult SauverControleIntegriteTPVMvtEspece(Integrite.ControleIntegriteTPVMvtEspece controleIntegriteTPVMvtEspece)
        {
            BeforeCall("SauverControleIntegriteTPVMvtEspece");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.SauverControleIntegriteTPVMvtEspece(controleIntegriteTPVMvtEspece);
                    }
                    catch (Exception exception)
                    {
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("SauverControleIntegriteTPVMvtEspece");
            }
        }

        /// <summary>
        /// This saves the integrity record for a deleted document. Like every method here, it
        /// performs no local check on the argument before sending it.
        /// </summary>
        public virtual BusinessResult SauverControleIntegriteDocumentSupprime(Integrite.ControleIntegriteDocumentSupprime controleIntegriteDocumentSupprime)
        {
            BeforeCall("SauverControleIntegriteDocumentSupprime");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.SauverControleIntegriteDocumentSupprime(controleIntegriteDocumentSupprime);
                    }
                    catch (Exception exception)
                    {
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("SauverControleIntegriteDocumentSupprime");
            }
        }

        /// <summary>
        /// This sends the whole list in one call, so a retry resends every element rather than only
        /// the ones that might have failed.
        /// </summary>
        public virtual BusinessResult SauverControleIntegriteReglement(List<Integrite.ControleIntegriteReglement> listControleIntegriteReglement)
        {
            BeforeCall("SauverControleIntegriteReglement");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.SauverControleIntegriteReglement(listControleIntegriteReglement);
                    }
                    catch (Exception exception)
                    {
                        // The exception and the current failure count are handed to
                        // OnExceptionCall. For example, a first failure is reported with 0 and, if
                        // accepted, the next attempt's failure with 1.
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("SauverControleIntegriteReglement");
            }
        }

        /// <summary>
        /// The filter is sent unchanged on each attempt, and the list comes back inside the
        /// BusinessResult without any local filtering or sorting.
        /// </summary>
        public virtual BusinessResult<List<Integrite.ControleIntegriteDocument>> ChargerListeControleIntegriteDocument(ControleIntegriteFiltre filtre)
        {
            BeforeCall("ChargerListeControleIntegriteDocument");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerListeControleIntegriteDocument(filtre);
                    }
                    catch (Exception exception)
                    {
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerListeControleIntegriteDocument");
            }
        }

        /// <summary>
        /// Takes no arguments, so every attempt asks the same question. The count arrives as
        /// BusinessResult of int rather than as a plain int.
        /// </summary>
        public virtual BusinessResult<int> ChargerNombreEmpreintesDocuments()
        {
            BeforeCall("ChargerNombreEmpreintesDocuments");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerNombreEmpreintesDocuments();
                    }
                    catch (Exception exception)
                    {
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        // The counter is local to this call, so each new call to the method starts
                        // again at 0.
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerNombreEmpreintesDocuments");
            }
        }

        /// <summary>
        /// The document identifier is sent as given on each attempt, including Guid.Empty, because
        /// nothing here checks it.
        /// </summary>
        public virtual BusinessResult<Integrite.ControleIntegriteDocument> ChargerControleIntegritePourDocument(Guid documentId)
        {
            BeforeCall("ChargerControleIntegritePourDocument");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerControleIntegritePourDocument(documentId);
                    }
                    catch (Exception exception)
                    {
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                // AfterCall runs in finally, so it also runs when the exception that escapes comes
                // from the last retry.
                AfterCall("ChargerControleIntegritePourDocument");
            }
        }
    }
    /// <summary>
    /// Separate proxy over the streaming contract, built with the same constructor arguments as the
    /// class above.
    /// </summary>
    public class IControleIntegriteStreamingService_Proxy : ServiceProxyBase<IControleIntegriteStreamingService>, IControleIntegriteStreamingService
    {
        public IControleIntegriteStreamingService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

        /// <summary>
        /// The result type here is ControleIntegriteChargerStreamResponse rather than
        /// BusinessResult, and it is returned without being read, so consuming it is left to the
        /// caller.
        /// </summary>
        public virtual ControleIntegriteChargerStreamResponse ChargerControleIntegriteAvecFiltre(ControleIntegriteChargerParameters controleIntegriteChargerParameters)
        {
            BeforeCall("ChargerControleIntegriteAvecFiltre");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerControleIntegriteAvecFiltre(controleIntegriteChargerParameters);
                    }
                    catch (Exception exception)
                    {
                        // A rejected exception is rethrown as it is; this method never wraps
                        // failures in a response object.
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerControleIntegriteAvecFiltre");
            }
        }
    }

    #endregion
}
