/*
 * Forwards loading and saving of the ParamCourrierMailing settings to the inner interface from
 * ServiceProxyBase. Each call is bracketed by BeforeCall and AfterCall and is retried after an
 * exception while OnExceptionCall allows it.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
    using System;
    using System.Runtime.CompilerServices;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;

    public class IParamCourrierMailingService_Proxy : ServiceProxyBase<IParamCourrierMailingService>, IParamCourrierMailingService, IServiceBase
    {
        public IParamCourrierMailingService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Takes no input: each attempt asks the inner interface afresh, and the
        /// BusinessResult&lt;ParamCourrierMailing&gt; from the first attempt that does not throw is
        /// returned unchanged.
        /// </summary>
        public virtual BusinessResult<ParamCourrierMailing> ChargerParamCourrierMailingService()
        {
            base.BeforeCall("ChargerParamCourrierMailingService");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerParamCourrierMailingService();
                    }
                    catch(Exception exception1)
                    {
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        // Incremented only after OnExceptionCall has approved another try, so the
                        // value it received counts only the failures before the current one.
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerParamCourrierMailingService");
            }
        }

        /// <summary>
        /// The same param instance is sent on each attempt; a BusinessResult that reports a failure
        /// is returned rather than retried, since only thrown exceptions reach the catch.
        /// </summary>
        public virtual BusinessResult SauverParamCourrierMailing(ParamCourrierMailing param)
        {
            base.BeforeCall("SauverParamCourrierMailing");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.SauverParamCourrierMailing(param);
                    }
                    catch(Exception exception1)
                    {
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("SauverParamCourrierMailing");
            }
        }
    }
}
