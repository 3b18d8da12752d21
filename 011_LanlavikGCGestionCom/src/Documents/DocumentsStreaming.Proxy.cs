/*
 * Wraps the edition streaming service, which saves and loads a document edition and answers two
 * yes/no checks for a definitive edition, one by documentId and one by societeId. Each call is
 * forwarded unchanged to InnerInterface. Every method uses the same bracket: BeforeCall, then a
 * retry loop governed by OnExceptionCall with an attempt counter starting at 0, then AfterCall in
 * a finally block. The same name literal is passed to both BeforeCall and AfterCall.
 */
namespace Lanlavik.GC.GestionCom.Documents

{	
	public class IDocumentEditionStreamingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IDocumentEditionStreamingService>, IDocumentEditionStreamingService, global::Lanlavik.ServiceModel.IServiceBase
	{
		public IDocumentEditionStreamingService_Proxy(string endpointConfigurationName, string wcfFileConfig, global::Lanlavik.ServiceModel.ClientContextBase context, global::Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base(endpointConfigurationName,wcfFileConfig,context,serviceProvider) {}
		public virtual Lanlavik.ServiceModel.Streaming.ResponseBase SauverEdition(DocumentEditionParameter parameter) {
			base.BeforeCall("SauverEdition");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// The response object goes back to the caller exactly as the inner call
						// produced it; the proxy neither reads nor wraps it.
						return base.InnerInterface.SauverEdition(parameter);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            // A bare throw keeps the inner exception and its stack trace, so the
				            // caller sees the service's failure rather than one raised by the
				            // proxy.
				            throw;
						}
					}
				}
			} finally {
				// Runs once per call to SauverEdition, however many attempts were made, including
				// when the exception escapes.
				base.AfterCall("SauverEdition");
			}
		}




		public virtual Lanlavik.ServiceModel.Streaming.StreamResponse ChargerEdition(DocumentEditionParameter parameter) {
			base.BeforeCall("ChargerEdition");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// The StreamResponse goes straight to the caller; a retry happens only if
						// the inner call throws before returning one.
						return base.InnerInterface.ChargerEdition(parameter);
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
				base.AfterCall("ChargerEdition");
			}
		}




		public virtual Lanlavik.Data.BusinessResult<bool> ExisteEditionDefinitive(System.Guid documentId) {
			base.BeforeCall("ExisteEditionDefinitive");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// The answer comes back inside BusinessResult<bool>, so unlike the
						// Apurement and expedition proxies there is no out parameter to fill.
						return base.InnerInterface.ExisteEditionDefinitive(documentId);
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
				base.AfterCall("ExisteEditionDefinitive");
			}
		}

		public virtual Lanlavik.Data.BusinessResult<bool> ExisteAuMoinsUneEditionDefinitiveSurSociete(System.Guid societeId) {
			base.BeforeCall("ExisteAuMoinsUneEditionDefinitiveSurSociete");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// The method name literal is repeated in BeforeCall and AfterCall, so
						// renaming this operation means changing both strings.
						return base.InnerInterface.ExisteAuMoinsUneEditionDefinitiveSurSociete(societeId);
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
				base.AfterCall("ExisteAuMoinsUneEditionDefinitiveSurSociete");
			}
		}
	}
}
