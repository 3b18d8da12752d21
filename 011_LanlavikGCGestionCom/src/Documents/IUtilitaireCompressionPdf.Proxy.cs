/*
 * Client-side proxy for IUtilitaireCompressionPDFService with one operation, CompresserPDFs. It
 * passes its journal context and traitementId to the base class's InnerInterface and uses the same
 * retry pattern: OnExceptionCall sees each failure with the count of earlier ones and either
 * allows another attempt or lets the exception escape.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
   using System;
   using System.ServiceModel;

   using Lanlavik.ServiceModel;
   using Lanlavik.ServiceModel.ServiceContract;
   using Lanlavik.ServiceModel.Runtime.Proxies;
   using Lanlavik.GC.Common.Divers;

   public class IUtilitaireCompressionPDFService_Proxy : ServiceProxyBase<IUtilitaireCompressionPDFService>, IUtilitaireCompressionPDFService
   {

      public IUtilitaireCompressionPDFService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
         : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
      {
      }

      #region IUtilitaireCompressionPDFService Members

      /// <summary>
      /// Méthode qui va compresser les fichiers PDF stockés en base
      /// </summary>
      /// <remarks>ZF#519 Rajout</remarks>
      /// <param name="contexteJournal">contexte journal ou null</param>
      /// <param name="traitementId">traitement Id du traitement</param>
      public virtual void CompresserPDFs(ContexteJournal contexteJournal, Guid traitementId)
      {
         BeforeCall("CompresserPDFs");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  InnerInterface.CompresserPDFs(contexteJournal, traitementId);
                  // The call returns void, so this explicit return is what leaves the retry loop
                  // after a successful attempt; without it, while (true) would call CompresserPDFs
                  // again endlessly.
                  return;
               }
               catch (Exception ex)
               {
                  if (OnExceptionCall(ex, nbExceptions))
                     nbExceptions += 1;
                  else
                     throw;
               }
            }
         }
         finally
         {
            AfterCall("CompresserPDFs");
         }
      }

      #endregion
   }
}
