/*
 * Forwards the two Apurement operations of IApurementService to the base proxy's InnerInterface,
 * and wraps each forwarded call in BeforeCall and AfterCall under the method's own name. When a
 * call fails, the exception goes to OnExceptionCall together with an attempt counter that starts
 * at zero. If it answers true, the same call is repeated; if it answers false, the original
 * exception is rethrown.
 */
using System;
using System.Collections.Generic;



namespace Lanlavik.GC.GestionCom.Documents

{	
	public class IApurementService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IApurementService>, IApurementService, global::Lanlavik.ServiceModel.IServiceBase
	{
		public IApurementService_Proxy(string endpointConfigurationName, string wcfFileConfig, global::Lanlavik.ServiceModel.ClientContextBase context, global::Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base(endpointConfigurationName,wcfFileConfig,context,serviceProvider) {}
		public virtual System.Collections.Generic.List<Apurement> ChargerListe(Nullable<DateTime> dateDebut, Nullable<DateTime> dateFin, bool nonApure, out Lanlavik.Data.BusinessResult businessResult) {
		base.BeforeCall("ChargerListe");
		try
		{
			int attempt = 0;
			while (true) {
				try {
					return base.InnerInterface.ChargerListe(dateDebut, dateFin, nonApure, out businessResult);
				}
				catch (global::System.Exception exception) {
					// The loop has no limit of its own and stops only when the inner call returns
					// or OnExceptionCall answers false. For example, an approved failure at
					// attempt 0 leads to a second try at attempt 1.
					if (base.OnExceptionCall(exception, attempt)) {
			            attempt++;
					}
			        else {
			            throw;
					}
				}
			}
		} finally {
			// Runs once per proxy call, after the last attempt, whether that attempt returned or
			// rethrew.
			base.AfterCall("ChargerListe");
		}
	}


		public virtual void Sauver(System.Collections.Generic.IList<Apurement> listeApurement, out Lanlavik.Data.BusinessResult gestionErreurs) {
		base.BeforeCall("Sauver");
		try
		{
			int attempt = 0;
			while (true) {
				try {
					// The explicit return is the only way out of the while (true) loop after a
					// successful void call; without it the list would be saved again.
					base.InnerInterface.Sauver(listeApurement, out gestionErreurs);
					return;
				}
				catch (global::System.Exception exception) {
					if (base.OnExceptionCall(exception, attempt)) {
			            attempt++;
					}
			        else {
			            throw;
					}
				}
			}
		} finally {
			base.AfterCall("Sauver");
		}
	}
	}

}
