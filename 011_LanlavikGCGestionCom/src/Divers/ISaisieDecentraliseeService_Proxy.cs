/*
 * Client proxy for ISaisieDecentraliseeService. Its single method sends a boolean setting to
 * InnerInterface between BeforeCall and AfterCall, which are given the method name. It repeats the
 * call while OnExceptionCall accepts the exception it threw.
 */
#region Using Directives

using System;

using Lanlavik.Data.Serialization;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Entity;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.GC.Common.Cuve;
using GC.ComptaMat.Entities;
using Lanlavik.GC.Common.Divers;
#endregion

namespace Lanlavik.GC.GestionCom.Divers
{
    public class ISaisieDecentraliseeService_Proxy : ServiceProxyBase<ISaisieDecentraliseeService>, ISaisieDecentraliseeService
    {
        public ISaisieDecentraliseeService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

        /// <summary>
        /// The boolean is sent unchanged on each attempt, so a retry repeats the same update, and
        /// the BusinessResult is returned as received.
        /// </summary>
        public virtual BusinessResult MettreAJourEnvoiParamRecommandePourSiteCentral(bool doitEnvoyerParamSD)
        {
            BeforeCall("MettreAJourEnvoiParamRecommandePourSiteCentral");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.MettreAJourEnvoiParamRecommandePourSiteCentral(doitEnvoyerParamSD);
                    }
                    catch (Exception exception)
                    {
                        // When OnExceptionCall returns false, the current exception is rethrown
                        // with its original stack trace.
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("MettreAJourEnvoiParamRecommandePourSiteCentral");
            }
        }
    }
}
