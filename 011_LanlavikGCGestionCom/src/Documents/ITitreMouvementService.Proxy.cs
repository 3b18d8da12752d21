namespace Lanlavik.GC.GestionCom.Documents
{
   using System;
   using System.ServiceModel;
   using System.Collections.Generic;

   using Lanlavik.ServiceModel;
   using Lanlavik.ServiceModel.ServiceContract;
   using Lanlavik.ServiceModel.Runtime.Proxies;
   using Lanlavik.Data;
   using Lanlavik.GC.GestionCom.Interop;

   /// <summary>
   /// Proxy for ITitreMouvementService; each call retries while OnExceptionCall allows it, and most
   /// return their business errors through an out BusinessResult.
   /// </summary>
   public class ITitreMouvementService_Proxy : ServiceProxyBase<ITitreMouvementService>, ITitreMouvementService
   {

      public ITitreMouvementService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
         : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
      {
      }

      #region ITitreMouvementService Members

      /// <summary>
      /// Retourner la liste des types de TitreMvt
      /// </summary>
      /// <param name="gestionErreurs">Message d'erreur en cas de problème</param>
      /// <returns>Liste des types Titre mouvements</returns>
      public virtual System.Collections.Generic.List<TypeTitreMouvement> ChargerListeTypeTitreMvt(out Lanlavik.Data.BusinessResult gestionErreurs)
      {
         BeforeCall("ChargerListeTypeTitreMvt");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // The out parameter is assigned only by a call that returns; if the final
                  // attempt throws, the caller gets the exception and no result.
                  return InnerInterface.ChargerListeTypeTitreMvt(out gestionErreurs);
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
            AfterCall("ChargerListeTypeTitreMvt");
         }
      }

      /// <summary>
      /// Retourner le titre de movement à partir de l'TitreMvtId du suivant
      /// </summary>
      /// <param name="titreMouvementId">Id du titre de movement</param>
      /// <param name="gestionErreurs">Message d'erreur en cas de problème</param>
      /// <returns>Titre de movement sinon NULL</returns>
      public virtual TitreMouvement ChargerTitreMouvementSuivantId(System.Guid titreMouvementId, out Lanlavik.Data.BusinessResult gestionErreurs)
      {
         BeforeCall("ChargerTitreMouvementSuivantId");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // Null is a valid successful answer when no matching record exists, so it must
                  // not be treated as a failure.
                  return InnerInterface.ChargerTitreMouvementSuivantId(titreMouvementId, out gestionErreurs);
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
            AfterCall("ChargerTitreMouvementSuivantId");
         }
      }

      /// <summary>
      /// Charger la liste des titres mouvements en entier
      /// </summary>
      /// <param name="listeId">Liste des Ids des titreMouvements à charger</param>
      /// <param name="br">Résultat métier</param>
      /// <returns>Titres mouvement</returns>
      public virtual FournisseurTitreMouvement ChargerListeTitreMouvementParId(System.Collections.Generic.List<System.Guid> listeId, out Lanlavik.Data.BusinessResult br)
      {
         BeforeCall("ChargerListeTitreMouvementParId");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // The same listeId instance is sent on every attempt.
                  return InnerInterface.ChargerListeTitreMouvementParId(listeId, out br);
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
            AfterCall("ChargerListeTitreMouvementParId");
         }
      }

      /// <summary>
      /// Créer ou modifier une titre mouvement
      /// </summary>
      /// <param name="titreMouvement">TitreMouvement à Créer ou modifier </param>
      /// <param name="nouvTitreMouvementId">Id de la nouvelle titreMouvement</param>
      /// <param name="incrementerCompteur">Faut il incrementer le compteur des douanes</param>
      /// <param name="gestionErreurs">Messages d'erreurs en cas de problèmes</param>
      public virtual void SauverTitreMouvement(TitreMouvement titreMouvement, out System.Guid nouvTitreMouvementId, bool incrementerCompteur, out Lanlavik.Data.BusinessResult gestionErreurs)
      {
         BeforeCall("SauverTitreMouvement");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // If an attempt fails after the server has saved the record, the retry saves it
                  // again; with incrementerCompteur true the customs counter may also be
                  // incremented more than once.
                  InnerInterface.SauverTitreMouvement(titreMouvement, out nouvTitreMouvementId, incrementerCompteur, out gestionErreurs);
                  // Exit after success; without it the void call would run again.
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
            AfterCall("SauverTitreMouvement");
         }
      }

      /// <summary>
      /// Supprimer un Titre mouvement de la base en utilisant son SuivantId
      /// </summary>
      /// <param name="titreMouvementId">Id du titre de movement</param>
      /// <param name="gestionErreurs">Messages d'erreurs en cas de problems</param>
      public virtual void SupprimerSuivantId(System.Guid titreMouvementId, out Lanlavik.Data.BusinessResult gestionErreurs)
      {
         BeforeCall("SupprimerSuivantId");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // A retry deletes again by the same id; the second attempt may find nothing left
                  // to delete.
                  InnerInterface.SupprimerSuivantId(titreMouvementId, out gestionErreurs);
                  // Stops the loop once the deletion call has returned.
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
            AfterCall("SupprimerSuivantId");
         }
      }

      /// <summary>
      /// Supprimer un TitreMvt et ses tiertitres mouvement
      /// </summary>
      /// <param name="titreMouvementId">Id du titre de movement</param>
      /// <param name="retournerErreurs">Indique si l'on retourne l'erreur</param>
      /// <param name="gestionErreurs">Messages d'erreurs en cas de problems</param>
      public virtual void SupprimerTitreMvtSiSuppressionPossible(System.Guid titreMouvementId, bool retournerErreurs, out Lanlavik.Data.BusinessResult gestionErreurs)
      {
         BeforeCall("SupprimerTitreMvtSiSuppressionPossible");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // retournerErreurs is passed on unchanged on each attempt, and gestionErreurs
                  // comes only from the attempt that succeeded.
                  InnerInterface.SupprimerTitreMvtSiSuppressionPossible(titreMouvementId, retournerErreurs, out gestionErreurs);
                  // Needed to leave the retry loop after a successful void call.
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
            AfterCall("SupprimerTitreMvtSiSuppressionPossible");
         }
      }

      /// <summary>
      /// Méthode qui va retourner la lsite des titre mouvements liste à partir de l'entreprise courante, cette méthode sera rafraichie car la plupart du temps on 
      /// pourra avoir une cache commune pour toutes les données.
      /// </summary>
      /// <returns>liste pas triée des titres mouvements liste, sinon vide</returns>
      public virtual Lanlavik.Data.BusinessResult<List<TitreMouvementListe>> ChargerListeTitreMouvementListe()
      {
         BeforeCall("ChargerListeTitreMouvementListe");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // Takes no arguments, so every retry is an identical request for the current
                  // company's list.
                  return InnerInterface.ChargerListeTitreMouvementListe();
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
            AfterCall("ChargerListeTitreMouvementListe");
         }
      }

      /// <summary>
      /// Méthode qui charge la liste de données référence de gamma
      /// </summary>
      /// <param name="gestionErreurs">résultat métier</param>
      /// <returns>liste de données référence de GAMMA</returns>
      public virtual List<DonneesRefGAMMA> ChargerListeDonneesRefGAMMA(out Lanlavik.Data.BusinessResult gestionErreurs)
      {
         BeforeCall("ChargerListeDonneesRefGAMMA");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  return InnerInterface.ChargerListeDonneesRefGAMMA(out gestionErreurs);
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
            AfterCall("ChargerListeDonneesRefGAMMA");
         }
      }

      /// <summary>
      /// retourner le TitreMvtId suivants du MvtComptaMatDetail
      /// </summary>
      /// <param name="mvtComptaMatDetailId">Id du Mvt Compta Mat</param>
      /// <param name="businessResult">business results</param>
      /// <returns>TitreMvtId suivants et sinon null </returns>
      public virtual Guid? ObtenirTitreMvtIdSuivantMvtComptaMatDetailId(Guid mvtComptaMatDetailId, out BusinessResult businessResult)
      {
         BeforeCall("ObtenirTitreMvtIdSuivantMvtComptaMatDetailId");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // Null means no following movement document was found, not a failure.
                  return InnerInterface.ObtenirTitreMvtIdSuivantMvtComptaMatDetailId(mvtComptaMatDetailId, out businessResult);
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
            AfterCall("ObtenirTitreMvtIdSuivantMvtComptaMatDetailId");
         }
      }

      /// <summary>
      /// retourner le TitreMvtDetailId suivante du MvtComptaMatDetail
      /// </summary>
      /// <param name="mvtComptaMatDetailId">Id du Mvt Compta Material Detail</param>
      /// <param name="businessResult">business results</param>
      /// <returns>TitreMvtDetailId suivants et sinon null </returns>
      public virtual Guid? ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId(Guid mvtComptaMatDetailId, out BusinessResult businessResult)
      {
         BeforeCall("ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // Null means no matching detail id was found; exceptions still go through the
                  // retry loop.
                  return InnerInterface.ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId(mvtComptaMatDetailId, out businessResult);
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
            AfterCall("ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId");
         }
      }

      /// <summary>
      /// Indique si le titre mouvement est clôturé
      /// </summary>
      /// <param name="titreMvtId">id </param>
      /// <param name="businessResult">results </param>
      /// <returns>vrai ou faux</returns>
      public virtual bool EstTitreMouvementCloture(Guid titreMvtId, out BusinessResult businessResult)
      {
         BeforeCall("EstTitreMouvementCloture");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  return InnerInterface.EstTitreMouvementCloture(titreMvtId, out businessResult);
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
            AfterCall("EstTitreMouvementCloture");
         }
      }

      /// <summary>
      /// Inscrire le compteur des douanes
      /// </summary>
      /// <param name="mvtComptaMatDetailId">mvtComptaMatDetailId</param>
      /// <param name="businessResult">businessResult</param>
      public virtual void InscrireCompteurDouane(Guid mvtComptaMatDetailId, out BusinessResult businessResult)
      {
         BeforeCall("InscrireCompteurDouane");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // If this call failed after the counter was recorded, a retry records it again.
                  InnerInterface.InscrireCompteurDouane(mvtComptaMatDetailId, out businessResult);
                  // Without this return, a successful registration would loop and register again.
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
            AfterCall("InscrireCompteurDouane");
         }
      }

      /// <summary>
      /// Retourner la fiche document du document suivant lié au titre mouvement
      /// </summary>
      /// <param name="titreMouvementId">Id du titre mouvement</param>
      /// <param name="gestionErreurs">Résultat métier</param>
      /// <returns>Document suivant, null si aucun lié</returns>
      public virtual Document DonnerDocumentSuivantTitreMvt(System.Guid titreMouvementId, out Lanlavik.Data.BusinessResult gestionErreurs)
      {
         BeforeCall("DonnerDocumentSuivantTitreMvt");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // Returns null when no document is linked, and that result is passed straight to
                  // the caller.
                  return InnerInterface.DonnerDocumentSuivantTitreMvt(titreMouvementId, out gestionErreurs);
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
            AfterCall("DonnerDocumentSuivantTitreMvt");
         }
      }

      /// <summary>
      /// Méthode qui retoune le détail id suivant d'un titre mvtt detail
      /// </summary>
      /// <param name="titreMvtDetailId">titre Mvt Detail Id</param>
      /// <param name="br">résultat</param>
      /// <returns>Guid</returns>
      public virtual Guid DonnerDocDetailIdSuivantTitreMvtDetail(Guid titreMvtDetailId, out Lanlavik.Data.BusinessResult br)
      {
         BeforeCall("DonnerDocDetailIdSuivantTitreMvtDetail");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // The return type cannot be null, so "none" has to come back as some Guid value
                  // set by the service, together with br.
                  return InnerInterface.DonnerDocDetailIdSuivantTitreMvtDetail(titreMvtDetailId, out br);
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
            AfterCall("DonnerDocDetailIdSuivantTitreMvtDetail");
         }
      }

      /// <summary>
      /// Modifier des infos relatifs à la destination
      /// </summary>
      /// <param name="titreMouvement">label et observation obligatoires pour la modification, seront modifiés dans le titre mouvement ainsi que le nom de la destination</param>
      /// <param name="gestionErreurs">Résultat métier</param>
      public virtual void ModifierInfosDestination(TitreMouvement titreMouvement, out Lanlavik.Data.BusinessResult gestionErreurs)
      {
         BeforeCall("ModifierInfosDestination");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // The same TitreMouvement instance is resent on a retry; the proxy does not
                  // refresh it from the server.
                  InnerInterface.ModifierInfosDestination(titreMouvement, out gestionErreurs);
                  // Ends the loop after the void call succeeds.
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
            AfterCall("ModifierInfosDestination");
         }
      }

      /// <summary>
      /// Méthode qui retourne des fournisseurs à partir d'une liste d'informations des titres mvt
      /// </summary>
      /// <param name="listeInfosTitreMvt">liste informations des titres mvt</param>
      /// <param name="paysSocieteCourante">pays societe courante</param>
      /// <param name="estAppliFrance">si l'application est en france</param>
      /// <param name="br">résultat métier</param>
      /// <returns>fournisseurs</returns>
      public virtual FournisseurTitreMouvement RenseignerFournisseurDonnees(System.Collections.Generic.List<Lanlavik.GC.GestionCom.Interop.InfosTitreMvtInterop> listeInfosTitreMvt, string paysSocieteCourante, bool estAppliFrance, out Lanlavik.Data.BusinessResult br)
      {
         BeforeCall("RenseignerFournisseurDonnees");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // The country and the France flag are sent as given, and the same arguments are
                  // reused on every attempt.
                  return InnerInterface.RenseignerFournisseurDonnees(listeInfosTitreMvt, paysSocieteCourante, estAppliFrance, out br);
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
            AfterCall("RenseignerFournisseurDonnees");
         }
      }

      /// <summary>
      /// Méthode de sauvegarder liste des titres mouvements, modifier et insérer
      /// </summary>
      /// <param name="listeTitreMouvement">liste des titres mouvement</param>
      /// <returns>résultat métier</returns>
      public virtual Lanlavik.Data.BusinessResult SauverListeTitreMouvement(System.Collections.Generic.List<TitreMouvement> listeTitreMouvement)
      {
         BeforeCall("SauverListeTitreMouvement");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // The whole list is resent on a retry, so records inserted by a failed attempt
                  // could be inserted twice.
                  return InnerInterface.SauverListeTitreMouvement(listeTitreMouvement);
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
            AfterCall("SauverListeTitreMouvement");
         }
      }

      /// <summary>
      /// Uniquement titres mouvements avec saisie guidée (EstPasSaisieGuidee = false)
      /// </summary>
      /// <param name="listeDocumentId">liste des Ids des document à charger</param>
      /// <param name="br">Résultat métier</param>
      /// <returns>la liste des Ids des TitreMouvement</returns>
      public virtual System.Collections.Generic.List<System.Guid> ChargerTitresMvtIdParDocumentsId(System.Collections.Generic.List<System.Guid> listeDocumentId, out Lanlavik.Data.BusinessResult br)
      {
         BeforeCall("ChargerTitresMvtIdParDocumentsId");
         try
         {
            int nbExceptions = 0;
            while (true)
            {
               try
               {
                  // The filter applied to the document ids, described in the summary, happens in
                  // the service; this proxy only forwards the list.
                  return InnerInterface.ChargerTitresMvtIdParDocumentsId(listeDocumentId, out br);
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
            AfterCall("ChargerTitresMvtIdParDocumentsId");
         }
      }

      #endregion
   }
}
