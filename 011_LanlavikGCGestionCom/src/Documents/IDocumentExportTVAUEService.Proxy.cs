namespace Lanlavik.GC.GestionCom.Documents
{
   using System;
   using System.Collections.Generic;
   using System.ServiceModel;

   using Lanlavik.ServiceModel;
   using Lanlavik.ServiceModel.ServiceContract;
   using Lanlavik.ServiceModel.Runtime.Proxies;
   using Lanlavik.Data;
   using Lanlavik.GC.GestionCom.Interop;

   /// <summary>
   /// Proxy that forwards each IDocumentExportTVAUEService call to InnerInterface, retrying while
   /// OnExceptionCall accepts the failure and rethrowing the original exception otherwise.
   /// </summary>
   public class IDocumentExportTVAUEService_Proxy : ServiceProxyBase<IDocumentExportTVAUEService>, IDocumentExportTVAUEService
   {

      /// <summary>
      /// All four arguments go straight to ServiceProxyBase; this class keeps no state of its own.
      /// </summary>
      public IDocumentExportTVAUEService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
         : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
      {
      }

      #region IDocumentExportTVAUEService Members

      /// <summary>
      /// Cumuler un document avec les lignes d'un autre document
      /// ZF#403
      /// </summary>
      /// <param name="ancienDocument">ancien document qui a les lignes avec laquel on va cumuler</param>
      /// <param name="nouveauDocument">nouveau document qui va garder les autres informations nécessaire</param>
      /// <returns>Résultat de la fonction</returns>
      public virtual BusinessResult CumulerDocument(Document ancienDocument, Document nouveauDocument)
      {
         // BeforeCall is outside the try, so if it throws, AfterCall is not run for this call.
         BeforeCall("CumulerDocument");
         try
         {
            // Counts failures of this one call only; the first failure is reported to
            // OnExceptionCall as 0, the second as 1, and so on.
            int nbExceptions = 0;
            // There is no fixed limit here: the loop ends only on a successful return or when
            // OnExceptionCall returns false.
            while (true)
            {
               try
               {

                  // A retry sends both documents again, so the merge may run more than once if an
                  // earlier attempt failed after the service had applied it.
                  return InnerInterface.CumulerDocument(ancienDocument, nouveauDocument);
               }
               catch (Exception ex)
               {
                  // A false return rethrows with "throw;" so the caller sees the original
                  // exception and stack trace, not a wrapped one.
                  if (OnExceptionCall(ex, nbExceptions))
                     nbExceptions += 1;
                  else
                     throw;
               }
            }
         }
         finally
         {
            // Runs exactly once per call, whether it returns or throws, and never once per
            // attempt.
            AfterCall("CumulerDocument");
         }
      }

      /// <summary>
      /// Méthode qui retourne les dépassements d'un document doit dépasser 
      /// </summary>
      /// <param name="documentApresModification">document après modification</param>
      /// <param name="estDepuisSiteCentral">si on a modifié à partir d'un WS</param>
      /// <returns>monté dépassements à afficher</returns>
      public virtual BusinessResult<List<DepassementSeuilExportUE>> ChargerDepassementSeuilExportUE(DocumentPourSeuilExportTVAUE documentApresModification, bool estDepuisSiteCentral)
      {
         BeforeCall("ChargerDepassementSeuilExportUE");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // The same document and flag are sent again on every attempt; the proxy does not
                  // rebuild or copy them between retries.
                  return InnerInterface.ChargerDepassementSeuilExportUE(documentApresModification, estDepuisSiteCentral);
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
            AfterCall("ChargerDepassementSeuilExportUE");
         }
      }

      /// <summary>
      /// Méthode qui sauve dans la base ne plus voir
      /// </summary>
      /// <param name="entrepriseId">entrepriseId</param>
      /// <param name="annee">annee</param>
      /// <returns>résultat</returns>
      public virtual BusinessResult SauverNePlusVoir(Guid entrepriseId, int annee)
      {
         BeforeCall("SauverNePlusVoir");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // A retry repeats the save for the same company and year, so the service side
                  // has to tolerate receiving it twice.
                  return InnerInterface.SauverNePlusVoir(entrepriseId, annee);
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
            AfterCall("SauverNePlusVoir");
         }
      }

      /// <summary>
      /// Méthode qui vérifie si on a dépassé le seuil d'export UE
      /// </summary>
      /// <param name="entrepriseId">entrepriseId</param>
      /// <param name="annee">annee</param>
      /// <returns>booléen</returns>
      public virtual BusinessResult<bool> EstAffichageMessage(Guid entrepriseId, int annee)
      {
         BeforeCall("EstAffichageMessage");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  return InnerInterface.EstAffichageMessage(entrepriseId, annee);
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
            AfterCall("EstAffichageMessage");
         }
      }

      /// <summary>
      /// Méthode qui vérifie si on a dépassé le seuil d'export UE
      /// </summary>
      /// <param name="documentApresModification">document après modification</param>
      /// <returns>vrai ou faux</returns>
      public virtual BusinessResult<bool> EstExportTVAUEIncorrecte(DocumentPourSeuilExportTVAUE documentApresModification)
      {
         BeforeCall("EstExportTVAUEIncorrecte");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  return InnerInterface.EstExportTVAUEIncorrecte(documentApresModification);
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
            AfterCall("EstExportTVAUEIncorrecte");
         }
      }

      #endregion
   }
}
