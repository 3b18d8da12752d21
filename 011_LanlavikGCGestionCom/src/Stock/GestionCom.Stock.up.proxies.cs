/*
 * Forwards the operations of IStockService through a client-side proxy to an inner object that
 * implements the same interface, wrapping each forwarded call in a fixed protocol. Each method
 * first calls BeforeCall with its own name. It then loops: it invokes the same operation on
 * InnerInterface with the caller's arguments and returns the result untouched. When that call
 * throws, OnExceptionCall receives the exception and the attempt index and decides whether to try
 * again or let the exception escape. A finally block calls AfterCall with the same name once,
 * after the last attempt, whether the call succeeded or failed. The class declares no fields, so
 * any state it uses lives in ServiceProxyBase and is set up through the constructor.
 */
using System;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel.Runtime.Serialization;
using Lanlavik.ServiceModel.Security;
using Lanlavik.ServiceModel.Data;
using Lanlavik.GC.ComptaMat.Parametre;

using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.CFGIP.General;

namespace Lanlavik.GC.GestionCom.Stock
{
    #region Proxy
    /// <summary>
    /// The class both implements IStockService and wraps one, which it reaches through the
    /// inherited InnerInterface. Every method is virtual, so a subclass can override a single
    /// operation and keep the shared call protocol for the rest. Each method passes the same string
    /// to BeforeCall and AfterCall, and that string matches the method's own name. A new operation
    /// added here should keep that pairing, along with the retry loop and the finally block.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Not applicable")]
    public class IStockService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IStockService>, IStockService
    {
        /// <summary>
        /// The constructor only passes its four arguments unchanged to ServiceProxyBase. The proxy
        /// adds nothing of its own, so what InnerInterface returns and how OnExceptionCall behaves
        /// come entirely from the base class and from these arguments.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public IStockService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Returns the inner list unchanged. The out businessResult is written by the inner call
        /// itself, because the parameter is forwarded by reference. If an earlier attempt failed, a
        /// later successful attempt overwrites whatever that attempt may have written.
        /// </summary>
        public virtual List<Lanlavik.GC.GestionCom.Produits.ProduitListe> ChargerListeProduit(Lanlavik.GC.GestionCom.Produits.ProduitListeFilter filtre, out Lanlavik.Data.BusinessResult businessResult)
        {
            // BeforeCall runs once per public call, not once per attempt. It sits outside the try,
            // so if it throws, the finally block is never entered and AfterCall is not called for
            // this method.
            this.BeforeCall("ChargerListeProduit");

            try
            {
                // The loop has no exit condition. It ends only through the return inside it or
                // through the rethrow in the catch. repeat counts failed attempts: it is 0 on the
                // first try, 1 after one failure, and so on. Whether retries are bounded is
                // therefore up to OnExceptionCall.
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        // Returning from inside the loop leaves both the loop and the outer try,
                        // so the finally block runs next.
                        return this.InnerInterface.ChargerListeProduit(filtre, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        // A result of true sends control back to the top of the loop with repeat
                        // increased by one. A result of false rethrows with a bare throw, which
                        // keeps the original stack trace. Worked trace: the first attempt throws,
                        // and OnExceptionCall(ex, 0) returns true. The second attempt, with repeat
                        // = 1, succeeds and returns, so AfterCall is called once in total. If
                        // OnExceptionCall(ex, 1) had returned false instead, the second exception
                        // would reach the caller.
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                // AfterCall runs after the final attempt, whether that attempt returned or
                // rethrew. It is not called between retries.
                this.AfterCall("ChargerListeProduit");
            }
        }

        /// <summary>
        /// The errors for this call travel inside the returned BusinessResult rather than in an out
        /// parameter. Only exceptions re-enter the loop, so a failure reported inside the result is
        /// returned to the caller at once, with no retry.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<List<Lanlavik.GC.GestionCom.Produits.ProduitListe>> ChargerListeProduitParCode(IList<string> listeCode)
        {
            this.BeforeCall("ChargerListeProduitParCode");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeProduitParCode(listeCode);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeProduitParCode");
            }
        }


        /// <summary>
        /// The four arguments are passed through as they are. The proxy does not look at the
        /// loading scope or the breakdown enum, so any choice they drive is made entirely by the
        /// inner call.
        /// </summary>
        public virtual List<Lanlavik.GC.GestionCom.Produits.ProduitListe> ChargerListeProduitEnStock(Lanlavik.GC.GestionCom.Produits.ProduitListeFilter filtre, Lanlavik.GC.GestionCom.Produits.ProduitListeCst.ProduitInfosChargementEnum etendueChargement, Lanlavik.GC.GestionCom.Produits.ProduitListeCst.ProduitListeVentilation produitStockListeVentilation, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("ChargerListeProduitEnStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeProduitEnStock(filtre, etendueChargement, produitStockListeVentilation, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeProduitEnStock");
            }
        }

        /// <summary>
        /// Takes the product's Guid and returns the single ProduitListe produced by the inner call,
        /// with its BusinessResult in the out parameter.
        /// </summary>
        public virtual Lanlavik.GC.GestionCom.Produits.ProduitListe ChargerProduitStock(System.Guid idProduitACharger, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("ChargerProduitStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ChargerProduitStock(idProduitACharger, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerProduitStock");
            }
        }

        /// <summary>
        /// This operation returns nothing, so its answer comes back only through the three out
        /// parameters. The inner call assigns them directly into the caller's variables.
        /// </summary>
        public virtual void ExisterProduitStock(System.Guid societeId, System.Guid depotId, System.Guid produitId, out bool existeEnAcquit, out bool existeEnSuspend, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("ExisterProduitStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        // The three out arguments are passed by reference. A successful attempt
                        // leaves the caller holding the inner call's values for both flags and for
                        // the result.
                        this.InnerInterface.ExisterProduitStock(societeId, depotId, produitId, out existeEnAcquit, out existeEnSuspend, out businessResult);
                        // This return is needed because the method is void. Without it, a
                        // successful call would fall through to the next loop iteration and run
                        // the operation again, endlessly.
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExisterProduitStock");
            }
        }

        /// <summary>
        /// The proxy returns the inner bool unchanged, with the business result in the out
        /// parameter. It takes no arguments, so every attempt sends an identical request.
        /// </summary>
        public virtual bool ExisterStock(out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("ExisterStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ExisterStock(out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExisterStock");
            }
        }

        /// <summary>
        /// This follows the same pattern as ExisterStock: no arguments, and a bool is returned
        /// together with an out BusinessResult.
        /// </summary>
        public virtual bool ExisterStockFamVASauf_Vrac(out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("ExisterStockFamVASauf_Vrac");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ExisterStockFamVASauf_Vrac(out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExisterStockFamVASauf_Vrac");
            }
        }

        /// <summary>
        /// The nullable society, depot and location Guids are passed through without any check or
        /// defaulting, so a null here reaches the inner call as null. The list of product ids is
        /// handed over as the same reference.
        /// </summary>
        public virtual List<Stock> RechercherStocksListeProduits(Nullable<System.Guid> societeId, Nullable<System.Guid> depotId, List<System.Guid> listeProduitId, Nullable<System.Guid> emplacementId, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("RechercherStocksListeProduits");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.RechercherStocksListeProduits(societeId, depotId, listeProduitId, emplacementId, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("RechercherStocksListeProduits");
            }
        }

        /// <summary>
        /// The Stock object is given to the inner call and a BusinessResult&lt;Stock&gt; comes
        /// back. The proxy does not copy or inspect the argument, so the outcome is whatever the
        /// inner implementation returns.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Stock.Stock> ChargerQuantiteStock(Lanlavik.GC.GestionCom.Stock.Stock stock)
        {
            this.BeforeCall("ChargerQuantiteStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ChargerQuantiteStock(stock);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerQuantiteStock");
            }
        }

        /// <summary>
        /// Returns the inner call's Guid unchanged. The proxy adds no handling for a result with no
        /// match, so what that case returns is decided by the inner call.
        /// </summary>
        public virtual System.Guid RechercherStockProduitUnique(VinAlc vinAlc, Guid condi, Nullable<System.Guid> millesimeId, Nullable<System.Guid> cuveeId, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("RechercherStockProduitUnique");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.RechercherStockProduitUnique(vinAlc, condi, millesimeId, cuveeId, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("RechercherStockProduitUnique");
            }
        }

        /// <summary>
        /// Arguments are not checked here. vinAlc and millesimeId go straight to the inner call,
        /// which is what the CA1062 suppression records. The result is a
        /// BusinessResult&lt;bool&gt;, so errors reported inside it are not retried.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "The arguments are validated in the wrapped instance")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "The wrapped instance is disposed in the Dispose method")]
        public virtual BusinessResult<bool> ExisteProduitComVracAvecStock(VinAlc vinAlc, Nullable<Guid> millesimeId)
        {
            this.BeforeCall("ExisteProduitComVracAvecStock");
            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        // The result is held in a local and returned as is. This behaves exactly
                        // like the direct returns in the other methods.
                        var innerResult = this.InnerInterface.ExisteProduitComVracAvecStock(vinAlc, millesimeId);
                        return innerResult;
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExisteProduitComVracAvecStock");
            }
        }

        /// <summary>
        /// Like ExisteProduitComVracAvecStock, this method forwards two Guids and returns the inner
        /// BusinessResult&lt;bool&gt; without validating or changing anything.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "The arguments are validated in the wrapped instance")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "The wrapped instance is disposed in the Dispose method")]
        public virtual BusinessResult<bool> ExisterStockPourLotEtArtic(Guid lotId, Guid produitId)
        {
            this.BeforeCall("ExisterStockPourLotEtArtic");
            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        var innerResult = this.InnerInterface.ExisterStockPourLotEtArtic(lotId, produitId);
                        return innerResult;
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExisterStockPourLotEtArtic");
            }
        }

        /// <summary>
        /// The proxy keeps no paging state. numDernierePageChargee goes in, and
        /// autresPagesACharger, dtDernierMvtStock and businessResult come out, all passing straight
        /// between the caller and the inner call. A request for a later page must therefore carry
        /// the page number again.
        /// </summary>
        public virtual List<ConsultStockElement> DonnerListeStockElementSuivantCritere(Lanlavik.GC.GestionCom.Stock.ConsultStockRequete requete, Lanlavik.GC.GestionCom.Stock.ConsultStockParam consultStockParam, int numDernierePageChargee, out bool autresPagesACharger, out System.DateTime dtDernierMvtStock, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("DonnerListeStockElementSuivantCritere");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        // If an attempt is retried, the same numDernierePageChargee is sent again,
                        // because the value is read from the parameter and is not advanced by the
                        // loop.
                        return this.InnerInterface.DonnerListeStockElementSuivantCritere(requete, consultStockParam, numDernierePageChargee, out autresPagesACharger, out dtDernierMvtStock, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("DonnerListeStockElementSuivantCritere");
            }
        }

        /// <summary>
        /// The request and the parameters are forwarded without paging arguments, and the list of
        /// ConsultStockDetail comes back unchanged.
        /// </summary>
        public virtual List<ConsultStockDetail> ChargerDetailParDepotConsultStock(Lanlavik.GC.GestionCom.Stock.ConsultStockRequete requete, Lanlavik.GC.GestionCom.Stock.ConsultStockParam consultStockParam, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("ChargerDetailParDepotConsultStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ChargerDetailParDepotConsultStock(requete, consultStockParam, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerDetailParDepotConsultStock");
            }
        }

        /// <summary>
        /// This combines a product id, the optional society and depot filters and the same paging
        /// arguments as DonnerListeStockElementSuivantCritere. The out date here is named
        /// dtDerniereEcriture, and it is filled by the inner call like the other outputs.
        /// </summary>
        public virtual List<ConsultStockElement> DonnerListeConsultStockElementSuivantProduitId(System.Guid produitId, Lanlavik.GC.GestionCom.Stock.ConsultStockParam parametre, Nullable<System.Guid> societeId, Nullable<System.Guid> depotId, int numDernierePageChargee, out bool autresPagesACharger, out System.DateTime dtDerniereEcriture, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("DonnerListeConsultStockElementSuivantProduitId");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.DonnerListeConsultStockElementSuivantProduitId(produitId, parametre, societeId, depotId, numDernierePageChargee, out autresPagesACharger, out dtDerniereEcriture, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("DonnerListeConsultStockElementSuivantProduitId");
            }
        }

        /// <summary>
        /// Returns the inner list of IdTechniqueCode built from the request and the parameters,
        /// with errors in the out parameter.
        /// </summary>
        public virtual List<IdTechniqueCode> DonnerListeCodeProduitsSuivantConsultStockRequete(ConsultStockRequete requete, ConsultStockParam parametre, out BusinessResult businessResult)
        {
            this.BeforeCall("DonnerListeCodeProduitsSuivantConsultStockRequete");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.DonnerListeCodeProduitsSuivantConsultStockRequete(requete, parametre, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("DonnerListeCodeProduitsSuivantConsultStockRequete");
            }
        }

        /// <summary>
        /// Takes a list of requests and returns a list of lists. Any pairing between each request
        /// and its inner list is decided by the inner call, because the proxy passes requetes
        /// through as a single reference and does not iterate over it.
        /// </summary>
        public virtual List<List<ConsultStockElement>> DonnerListeConsultStockElementSuivantListeCritere(List<ConsultStockRequete> requetes, ConsultStockParam parametre, int numDernierePageChargee, out bool autresPagesACharger, out DateTime dtDerniereEcriture, out BusinessResult businessResult)
        {
            this.BeforeCall("DonnerListeConsultStockElementSuivantListeCritere");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.DonnerListeConsultStockElementSuivantListeCritere(requetes, parametre, numDernierePageChargee, out autresPagesACharger, out dtDerniereEcriture, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("DonnerListeConsultStockElementSuivantListeCritere");
            }
        }

        /// <summary>
        /// uniteStockId is a plain string, and it is forwarded even when it is null or empty. The
        /// society and depot filters stay nullable all the way to the inner call.
        /// </summary>
        public virtual List<Lanlavik.GC.GestionCom.Stock.Stock> ChargerStocksDesProduits(List<Guid> produits, string uniteStockId, Nullable<Guid> societeId, Nullable<Guid> depotId, out BusinessResult businessResult)
        {
            this.BeforeCall("ChargerStocksDesProduits");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ChargerStocksDesProduits(produits, uniteStockId, societeId, depotId, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerStocksDesProduits");
            }
        }

        /// <summary>
        /// The depot and society are required Guids here, and only the location is optional. The
        /// stockNegatif flag is passed through without interpretation.
        /// </summary>
        public virtual List<LotListe> RenseignerLotListeStock(System.Guid produitId, Guid depotId, Guid societeId, Nullable<Guid> emplacementId, string uniteStockId, bool stockNegatif, out BusinessResult businessResult)
        {
            this.BeforeCall("RenseignerLotListeStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.RenseignerLotListeStock(produitId, depotId, societeId, emplacementId, uniteStockId, stockNegatif, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("RenseignerLotListeStock");
            }
        }

        /// <summary>
        /// The error channel for this call is the out parameter gestionErreurs rather than
        /// businessResult. The two enums and the three criteria objects are forwarded in their
        /// declared order.
        /// </summary>
        public virtual List<Lanlavik.GC.GestionCom.Stock.ImpressionStockIterationARTICLE> ChargerDonneesAImprimerPourEditionStock(Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionSimplifieeStockEnum typeEdition, Lanlavik.GC.GestionCom.Stock.StockCst.TypeArticleEditionSimplifieeStockEnum typeArticle, Lanlavik.GC.GestionCom.Stock.ImpressionStockCritereFiltre critereFiltre, Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions options, Lanlavik.GC.GestionCom.Stock.ImpressionStockCritereTri critereTri, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerDonneesAImprimerPourEditionStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ChargerDonneesAImprimerPourEditionStock(typeEdition, typeArticle, critereFiltre, options, critereTri, out gestionErreurs);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerDonneesAImprimerPourEditionStock");
            }
        }

        /// <summary>
        /// This save returns its BusinessResult directly. It goes through the same retry loop as
        /// the loads, so OnExceptionCall alone decides whether the save is sent again after an
        /// exception.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SauverCriteresTrisEditSimplStock(List<Nullable<Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum>> criteresTris)
        {
            this.BeforeCall("SauverCriteresTrisEditSimplStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        // The list may contain null entries because its element type is Nullable.
                        // The proxy passes the list through without filtering them out.
                        return this.InnerInterface.SauverCriteresTrisEditSimplStock(criteresTris);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SauverCriteresTrisEditSimplStock");
            }
        }

        /// <summary>
        /// Takes no arguments and returns the saved sort criteria wrapped in a BusinessResult.
        /// Unlike the parameter of SauverCriteresTrisEditSimplStock, the list here has a
        /// non-nullable element type.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<List<Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum>> ChargerCriteresTrisEditSimplStock()
        {
            this.BeforeCall("ChargerCriteresTrisEditSimplStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ChargerCriteresTrisEditSimplStock();
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerCriteresTrisEditSimplStock");
            }
        }

        /// <summary>
        /// Seven arguments are forwarded in order, including the dictionary that maps
        /// AvecSelectionEnum keys to selection types. The proxy does not read the dictionary's
        /// entries, so an empty or partial dictionary is handled by the inner call.
        /// </summary>
        public virtual List<Lanlavik.GC.GestionCom.Stock.ImpressionStockIterationARTICLE> ChargerDonneesAImprimerPourEditionAvancee(List<Lanlavik.GC.GestionCom.Stock.ImpressionStockAvanceColonneAEditer> lstChampsAEditer, List<Lanlavik.GC.GestionCom.Stock.ImpressionStockAvanceColonneARegrouper> lstChampsARegrouper, List<string> lstChampsATrier, Lanlavik.GC.GestionCom.Stock.ImpressionStockCritereFiltre critereFiltres, Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions options, Dictionary<Lanlavik.GC.GestionCom.Stock.StockCst.AvecSelectionEnum, Lanlavik.GC.GestionCom.Stock.StockCst.EditionJournalStockAvanceTypeSelection> avecSelectionEnum, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerDonneesAImprimerPourEditionAvancee");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ChargerDonneesAImprimerPourEditionAvancee(lstChampsAEditer, lstChampsARegrouper, lstChampsATrier, critereFiltres, options, avecSelectionEnum, out gestionErreurs);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerDonneesAImprimerPourEditionAvancee");
            }
        }

        /// <summary>
        /// This is a void operation with only an out result, so it needs the explicit return after
        /// the inner call to leave the loop. The two bool flags are passed through unchanged.
        /// </summary>
        public virtual void ActiverProduitGestionStockLot(Guid produitId, bool produitVrac, bool estLogicielViticole, out BusinessResult businessResult)
        {
            this.BeforeCall("ActiverProduitGestionStockLot");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        this.InnerInterface.ActiverProduitGestionStockLot(produitId, produitVrac, estLogicielViticole, out businessResult);
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ActiverProduitGestionStockLot");
            }
        }

        /// <summary>
        /// Shares its structure with ActiverProduitVracGestionStockLotTireBouche: one product Guid,
        /// one flag and an out BusinessResult, with no value returned.
        /// </summary>
        public virtual void ActiverProduitVracGestionStockLotVrac(System.Guid produitId, bool estLogicielViticole, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("ActiverProduitVracGestionStockLotVrac");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        this.InnerInterface.ActiverProduitVracGestionStockLotVrac(produitId, estLogicielViticole, out businessResult);
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ActiverProduitVracGestionStockLotVrac");
            }
        }

        /// <summary>
        /// This is the same call shape as ActiverProduitVracGestionStockLotVrac, forwarded to the
        /// inner operation of the same name.
        /// </summary>
        public virtual void ActiverProduitVracGestionStockLotTireBouche(System.Guid produitId, bool estLogicielViticole, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("ActiverProduitVracGestionStockLotTireBouche");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        this.InnerInterface.ActiverProduitVracGestionStockLotTireBouche(produitId, estLogicielViticole, out businessResult);
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ActiverProduitVracGestionStockLotTireBouche");
            }
        }

        /// <summary>
        /// Three flags accompany the product Guid, and the order in which they are passed matches
        /// the order in which they are declared. The inner call receives them exactly as the caller
        /// set them.
        /// </summary>
        public virtual void DesactiverGestionStockLot(System.Guid produitId, bool produitVrac, bool stockDetailLotVrac, bool stockDetailTireBoucheVrac, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("DesactiverGestionStockLot");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        this.InnerInterface.DesactiverGestionStockLot(produitId, produitVrac, stockDetailLotVrac, stockDetailTireBoucheVrac, out businessResult);
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("DesactiverGestionStockLot");
            }

        }

        /// <summary>
        /// The only input is the out parameter gestionErreurs, so every attempt sends the same
        /// empty request and returns the inner list.
        /// </summary>
        public virtual List<ParamImpressionAvanceeStock> ChargerListeParamImpressionAvanceeStock(out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerListeParamImpressionAvanceeStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeParamImpressionAvanceeStock(out gestionErreurs);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeParamImpressionAvanceeStock");
            }
        }

        /// <summary>
        /// This is void, so its only outcome is the out businessResult. As with the other saves, a
        /// retry approved by OnExceptionCall sends paramASauver again.
        /// </summary>
        public virtual void SauverParamImpressionAvanceeStock(ParamImpressionAvanceeStock paramASauver, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("SauverParamImpressionAvanceeStock");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        this.InnerInterface.SauverParamImpressionAvanceeStock(paramASauver, out businessResult);
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SauverParamImpressionAvanceeStock");
            }
        }

        /// <summary>
        /// The returned BusinessResult wraps a nullable double. A null value is passed back exactly
        /// as the inner call produced it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<double?> ControleStockAZeroPourProduit(System.Guid produitId)
        {
            this.BeforeCall("ControleStockAZeroPourProduit");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.ControleStockAZeroPourProduit(produitId);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ControleStockAZeroPourProduit");
            }
        }

        /// <summary>
        /// The product id list is forwarded as a single reference, and the stocks come back inside
        /// a BusinessResult.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<List<Lanlavik.GC.GestionCom.Stock.Stock>> DonnerListeStockAvecListeProduitId(List<Guid> listeProduitId)
        {
            this.BeforeCall("DonnerListeStockAvecListeProduitId");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.DonnerListeStockAvecListeProduitId(listeProduitId);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("DonnerListeStockAvecListeProduitId");
            }
        }

        /// <summary>
        /// dtTransfert is the only input. The Guid list comes back in a BusinessResult, and as in
        /// the other methods, AfterCall is called once after the last attempt.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<List<Guid>> DonnerLotNonCommercialisableAZero(DateTime dtTransfert)
        {
            this.BeforeCall("DonnerLotNonCommercialisableAZero");

            try
            {
                for (int repeat = 0; ; repeat++)
                {
                    try
                    {
                        return this.InnerInterface.DonnerLotNonCommercialisableAZero(dtTransfert);
                    }
                    catch (Exception ex)
                    {
                        if (!this.OnExceptionCall(ex, repeat))
                            throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("DonnerLotNonCommercialisableAZero");
            }
        }
    }
    #endregion
}
