/*
 * Client proxy for IInitialisationService. Each method sends its arguments to InnerInterface,
 * places the call between BeforeCall and AfterCall named after the method, and repeats the call
 * while OnExceptionCall accepts the thrown exception. Some methods return a BusinessResult, two
 * hand theirs back through an out parameter, and one returns nothing. Those last three need an
 * explicit return inside the loop, because otherwise the loop would call the operation again after
 * a success.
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
#endregion

namespace Lanlavik.GC.GestionCom.Divers
{
    /// <summary>
    /// All members are virtual pass-throughs, with no fields and no state shared between calls
    /// apart from what the base class holds.
    /// </summary>
    public class IInitialisationService_Proxy : ServiceProxyBase<IInitialisationService>, IInitialisationService
    {
        public IInitialisationService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

        /// <summary>
        /// The BusinessResult wraps a nullable Guid, and this method passes it on as received;
        /// whether the Guid is null is left to the caller.
        /// </summary>
        public virtual BusinessResult<Guid?> InitialiserBase(InitialisationInformation initialisationInformation)
        {
            BeforeCall("InitialiserBase");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.InitialiserBase(initialisationInformation);
                    }
                    catch (Exception exception)
                    {
                        // With this bare throw, the exception that reaches the caller is the one
                        // from the last attempt, not the first.
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("InitialiserBase");
            }
        }

        /// <summary>
        /// Both strings are sent unchanged on every attempt, and nothing here checks them for null
        /// or emptiness.
        /// </summary>
        public virtual BusinessResult InitialiserBasePourTU(string nomBDD, string cheminBDD)
        {
            BeforeCall("InitialiserBasePourTU");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.InitialiserBasePourTU(nomBDD, cheminBDD);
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
                AfterCall("InitialiserBasePourTU");
            }
        }

        /// <summary>
        /// The same schema list reference is passed on each retry, and the comparison text comes
        /// back inside a BusinessResult of string.
        /// </summary>
        public virtual BusinessResult<string> ComparerBaseSchema(string nomBDD1, string nomBDD2, List<string> listeSchemas)
        {
            BeforeCall("ComparerBaseSchema");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ComparerBaseSchema(nomBDD1, nomBDD2, listeSchemas);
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
                AfterCall("ComparerBaseSchema");
            }
        }

        /// <summary>
        /// Same pattern as the other comparison methods, taking a script file path instead of a
        /// schema list.
        /// </summary>
        public virtual BusinessResult<string> ComparerBaseStructure(string nomBDD1, string nomBDD2, string scriptFile)
        {
            BeforeCall("ComparerBaseStructure");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ComparerBaseStructure(nomBDD1, nomBDD2, scriptFile);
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
                AfterCall("ComparerBaseStructure");
            }
        }

        /// <summary>
        /// Four string arguments are sent positionally, so their order must match the service
        /// contract exactly.
        /// </summary>
        public virtual BusinessResult<string> ComparerBaseDonnees(string nomBDD1, string nomBDD2, string listeTable, string scriptFile)
        {
            BeforeCall("ComparerBaseDonnees");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ComparerBaseDonnees(nomBDD1, nomBDD2, listeTable, scriptFile);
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
                AfterCall("ComparerBaseDonnees");
            }
        }

        /// <summary>
        /// Here the result travels through an out parameter instead of a return value. Each attempt
        /// assigns br again, so after retries the caller sees the value from the call that finally
        /// succeeded.
        /// </summary>
        public virtual void MiseAJourUtilisateursSQL(out BusinessResult br)
        {
            BeforeCall("MiseAJourUtilisateursSQL");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        InnerInterface.MiseAJourUtilisateursSQL(out br);
                        // Without this return the while loop would call the operation again after
                        // a success. A void method has no return value to end the loop the way the
                        // other methods do.
                        return;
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
                AfterCall("MiseAJourUtilisateursSQL");
            }
        }

        /// <summary>
        /// This has the same out-parameter shape as MiseAJourUtilisateursSQL. If the last attempt
        /// throws, the exception escapes and the caller never reads businessResult.
        /// </summary>
        public virtual void ActualiserDonneesDeReference(out BusinessResult businessResult)
        {
            BeforeCall("ActualiserDonneesDeReference");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        InnerInterface.ActualiserDonneesDeReference(out businessResult);
                        // This return is what ends the loop after a successful call. It leaves
                        // through the finally block, so AfterCall still runs.
                        return;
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
                AfterCall("ActualiserDonneesDeReference");
            }
        }

        /// <summary>
        /// Nothing is returned and there is no out parameter, so the caller learns of a failure
        /// only through an exception that OnExceptionCall declined.
        /// </summary>
        public virtual void FinaliserInitialisationBDD(int ancienDomaine, int nouveauDomaine, string cheminApplication, string cheminPathData, string codeDossier)
        {
            BeforeCall("FinaliserInitialisationBDD");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        // The five arguments, including both integer domain values, are sent in
                        // the order the contract declares, with no local checks.
                        InnerInterface.FinaliserInitialisationBDD(ancienDomaine, nouveauDomaine, cheminApplication, cheminPathData, codeDossier);
                        return;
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
                // AfterCall runs here even when the void call fails, because it sits in finally
                // and not after the loop.
                AfterCall("FinaliserInitialisationBDD");
            }
        }

        /// <summary>
        /// This returns a BusinessResult built from the two strings sent unchanged. The method name
        /// is used exactly as the contract spells it.
        /// </summary>
        public virtual BusinessResult ControlerPresenseValdico(string cheminApplication, string codeDossier)
        {
            BeforeCall("ControlerPresenseValdico");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ControlerPresenseValdico(cheminApplication, codeDossier);
                    }
                    catch (Exception exception)
                    {
                        // This is the same retry gate as every other method: true starts another
                        // attempt and false rethrows.
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("ControlerPresenseValdico");
            }
        }
    }
}
