/*
 * Client-side proxy for IGratuiteService. Each method passes its arguments unchanged to the base
 * class's InnerInterface and returns that call's result. Every call is bracketed by BeforeCall and
 * AfterCall with the method's name, and AfterCall sits in a finally block so it runs whether the
 * call returns or its exception escapes. After a failed attempt, OnExceptionCall receives the
 * exception and the number of earlier failures; true repeats the call, and false rethrows the
 * original exception.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
   using System;
   using System.ServiceModel;
   using System.Collections.Generic;

   using Lanlavik.ServiceModel;
   using Lanlavik.ServiceModel.ServiceContract;
   using Lanlavik.ServiceModel.Runtime.Proxies;
   using Lanlavik.Data;


   public class IGratuiteService_Proxy : ServiceProxyBase<IGratuiteService>, IGratuiteService
   {

      public IGratuiteService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
         : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
      {
      }

      #region IGratuiteService Members

      /// <summary>
      /// Méthode qui va charger la liste des gratuités
      /// </summary>
      /// <returns>résultat métier contenant la liste des gratuités compeltée</returns>
      public virtual BusinessResult<System.Collections.Generic.IEnumerable<Gratuite>> ChargerListe()
      {
         BeforeCall("ChargerListe");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  return InnerInterface.ChargerListe();
               }
               catch (Exception ex)
               {
                  // For example, the first failure passes nbExceptions 0; if OnExceptionCall
                  // returns true, the count becomes 1 and ChargerListe is called again. The loop
                  // ends only through a return or a rethrow, so the number of retries depends
                  // entirely on OnExceptionCall.
                  if (OnExceptionCall(ex, nbExceptions))
                     nbExceptions += 1;
                  else
                     throw;
               }
            }
         }
         finally
         {
            AfterCall("ChargerListe");
         }
      }

      /// <summary>
      /// Méthode qui va sauvegarder la gratuité
      /// </summary>
      /// <param name="listeASauvegarder">liste à sauvegarder</param>
      /// <param name="listeIdGratuiteASupprimer">liste qu'on supprime</param>
      /// <returns>résultat contenant le résultat métier</returns>
      public virtual Lanlavik.Data.BusinessResult SauverListe(System.Collections.Generic.List<Gratuite> listeASauvegarder, System.Collections.Generic.List<System.Guid> listeIdGratuiteASupprimer)
      {
         BeforeCall("SauverListe");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // Each retry sends the same two lists again, so the saves and the deletions are
                  // requested once per attempt.
                  return InnerInterface.SauverListe(listeASauvegarder, listeIdGratuiteASupprimer);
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
            AfterCall("SauverListe");
         }
      }

      #endregion
   }
}
