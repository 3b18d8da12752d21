/*
 * Wraps each operation of IFournisseurStreamingService in the same sequence used for
 * IFournisseurService: BeforeCall, a retry loop, then AfterCall, all supplied by ServiceProxyBase.
 * Each method takes one parameters object, forwards it unchanged on every attempt and returns the
 * inner response object as it is. OnExceptionCall decides, from the exception and the retry count,
 * whether another attempt is made.
 */
namespace Lanlavik.GC.GestionCom.Tiers {
  using System;
  using Lanlavik.Data;
  using Lanlavik.ServiceModel;
  using Lanlavik.ServiceModel.Contracts.Messages;
  using Lanlavik.ServiceModel.Hosting.Context;
  using Lanlavik.ServiceModel.Runtime.Proxies;
  using System.ServiceModel;
  using System.ServiceModel.Channels;
  using Lanlavik.CFGIP.General.Entities;
  using Lanlavik.CFGIP.General;
  using Lanlavik.CFGIP.General.Plugins;
  using Lanlavik.CFGIP.General.Tiers;
  using Lanlavik.CFGIP.General.Liasse.Donnees;
  using Lanlavik.CFGIP.General.Liasse.Compta;

  public class IFournisseurStreamingService_Proxy : ServiceProxyBase<IFournisseurStreamingService>, IFournisseurStreamingService {

    public IFournisseurStreamingService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
    }

    /// <summary>
    /// AfterCall runs as soon as the response object is returned. Any later reading of that
    /// response by the caller therefore happens outside the BeforeCall/AfterCall bracket and
    /// outside the retry loop, so a failure at that point is not retried here.
    /// </summary>
    public virtual Lanlavik.GC.GestionCom.Tiers.FournisseurListeChargerStreamResponse ChargerFournisseurListesAvecFiltre(Lanlavik.GC.GestionCom.Tiers.FournisseurListeChargerParameters fournisseurListeChargerParameters) {
      this.BeforeCall("ChargerFournisseurListesAvecFiltre");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerFournisseurListesAvecFiltre(fournisseurListeChargerParameters);
          }
          catch (System.Exception ex) {
            // A true answer from OnExceptionCall sends the same fournisseurListeChargerParameters
            // instance again. A false answer rethrows the caught exception with its stack trace
            // kept.
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerFournisseurListesAvecFiltre");
      }
    }

    /// <summary>
    /// Same pattern with TravauxFournisseurListeChargerParameters. It returns the same
    /// FournisseurListeChargerStreamResponse type as ChargerFournisseurListesAvecFiltre, so callers
    /// can handle both results the same way.
    /// </summary>
    public virtual Lanlavik.GC.GestionCom.Tiers.FournisseurListeChargerStreamResponse ChargerFournisseurListeAvecFiltreTravaux(Lanlavik.GC.GestionCom.Tiers.TravauxFournisseurListeChargerParameters parametres) {
      this.BeforeCall("ChargerFournisseurListeAvecFiltreTravaux");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerFournisseurListeAvecFiltreTravaux(parametres);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerFournisseurListeAvecFiltreTravaux");
      }
    }

    public virtual Lanlavik.GC.GestionCom.Tiers.FournisseurListeChargerStreamResponse ChargerListeFournisseurListeAvecListeId(Lanlavik.GC.GestionCom.Tiers.FournisseurListeChargerStreamParameters parametres) {
      this.BeforeCall("ChargerListeFournisseurListeAvecListeId");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerListeFournisseurListeAvecListeId(parametres);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerListeFournisseurListeAvecListeId");
      }
    }

    /// <summary>
    /// Unlike the other methods here, this one takes FournisseurChargerParameters and returns
    /// FournisseurChargerStreamResponse rather than the list response type.
    /// </summary>
    public virtual Lanlavik.GC.GestionCom.Tiers.FournisseurChargerStreamResponse ChargerListeFournisseurPublipostageAvecListeId(Lanlavik.GC.GestionCom.Tiers.FournisseurChargerParameters parametres) {
      this.BeforeCall("ChargerListeFournisseurPublipostageAvecListeId");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerListeFournisseurPublipostageAvecListeId(parametres);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerListeFournisseurPublipostageAvecListeId");
      }
    }

    /// <summary>
    /// Takes a FournisseurSaisieChargerParameters object yet returns the list response type. As
    /// elsewhere, the mapping from parameters to response belongs to the inner service, not to this
    /// proxy.
    /// </summary>
    public virtual Lanlavik.GC.GestionCom.Tiers.FournisseurListeChargerStreamResponse ChargerListeFournisseurSaisie(Lanlavik.GC.GestionCom.Tiers.FournisseurSaisieChargerParameters fournisseurSaisieChargerParameters) {
      this.BeforeCall("ChargerListeFournisseurSaisie");
      try {
        int numRetries = 0;
        while (true) {
          try {
            return base.InnerInterface.ChargerListeFournisseurSaisie(fournisseurSaisieChargerParameters);
          }
          catch (System.Exception ex) {
            if (OnExceptionCall(ex, numRetries)) { numRetries++; } else { throw; }
          }
        }
      }
      finally {
        this.AfterCall("ChargerListeFournisseurSaisie");
      }
    }
  }
}
