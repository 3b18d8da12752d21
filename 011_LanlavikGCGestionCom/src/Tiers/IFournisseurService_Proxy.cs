/*
 * Wraps each operation of IFournisseurService in the same client-side call pattern built on
 * ServiceProxyBase: BeforeCall with the operation's name, then one or more attempts against
 * base.InnerInterface, then AfterCall in a finally block. Each attempt forwards the caller's
 * arguments unchanged and returns the inner result as it comes, with no argument checks or result
 * changes here. When an attempt throws, OnExceptionCall receives the exception and the number of
 * retries so far, and decides whether to try again or let the exception escape. The only per-call
 * state is a local retry counter; the class itself declares no fields.
 */
namespace Lanlavik.GC.GestionCom.Tiers {
  using System;
  using System.Collections.Generic;
  using Lanlavik.Data;
  using Lanlavik.ServiceModel;
  using Lanlavik.ServiceModel.Contracts.Messages;
  using Lanlavik.ServiceModel.Hosting.Context;
  using Lanlavik.ServiceModel.Runtime.Proxies;
  using System.ServiceModel;
  using System.ServiceModel.Channels;
  using Lanlavik.CFGIP.General.Entities;
  using Lanlavik.CFGIP.General.Parametres;
  using Lanlavik.CFGIP.General.Parametres.Tiers;
  using Lanlavik.CFGIP.General.Stock;
  using Lanlavik.CFGIP.General.Tiers;
  using Lanlavik.Data.Security.Data.Entities;
  using Lanlavik.Data.Security.Entities;
  using Lanlavik.CFGIP.General;
  using Lanlavik.CFGIP.General.Plugins;
  using Lanlavik.CFGIP.General.Liasse.Donnees;
  using Lanlavik.CFGIP.General.Liasse.Compta;

  /// <summary>
  /// The class is both a ServiceProxyBase over IFournisseurService and an implementation of that
  /// interface, so it can stand wherever the interface is expected while every call still goes
  /// through the base class hooks.
  /// </summary>
  public class IFournisseurService_Proxy : ServiceProxyBase<IFournisseurService>, IFournisseurService {

    /// <summary>
    /// Passes all four arguments straight to ServiceProxyBase; this class keeps none of them
    /// itself.
    /// </summary>
    public IFournisseurService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
    }

    /// <summary>
    /// Every method after this one repeats this exact shape, so a change to the calling pattern
    /// must be made in each one. The string handed to BeforeCall and AfterCall matches the method's
    /// own name, and a new operation should keep that pairing.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult SupprimerFournisseurParId(System.Guid fournisseurId, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination typeDenomination, bool possedeAutreRole, bool suppressionPhysique) {
      // BeforeCall sits outside the retry loop, so it runs once per public call even when several
      // attempts are made.
      this.BeforeCall("SupprimerFournisseurParId");
      try {
        // Counts retries, not attempts: it is 0 at the first failure, so OnExceptionCall sees 0,
        // then 1, and so on.
        int numRetries = 0;
        // The loop ends only by returning the inner result or by rethrowing. It sets no limit of
        // its own, so the number of attempts rests entirely on OnExceptionCall's answers.
        while (true) {
          try {
            // base.InnerInterface is read again on every attempt, and the same four arguments,
            // including possedeAutreRole and suppressionPhysique, go out unchanged each time.
            return base.InnerInterface.SupprimerFournisseurParId(fournisseurId, typeDenomination, possedeAutreRole, suppressionPhysique);
          }
          catch (System.Exception ex) {
            // Trace: the first attempt throws, OnExceptionCall(ex, 0) returns true and numRetries
            // becomes 1. The second attempt throws, OnExceptionCall(ex, 1) returns false, and the
            // bare throw rethrows that second exception with its stack trace kept. The inner
            // operation was called twice; BeforeCall and AfterCall each ran once.
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        // Because this is a finally block, AfterCall runs both after a successful return value is
        // computed and when the exception is rethrown, giving a matched pair with BeforeCall in
        // both outcomes. It does not run between retries.
        this.AfterCall("SupprimerFournisseurParId");
      }
    }

    /// <summary>
    /// Same pattern with a single Guid. The value goes out as given, Guid.Empty included, since no
    /// check is made here.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult RendreFournisseurInutilisable(System.Guid fournisseurId) {
      this.BeforeCall("RendreFournisseurInutilisable");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.RendreFournisseurInutilisable(fournisseurId);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("RendreFournisseurInutilisable");
      }
    }

    /// <summary>
    /// A null or empty listeId is forwarded unchanged; what comes back for it is decided by the
    /// inner call, not by this proxy.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<FournisseurSaisie>> ChargerListeFournisseursPourDuplication(System.Collections.Generic.List<System.Guid> listeId) {
      this.BeforeCall("ChargerListeFournisseursPourDuplication");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerListeFournisseursPourDuplication(listeId);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerListeFournisseursPourDuplication");
      }
    }

    /// <summary>
    /// Takes no arguments, so a retry repeats the identical request. Its List&lt;Guid&gt; result
    /// has the same type as the listeId that ChargerListeFournisseursPourDuplication takes.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> ChargerListeFournisseurIdPourDuplication() {
      this.BeforeCall("ChargerListeFournisseurIdPourDuplication");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerListeFournisseurIdPourDuplication();
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerListeFournisseurIdPourDuplication");
      }
    }

    /// <summary>
    /// The same fournisseurASauver instance is handed to the inner interface on each attempt. The
    /// proxy does not validate it, and the non-generic BusinessResult from the inner call is
    /// returned as it comes.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult SauverFournisseur(FournisseurSaisie fournisseurASauver) {
      this.BeforeCall("SauverFournisseur");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.SauverFournisseur(fournisseurASauver);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("SauverFournisseur");
      }
    }

    /// <summary>
    /// This loader and the five that load by position or by Guid share one return shape: a
    /// BusinessResult wrapping a Tuple of FournisseurSaisie and
    /// InformationsRetourClientFournisseur. In each of them, infosACharger is forwarded untouched.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult<System.Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurParCode(string code, InfosAChargerFournisseurEnum infosACharger) {
      this.BeforeCall("ChargerFournisseurParCode");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerFournisseurParCode(code, infosACharger);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerFournisseurParCode");
      }
    }

    /// <summary>
    /// Only infosACharger is sent, with no code, so every attempt sends exactly the same request.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult<System.Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerPremierFournisseur(InfosAChargerFournisseurEnum infosACharger) {
      this.BeforeCall("ChargerPremierFournisseur");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerPremierFournisseur(infosACharger);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerPremierFournisseur");
      }
    }

    /// <summary>
    /// codeFournisseur and infosACharger go out unchanged on every attempt.
    /// ChargerFournisseurPrecedent below has the identical parameter list and result type.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult<System.Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurSuivant(string codeFournisseur, InfosAChargerFournisseurEnum infosACharger) {
      this.BeforeCall("ChargerFournisseurSuivant");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerFournisseurSuivant(codeFournisseur, infosACharger);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerFournisseurSuivant");
      }
    }

    public virtual Lanlavik.Data.BusinessResult<System.Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurPrecedent(string codeFournisseur, InfosAChargerFournisseurEnum infosACharger) {
      this.BeforeCall("ChargerFournisseurPrecedent");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerFournisseurPrecedent(codeFournisseur, infosACharger);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerFournisseurPrecedent");
      }
    }

    public virtual Lanlavik.Data.BusinessResult<System.Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerDernierFournisseur(InfosAChargerFournisseurEnum infosACharger) {
      this.BeforeCall("ChargerDernierFournisseur");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerDernierFournisseur(infosACharger);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerDernierFournisseur");
      }
    }

    /// <summary>
    /// Four separate values are forwarded. familleTiersId is a Guid and cannot be null, while code
    /// and compteComptable are strings that reach the inner call as given, null included.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult<DonneesRetourClientFournisseur> GererCodeFournisseurEtCompteComptable(Lanlavik.CFGIP.General.Tiers.PersonnePhysique personnePhysique, string code, System.Guid familleTiersId, string compteComptable) {
      this.BeforeCall("GererCodeFournisseurEtCompteComptable");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.GererCodeFournisseurEtCompteComptable(personnePhysique, code, familleTiersId, compteComptable);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("GererCodeFournisseurEtCompteComptable");
      }
    }

    /// <summary>
    /// Starts a run of loaders keyed by fournisseurId, each with this single-Guid shape and its own
    /// result type. They differ only in the inner method called and the name handed to BeforeCall
    /// and AfterCall.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult<ListeValeursZonesLibresTiers> ChargerListeValeursZonesLibresParFournisseurId(System.Guid fournisseurId) {
      this.BeforeCall("ChargerListeValeursZonesLibresParFournisseurId");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerListeValeursZonesLibresParFournisseurId(fournisseurId);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerListeValeursZonesLibresParFournisseurId");
      }
    }

    public virtual Lanlavik.Data.BusinessResult<ListeFormesDocuments> ChargerListeFormesDocumentsParFournisseurId(System.Guid fournisseurId) {
      this.BeforeCall("ChargerListeFormesDocumentsParFournisseurId");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerListeFormesDocumentsParFournisseurId(fournisseurId);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerListeFormesDocumentsParFournisseurId");
      }
    }

    public virtual Lanlavik.Data.BusinessResult<InformationsGRC> ChargerInformationsGRCParFournisseurId(System.Guid fournisseurId) {
      this.BeforeCall("ChargerInformationsGRCParFournisseurId");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerInformationsGRCParFournisseurId(fournisseurId);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerInformationsGRCParFournisseurId");
      }
    }

    public virtual Lanlavik.Data.BusinessResult<RegroupementsTransfertsDocuments> ChargerRegroupementsTransfertsDocumentsParFournisseurId(System.Guid fournisseurId) {
      this.BeforeCall("ChargerRegroupementsTransfertsDocumentsParFournisseurId");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerRegroupementsTransfertsDocumentsParFournisseurId(fournisseurId);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerRegroupementsTransfertsDocumentsParFournisseurId");
      }
    }

    public virtual Lanlavik.Data.BusinessResult<InformationsComptables> ChargerInformationsComptablesParFournisseurId(System.Guid fournisseurId) {
      this.BeforeCall("ChargerInformationsComptablesParFournisseurId");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerInformationsComptablesParFournisseurId(fournisseurId);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerInformationsComptablesParFournisseurId");
      }
    }

    public virtual Lanlavik.Data.BusinessResult<InformationsAccises> ChargerInformationsAccisesParFournisseurId(System.Guid fournisseurId) {
      this.BeforeCall("ChargerInformationsAccisesParFournisseurId");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerInformationsAccisesParFournisseurId(fournisseurId);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerInformationsAccisesParFournisseurId");
      }
    }

    public virtual Lanlavik.Data.BusinessResult<InformationsFacturation> ChargerInformationsFacturationParFournisseurId(System.Guid fournisseurId) {
      this.BeforeCall("ChargerInformationsFacturationParFournisseurId");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerInformationsFacturationParFournisseurId(fournisseurId);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerInformationsFacturationParFournisseurId");
      }
    }

    /// <summary>
    /// Loads by Guid rather than by code, with the same Tuple result as ChargerFournisseurParCode.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult<System.Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurParId(System.Guid fournisseurId, InfosAChargerFournisseurEnum infosACharger) {
      this.BeforeCall("ChargerFournisseurParId");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerFournisseurParId(fournisseurId, infosACharger);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerFournisseurParId");
      }
    }

    /// <summary>
    /// listeEmails is sent as a List&lt;string&gt; without trimming or deduplication, so duplicate
    /// or empty entries reach the inner call unchanged.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<FournisseurListe>> ChargerListeFournisseursAvecEmails(System.Collections.Generic.List<string> listeEmails) {
      this.BeforeCall("ChargerListeFournisseursAvecEmails");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerListeFournisseursAvecEmails(listeEmails);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerListeFournisseursAvecEmails");
      }
    }

    /// <summary>
    /// The last operation in this class follows the same retry and bracketing pattern.
    /// listeTiersIds is forwarded as it is, and a list of TiersCommunOdyssey comes back inside the
    /// BusinessResult.
    /// </summary>
    public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<TiersCommunOdyssey>> ChargerListeFournisseursOdysseyAvecListeIdTiers(System.Collections.Generic.List<System.Guid> listeTiersIds) {
      this.BeforeCall("ChargerListeFournisseursOdysseyAvecListeIdTiers");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerListeFournisseursOdysseyAvecListeIdTiers(listeTiersIds);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerListeFournisseursOdysseyAvecListeIdTiers");
      }
    }
  }
}
