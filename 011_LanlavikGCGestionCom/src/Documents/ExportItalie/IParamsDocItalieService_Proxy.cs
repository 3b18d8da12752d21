/*
 * Forwards each operation of IParamsDocItalieService to the InnerInterface supplied by
 * ServiceProxyBase, with the same wrapper around every call. BeforeCall gets the operation name
 * once, and the inner call is then tried in a loop. After each exception, OnExceptionCall decides
 * from the exception and the retry count whether to try again or rethrow. AfterCall runs in a
 * finally block whether the call returned or threw. Arguments and results pass through unchanged.
 */
namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
  /// <summary>
  /// Proxy pour la classe IParamsDocItalieService
  /// </summary>
  public class IParamsDocItalieService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IParamsDocItalieService>, IParamsDocItalieService, Lanlavik.ServiceModel.IServiceBase
  {
    /// <summary>
    /// Hands all four arguments unchanged to ServiceProxyBase, which supplies InnerInterface and
    /// the BeforeCall, AfterCall and OnExceptionCall hooks used by every method below.
    /// </summary>
    public IParamsDocItalieService_Proxy(
        global::System.String endpointConfigurationName, 
        global::System.String wcfFileConfig, 
        Lanlavik.ServiceModel.ClientContextBase context, 
        Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
    {
      
    }

    public virtual global::Lanlavik.Data.BusinessResult<global::Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalie> ChargerParamsDocItalie()
    {
      this.BeforeCall("ChargerParamsDocItalie");
      try
      {
		// The counter is local, so each proxy call starts again at zero: the first failure is
		// reported to OnExceptionCall with 0, the second with 1, and so on.
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.ChargerParamsDocItalie();
			}
			catch (global::System.Exception __ex)
			{
				// When OnExceptionCall returns true, the loop calls the inner method again; when
				// it returns false, throw; rethrows the original exception with its stack trace.
				// The loop has no limit of its own, so only this decision or a successful call
				// ends it.
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        // Runs exactly once per proxy call, after the final attempt: two failures followed by a
        // success still give one BeforeCall and one AfterCall.
        this.AfterCall("ChargerParamsDocItalie");
      }
    }
    
    public virtual global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.List<global::Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamDocItalieClient>> ChargerParamsDocItalieClient(global::System.Guid paramsDocItalieId)
    {
      this.BeforeCall("ChargerParamsDocItalieClient");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.ChargerParamsDocItalieClient(paramsDocItalieId);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("ChargerParamsDocItalieClient");
      }
    }
    
    public virtual global::Lanlavik.Data.BusinessResult SauverParamsDocItalie(
                global::Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalie paramsDocItalie, 
                global::Lanlavik.GC.GestionCom.Documents.ExportItalie.EtapeCreationParamDocItalieEnum etapeCreation, 
                global::System.Boolean supprimerAncienneValeur)
    {
      this.BeforeCall("SauverParamsDocItalie");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.SauverParamsDocItalie(paramsDocItalie, etapeCreation, supprimerAncienneValeur);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("SauverParamsDocItalie");
      }
    }
    
    public virtual global::Lanlavik.Data.BusinessResult<global::System.Int32> DonnerCompteurIncremente()
    {
      this.BeforeCall("DonnerCompteurIncremente");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.DonnerCompteurIncremente();
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("DonnerCompteurIncremente");
      }
    }
    
    public virtual global::Lanlavik.Data.BusinessResult<global::System.Int32> DonnerCompteur()
    {
      this.BeforeCall("DonnerCompteur");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.DonnerCompteur();
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("DonnerCompteur");
      }
    }
    
    /// <summary>
    /// A retry calls SauverCompteur again with the same compteur value; the proxy neither changes
    /// it nor checks its range.
    /// </summary>
    public virtual global::Lanlavik.Data.BusinessResult SauverCompteur(global::System.Int32 compteur)
    {
      this.BeforeCall("SauverCompteur");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.SauverCompteur(compteur);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("SauverCompteur");
      }
    }
  }
}
