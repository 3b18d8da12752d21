/*
 * Wraps six service contracts in client proxies, each of which forwards every interface method to
 * the InnerInterface supplied by ServiceProxyBase and adds the same call envelope around it. A
 * call first runs BeforeCall with the method's name, then loops on the inner call: a thrown
 * exception is handed to OnExceptionCall with the count of earlier failures, and the call is
 * repeated while that returns true or rethrown once it returns false. AfterCall runs in a finally
 * block with the same name, so it follows every call that got past BeforeCall, whether it returned
 * or threw. Arguments, results and out values pass through unaltered, and none of the proxies
 * declares fields of its own.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    #region IMigrationTravauxClientStreamingService_Proxy
    /// <summary>
    /// Proxy for IMigrationTravauxClientStreamingService: its one method runs the shared envelope
    /// around the inner call, and all endpoint and context handling is left to ServiceProxyBase.
    /// </summary>
    public class IMigrationTravauxClientStreamingService_Proxy : global::Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IMigrationTravauxClientStreamingService>, IMigrationTravauxClientStreamingService, global::Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// Forwards its four arguments to the base constructor and does nothing else, so how the
        /// endpoint name, configuration file, context and service provider are used is decided
        /// entirely by ServiceProxyBase.
        /// </summary>
        public IMigrationTravauxClientStreamingService_Proxy(global::System.String endpointConfigurationName, global::System.String wcfFileConfig, global::Lanlavik.ServiceModel.ClientContextBase context, global::Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        /// <summary>
        /// Returns whatever the inner call returns, retrying on exceptions as OnExceptionCall
        /// allows. Example: the inner call throws twice, then succeeds; OnExceptionCall sees (ex,
        /// 0) and returns true, num becomes 1; it sees (ex, 1) and returns true, num becomes 2; the
        /// third attempt returns a response, the loop breaks, AfterCall runs once, and that
        /// response is returned.
        /// </summary>
        public virtual MigrationFiltreResponse MigrerListeFiltreInteropTravauxClient(Lanlavik.GC.GestionCom.MigrationFiltreParameters parametres)
        {
            // BeforeCall is outside the try, so if it throws, neither the inner call nor AfterCall
            // runs for this call.
            BeforeCall("MigrerListeFiltreInteropTravauxClient");
            // Counts the failed attempts so far; the first exception is reported with 0, the
            // second with 1, and so on.
            int num = 0;

            // Left unassigned here; the compiler accepts the final return because the loop can
            // only be left by the break that follows an assignment or by a throw.
            MigrationFiltreResponse result;

            try
            {
                // The loop has no bound of its own; it ends only when the inner call returns or
                // when OnExceptionCall returns false, so any limit on retries lives in
                // OnExceptionCall.
                while (true)
                {
                    try
                    {
                        // The same parametres reference is passed on every attempt, so any change
                        // a failed attempt made to that object is still there on the retry.
                        result = InnerInterface.MigrerListeFiltreInteropTravauxClient(parametres);

                        // Leaving the loop here skips the catch block; the outer finally still
                        // runs before the return.
                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        // Only thrown exceptions reach this point; the returned response is never
                        // inspected, so a response that reports a problem is passed back without a
                        // retry.
                        if (OnExceptionCall(ex, num))
                        {
                            // Incrementing before the next pass is what gives OnExceptionCall a
                            // running count of failures rather than a constant 0.
                            num++;
                        }
                        else
                        {
                            // A bare throw rethrows the caught exception with its original stack
                            // trace, unlike throw ex, so callers see where the inner call failed.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Being in a finally block pairs AfterCall with BeforeCall once per call, not once
                // per attempt, and it runs even when the exception is rethrown.
                AfterCall("MigrerListeFiltreInteropTravauxClient");
            }


            // Reached only after a successful attempt and after AfterCall has already run, so the
            // caller gets the result once the envelope is closed.
            return result;
        }
    }
    #endregion
    #region IMiseAJourGroupeeTiersService_Proxy
    /// <summary>
    /// Proxy for IMiseAJourGroupeeTiersService; its declaration names the base class and this
    /// interface only, while the other proxies here also name IServiceBase.
    /// </summary>
    public class IMiseAJourGroupeeTiersService_Proxy : global::Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IMiseAJourGroupeeTiersService>, IMiseAJourGroupeeTiersService
    {
        /// <summary>
        /// Pure pass-through to the base constructor, same four arguments as every other proxy in
        /// this namespace.
        /// </summary>
        public IMiseAJourGroupeeTiersService_Proxy(global::System.String endpointConfigurationName, global::System.String wcfFileConfig, global::Lanlavik.ServiceModel.ClientContextBase context, global::Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        /// <summary>
        /// Hands both lists, the TypeTiersEnum value and the Guid to the inner call unchanged and
        /// returns its BusinessResult of Guid list as is; on a retry the same two list instances
        /// are passed again, so changes a failed attempt made to them stay visible.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.List<global::System.Guid>> SauverTiersSuiteMajGroupee(global::System.Collections.Generic.List<global::Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail> listeMajGroupeeTiers, global::System.Collections.Generic.List<global::System.Guid> listeTiersId, global::Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum typeTiers, global::System.Guid societeCouranteId)
        {
            // The name string given here must match the one in the finally block so BeforeCall and
            // AfterCall refer to the same operation.
            BeforeCall("SauverTiersSuiteMajGroupee");
            int num = 0;

            global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.List<global::System.Guid>> result;

            try
            {
                while (true)
                {
                    try
                    {
                        // The proxy does no checking of its own on the lists; null or empty lists
                        // go to the inner call exactly as received.
                        result = InnerInterface.SauverTiersSuiteMajGroupee(listeMajGroupeeTiers, listeTiersId, typeTiers, societeCouranteId);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        // A failure count of 0 here means the first attempt failed;
                        // OnExceptionCall decides from the exception and this count whether
                        // another attempt is made.
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs even when the last exception is rethrown, once per call regardless of how
                // many attempts were made.
                AfterCall("SauverTiersSuiteMajGroupee");
            }


            return result;
        }
    }
    #endregion
    #region IParamMailGRCTPVService_Proxy
    /// <summary>
    /// Proxy for IParamMailGRCTPVService, exposing one load method and one save method, each
    /// wrapped in the same retry envelope.
    /// </summary>
    public class IParamMailGRCTPVService_Proxy : global::Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IParamMailGRCTPVService>, IParamMailGRCTPVService, global::Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// No setup beyond the base constructor; the four values are forwarded in the same order.
        /// </summary>
        public IParamMailGRCTPVService_Proxy(global::System.String endpointConfigurationName, global::System.String wcfFileConfig, global::Lanlavik.ServiceModel.ClientContextBase context, global::Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        /// <summary>
        /// Takes no arguments, so every retry is an identical call; the BusinessResult of
        /// ParamMailGRCTPV is returned without being examined.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult<global::Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV> Charger()
        {
            BeforeCall("Charger");
            int num = 0;

            global::Lanlavik.Data.BusinessResult<global::Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV> result;

            try
            {
                while (true)
                {
                    try
                    {
                        // Only a thrown exception triggers a retry; a BusinessResult carrying an
                        // error is treated as a completed call.
                        result = InnerInterface.Charger();

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // The name passed here matches the one at the start of the method so the two hooks
                // can be paired.
                AfterCall("Charger");
            }


            return result;
        }
        /// <summary>
        /// Passes the given ParamMailGRCTPV to the inner call and returns its non-generic
        /// BusinessResult; the same instance is reused if OnExceptionCall allows a retry.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult Sauver(global::Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV paramMailGRCTPV)
        {
            BeforeCall("Sauver");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        // A null paramMailGRCTPV is not intercepted here; it reaches the inner
                        // call unchanged.
                        result = InnerInterface.Sauver(paramMailGRCTPV);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs after the final attempt whether it returned or threw, closing the call
                // opened by BeforeCall("Sauver").
                AfterCall("Sauver");
            }


            return result;
        }
    }
    #endregion
    #region IRepresentantService_Proxy
    /// <summary>
    /// Proxy for IRepresentantService with seven methods for saving, deleting and loading
    /// Representant objects, every one using the same BeforeCall, retry loop and AfterCall
    /// envelope.
    /// </summary>
    public class IRepresentantService_Proxy : global::Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IRepresentantService>, IRepresentantService, global::Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// Forwards the endpoint configuration name, configuration file, context and service
        /// provider straight to ServiceProxyBase.
        /// </summary>
        public IRepresentantService_Proxy(global::System.String endpointConfigurationName, global::System.String wcfFileConfig, global::Lanlavik.ServiceModel.ClientContextBase context, global::Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        /// <summary>
        /// Forwards the Representant and both flags unchanged and returns the BusinessResult of
        /// string from the inner call as is; the proxy never reads the flags itself.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult<global::System.String> SauverRepresentant(global::Lanlavik.GC.GestionCom.Tiers.Representant representant, global::System.Boolean mettreAJourTauxClientsAssocies, global::System.Boolean ignorerGestionCode)
        {
            BeforeCall("SauverRepresentant");
            int num = 0;

            global::Lanlavik.Data.BusinessResult<global::System.String> result;

            try
            {
                while (true)
                {
                    try
                    {
                        // On a retry the same representant object is sent again with the same two
                        // booleans, so the inner call is repeated with identical inputs.
                        result = InnerInterface.SauverRepresentant(representant, mettreAJourTauxClientsAssocies, ignorerGestionCode);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("SauverRepresentant");
            }


            return result;
        }
        /// <summary>
        /// Parameterless load; each retry repeats the exact same inner call and the returned
        /// sequence is passed back without being enumerated here.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.IEnumerable<global::Lanlavik.GC.GestionCom.Tiers.Representant>> ChargerRepresentantsSansFiltre()
        {
            BeforeCall("ChargerRepresentantsSansFiltre");
            int num = 0;

            global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.IEnumerable<global::Lanlavik.GC.GestionCom.Tiers.Representant>> result;

            try
            {
                while (true)
                {
                    try
                    {
                        result = InnerInterface.ChargerRepresentantsSansFiltre();

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("ChargerRepresentantsSansFiltre");
            }


            return result;
        }
        /// <summary>
        /// Passes the Guid, the possedeAutreRole flag and the TypeDenomination value through; no
        /// check is made here on an empty Guid, which goes to the inner call as given.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult SupprimerRepresentant(global::System.Guid representantId, global::System.Boolean possedeAutreRole, global::Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination typeDenomination)
        {
            BeforeCall("SupprimerRepresentant");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        // If OnExceptionCall allows a retry after this call has thrown, the same
                        // deletion request is issued again with the same identifier.
                        result = InnerInterface.SupprimerRepresentant(representantId, possedeAutreRole, typeDenomination);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("SupprimerRepresentant");
            }


            return result;
        }
        /// <summary>
        /// The TiersFiltre is handed over as received, null included; the proxy never inspects it,
        /// and the resulting sequence is returned without being enumerated.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.IEnumerable<global::Lanlavik.GC.GestionCom.Tiers.Representant>> ChargerRepresentantsAvecFiltre(global::Lanlavik.GC.GestionCom.Tiers.TiersFiltre filtre)
        {
            BeforeCall("ChargerRepresentantsAvecFiltre");
            int num = 0;

            global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.IEnumerable<global::Lanlavik.GC.GestionCom.Tiers.Representant>> result;

            try
            {
                while (true)
                {
                    try
                    {
                        result = InnerInterface.ChargerRepresentantsAvecFiltre(filtre);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("ChargerRepresentantsAvecFiltre");
            }


            return result;
        }
        /// <summary>
        /// The code string is passed without trimming or null checks, so any normalisation of
        /// codeRepresentant happens beyond this proxy.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult<global::Lanlavik.GC.GestionCom.Tiers.Representant> ChargerRepresentantParCode(global::System.String codeRepresentant)
        {
            BeforeCall("ChargerRepresentantParCode");
            int num = 0;

            global::Lanlavik.Data.BusinessResult<global::Lanlavik.GC.GestionCom.Tiers.Representant> result;

            try
            {
                while (true)
                {
                    try
                    {
                        // The result is stored only when the inner call returns; a throw leaves
                        // result unassigned and goes to the catch block.
                        result = InnerInterface.ChargerRepresentantParCode(codeRepresentant);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("ChargerRepresentantParCode");
            }


            return result;
        }
        /// <summary>
        /// Lookup by Guid with the same envelope; the returned BusinessResult is passed back even
        /// if it holds no Representant.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult<global::Lanlavik.GC.GestionCom.Tiers.Representant> ChargerRepresentantParId(global::System.Guid idRepresentant)
        {
            BeforeCall("ChargerRepresentantParId");
            int num = 0;

            global::Lanlavik.Data.BusinessResult<global::Lanlavik.GC.GestionCom.Tiers.Representant> result;

            try
            {
                while (true)
                {
                    try
                    {
                        result = InnerInterface.ChargerRepresentantParId(idRepresentant);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("ChargerRepresentantParId");
            }


            return result;
        }
        /// <summary>
        /// The proxy never enumerates listeRepresentantId; it passes the same sequence instance to
        /// every attempt, so whether and how often it is enumerated depends only on the inner call.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.IEnumerable<global::Lanlavik.GC.GestionCom.Tiers.Representant>> ChargerListeRepresentantsParId(global::System.Collections.Generic.IEnumerable<global::System.Guid> listeRepresentantId)
        {
            BeforeCall("ChargerListeRepresentantsParId");
            int num = 0;

            global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.IEnumerable<global::Lanlavik.GC.GestionCom.Tiers.Representant>> result;

            try
            {
                while (true)
                {
                    try
                    {
                        // A retry after a failure hands over the same listeRepresentantId instance
                        // again.
                        result = InnerInterface.ChargerListeRepresentantsParId(listeRepresentantId);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Closes the call whatever the outcome, once for the whole call rather than once
                // per attempt.
                AfterCall("ChargerListeRepresentantsParId");
            }


            return result;
        }
    }
    #endregion
    #region IGestionRolesTiersService_Proxy
    /// <summary>
    /// Proxy for IGestionRolesTiersService: a group of AjouterTiersEnTantQue methods taking an
    /// InfosTiersGC, a role lookup over a set of ids and one method adding a deposit from a client
    /// or supplier, all wrapped the same way.
    /// </summary>
    public class IGestionRolesTiersService_Proxy : global::Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IGestionRolesTiersService>, IGestionRolesTiersService, global::Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// Construction is delegated entirely to ServiceProxyBase with the four values unchanged.
        /// </summary>
        public IGestionRolesTiersService_Proxy(global::System.String endpointConfigurationName, global::System.String wcfFileConfig, global::Lanlavik.ServiceModel.ClientContextBase context, global::Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        /// <summary>
        /// Passes the InfosTiersGC, the country id string and the origin TypeDenomination through
        /// unchanged and returns the inner BusinessResult as is; AjouterTiersEnTantQueFournisseur
        /// takes the same three arguments.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult AjouterTiersEnTantQueClient(global::Lanlavik.GC.GestionCom.Tiers.InfosTiersGC infosTiers, global::System.String idPaysSocieteCourante, global::Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination typeDenominationOrigine)
        {
            BeforeCall("AjouterTiersEnTantQueClient");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        // Each attempt receives the same infosTiers instance, so anything a failed
                        // attempt wrote into it is still present when the call is retried.
                        result = InnerInterface.AjouterTiersEnTantQueClient(infosTiers, idPaysSocieteCourante, typeDenominationOrigine);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("AjouterTiersEnTantQueClient");
            }


            return result;
        }
        /// <summary>
        /// Single-argument variant; the InfosTiersGC is forwarded as received and the result
        /// returned without inspection.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult AjouterTiersEnTantQueCollaborateur(global::Lanlavik.GC.GestionCom.Tiers.InfosTiersGC infosTiers)
        {
            BeforeCall("AjouterTiersEnTantQueCollaborateur");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        result = InnerInterface.AjouterTiersEnTantQueCollaborateur(infosTiers);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("AjouterTiersEnTantQueCollaborateur");
            }


            return result;
        }
        /// <summary>
        /// Takes five values: the InfosTiersGC, a société Guid and three booleans, all passed in
        /// the same order to the inner call, which alone acts on the flags.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult AjouterTiersEnTantQueDepot(global::Lanlavik.GC.GestionCom.Tiers.InfosTiersGC infosTiers, global::System.Guid societeId, global::System.Boolean estLogicielViticole, global::System.Boolean controleDuDetachementDepot, global::System.Boolean possedeOptionTPV)
        {
            BeforeCall("AjouterTiersEnTantQueDepot");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        // The flags are value types captured once at entry, so every retry sends
                        // exactly the same five values.
                        result = InnerInterface.AjouterTiersEnTantQueDepot(infosTiers, societeId, estLogicielViticole, controleDuDetachementDepot, possedeOptionTPV);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("AjouterTiersEnTantQueDepot");
            }


            return result;
        }
        /// <summary>
        /// Same shape as AjouterTiersEnTantQueClient, with identical argument types and retry
        /// handling, but calling the inner AjouterTiersEnTantQueFournisseur.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult AjouterTiersEnTantQueFournisseur(global::Lanlavik.GC.GestionCom.Tiers.InfosTiersGC infosTiers, global::System.String idPaysSocieteCourante, global::Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination typeDenominationOrigine)
        {
            BeforeCall("AjouterTiersEnTantQueFournisseur");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        result = InnerInterface.AjouterTiersEnTantQueFournisseur(infosTiers, idPaysSocieteCourante, typeDenominationOrigine);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("AjouterTiersEnTantQueFournisseur");
            }


            return result;
        }
        /// <summary>
        /// One of four single-argument methods here (Representant, RepresentantFiscal,
        /// Transporteur, Vendeur) that differ only in the inner method they call and the name given
        /// to BeforeCall and AfterCall.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult AjouterTiersEnTantQueRepresentant(global::Lanlavik.GC.GestionCom.Tiers.InfosTiersGC infosTiers)
        {
            BeforeCall("AjouterTiersEnTantQueRepresentant");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        // Only a thrown exception leads to OnExceptionCall; a BusinessResult that
                        // reports the tiers could not be added is returned as a finished call.
                        result = InnerInterface.AjouterTiersEnTantQueRepresentant(infosTiers);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("AjouterTiersEnTantQueRepresentant");
            }


            return result;
        }
        /// <summary>
        /// Forwards the InfosTiersGC to the inner AjouterTiersEnTantQueRepresentantFiscal; the
        /// string given to both hooks must stay in step with this method's name.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult AjouterTiersEnTantQueRepresentantFiscal(global::Lanlavik.GC.GestionCom.Tiers.InfosTiersGC infosTiers)
        {
            BeforeCall("AjouterTiersEnTantQueRepresentantFiscal");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        result = InnerInterface.AjouterTiersEnTantQueRepresentantFiscal(infosTiers);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("AjouterTiersEnTantQueRepresentantFiscal");
            }


            return result;
        }
        /// <summary>
        /// Same single-argument pass-through, calling the inner AjouterTiersEnTantQueTransporteur.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult AjouterTiersEnTantQueTransporteur(global::Lanlavik.GC.GestionCom.Tiers.InfosTiersGC infosTiers)
        {
            BeforeCall("AjouterTiersEnTantQueTransporteur");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        result = InnerInterface.AjouterTiersEnTantQueTransporteur(infosTiers);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("AjouterTiersEnTantQueTransporteur");
            }


            return result;
        }
        /// <summary>
        /// Same single-argument pass-through, calling the inner AjouterTiersEnTantQueVendeur.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult AjouterTiersEnTantQueVendeur(global::Lanlavik.GC.GestionCom.Tiers.InfosTiersGC infosTiers)
        {
            BeforeCall("AjouterTiersEnTantQueVendeur");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        result = InnerInterface.AjouterTiersEnTantQueVendeur(infosTiers);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("AjouterTiersEnTantQueVendeur");
            }


            return result;
        }
        /// <summary>
        /// Returns the inner dictionary keyed by tiers Guid unchanged; the proxy neither enumerates
        /// tiersIds nor checks that every requested id has a key.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.Dictionary<global::System.Guid, global::Lanlavik.GC.GestionCom.Tiers.RolesTiers>> ObtenirRoles(global::System.Collections.Generic.IEnumerable<global::System.Guid> tiersIds)
        {
            BeforeCall("ObtenirRoles");
            int num = 0;

            global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.Dictionary<global::System.Guid, global::Lanlavik.GC.GestionCom.Tiers.RolesTiers>> result;

            try
            {
                while (true)
                {
                    try
                    {
                        // The same tiersIds sequence instance is handed to each attempt.
                        result = InnerInterface.ObtenirRoles(tiersIds);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("ObtenirRoles");
            }


            return result;
        }
        /// <summary>
        /// Forwards two Guids and two booleans to the inner call and returns its BusinessResult as
        /// is, with the same retry and hook pairing as the rest of this class.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult AjouterDepotConsigneDepuisClientFournisseur(global::System.Guid tiersId, global::System.Guid societeId, global::System.Boolean estLogicielViticole, global::System.Boolean possedeTPVActif)
        {
            BeforeCall("AjouterDepotConsigneDepuisClientFournisseur");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        result = InnerInterface.AjouterDepotConsigneDepuisClientFournisseur(tiersId, societeId, estLogicielViticole, possedeTPVActif);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs once after the last attempt, matching the BeforeCall at the start of the
                // method.
                AfterCall("AjouterDepotConsigneDepuisClientFournisseur");
            }


            return result;
        }
    }
    #endregion
    #region ISaisieEntrepriseFacturanteService_Proxy
    /// <summary>
    /// Proxy for ISaisieEntrepriseFacturanteService: a load by id with two out values, a list load
    /// and a save, each behind the shared envelope.
    /// </summary>
    public class ISaisieEntrepriseFacturanteService_Proxy : global::Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ISaisieEntrepriseFacturanteService>, ISaisieEntrepriseFacturanteService, global::Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// Pure forwarding constructor; ServiceProxyBase receives the four values in the same
        /// order.
        /// </summary>
        public ISaisieEntrepriseFacturanteService_Proxy(global::System.String endpointConfigurationName, global::System.String wcfFileConfig, global::Lanlavik.ServiceModel.ClientContextBase context, global::Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        /// <summary>
        /// The two out parameters are passed straight through to the inner call, which also
        /// declares them out; C# therefore guarantees they are assigned whenever that call returns,
        /// so after a successful attempt the caller holds what that attempt wrote. The
        /// chargerParamEDI and chargerInfosComptaMat flags are only forwarded, never read here.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult<global::Lanlavik.GC.Common.Tiers.EntrepriseFacturante> ChargerEntrepriseFacturanteParId(global::System.Guid entrepriseTiersId, global::System.Boolean chargerParamEDI, out global::Lanlavik.GC.GestionCom.Expeditions.ParamEDISociete paramEDI, global::System.Boolean chargerInfosComptaMat, out global::Lanlavik.GC.ComptaMat.Parametre.EntrepriseInfosComptaMat infosComptaMat)
        {
            BeforeCall("ChargerEntrepriseFacturanteParId");
            int num = 0;

            global::Lanlavik.Data.BusinessResult<global::Lanlavik.GC.Common.Tiers.EntrepriseFacturante> result;

            try
            {
                while (true)
                {
                    try
                    {
                        // After a failed attempt and a retry, paramEDI and infosComptaMat are
                        // overwritten by the next attempt, so only the values of the attempt that
                        // returned reach the caller.
                        result = InnerInterface.ChargerEntrepriseFacturanteParId(entrepriseTiersId, chargerParamEDI, out paramEDI, chargerInfosComptaMat, out infosComptaMat);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs before control returns to the caller, whether the out values were filled by
                // a successful attempt or the exception is rethrown.
                AfterCall("ChargerEntrepriseFacturanteParId");
            }


            return result;
        }
        /// <summary>
        /// Parameterless load; each retry is the same call and the returned list comes back
        /// unmodified.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.List<global::Lanlavik.GC.Common.Tiers.EntrepriseFacturante>> ChargerListeEntreprisesFacturantes()
        {
            BeforeCall("ChargerListeEntreprisesFacturantes");
            int num = 0;

            global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.List<global::Lanlavik.GC.Common.Tiers.EntrepriseFacturante>> result;

            try
            {
                while (true)
                {
                    try
                    {
                        result = InnerInterface.ChargerListeEntreprisesFacturantes();

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("ChargerListeEntreprisesFacturantes");
            }


            return result;
        }
        /// <summary>
        /// The widest pass-through here: seven arguments, from the EntrepriseFacturante and
        /// ParamNouvelleEntrepriseFacturante to the ContexteJournal, go to the inner call in the
        /// same order, and its BusinessResult is returned without inspection.
        /// </summary>
        public virtual global::Lanlavik.Data.BusinessResult SauverEntrepriseFacturante(global::Lanlavik.GC.Common.Tiers.EntrepriseFacturante entrepriseFacturante, global::Lanlavik.GC.GestionCom.Tiers.ParamNouvelleEntrepriseFacturante paramNouvelleEntreprise, global::Lanlavik.GC.GestionCom.Expeditions.ParamEDISociete paramEDI, global::Lanlavik.GC.ComptaMat.Parametre.EntrepriseInfosComptaMat infosComptaMat, global::System.String codePays, global::System.Boolean estLogicielViticole, global::Lanlavik.GC.Common.Divers.ContexteJournal contexteJournal)
        {
            BeforeCall("SauverEntrepriseFacturante");
            int num = 0;

            global::Lanlavik.Data.BusinessResult result;

            try
            {
                while (true)
                {
                    try
                    {
                        // Every attempt sends the same seven references and values, so a retry
                        // after a partial failure reissues the whole save with whatever state
                        // those objects hold at that moment.
                        result = InnerInterface.SauverEntrepriseFacturante(entrepriseFacturante, paramNouvelleEntreprise, paramEDI, infosComptaMat, codePays, estLogicielViticole, contexteJournal);

                        break;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Closes the call for SauverEntrepriseFacturante once, however many attempts
                // OnExceptionCall allowed.
                AfterCall("SauverEntrepriseFacturante");
            }


            return result;
        }
    }
    #endregion
} // end of namespace Lanlavik.GC.GestionCom.Tiers
