/*
 * Forwards every operation of the product service interface to base.InnerInterface, wrapping each
 * call in the same bracket: BeforeCall with the operation name, a retry loop around the inner
 * call, and AfterCall in a finally block. Inside the loop, any exception is passed to
 * OnExceptionCall along with the count of failures so far. The call is repeated while
 * OnExceptionCall returns true, and the exception is rethrown once it returns false. Arguments,
 * out parameters and return values pass through untouched, so business errors reach the caller in
 * the BusinessResult objects while only exceptions drive the retries. Construction only hands its
 * four arguments to ServiceProxyBase, which supplies InnerInterface and the hook methods.
 */
namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Client proxy class for the IProduitService service.
    /// </summary>
    public class IProduitService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.Produits.IProduitService>, Lanlavik.GC.GestionCom.Produits.IProduitService
    {
        /// <summary>
        /// Initializes a new instance of the IProduitService_Proxy class.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration name.</param>
        /// <param name="wcfFileConfig">Content of the wcf file config.</param>
        /// <param name = "context">The current security context (Service) or the wssecurity context (Client).</param>
        /// <param name = "serviceProvider">Service Provider implementation.</param>
        public IProduitService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Has no out parameter: the BusinessResult&lt;Dictionary&lt;Guid,string&gt;&gt; from the
        /// inner call is returned as is, so a business error arrives inside that object and never
        /// triggers a retry; only a thrown exception does.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.Dictionary<System.Guid, string>> ChargerCodesProduitDepuisListeId(System.Collections.Generic.List<System.Guid> listeProduitId)
        {
            // BeforeCall sits outside the try, so if it throws, the finally never runs and
            // AfterCall is skipped. Once BeforeCall returns, AfterCall runs exactly once whatever
            // the loop does. The string literal must stay equal to the one passed to AfterCall and
            // should be updated if the method is renamed.
            this.BeforeCall("ChargerCodesProduitDepuisListeId");
            try
            {
                // Counts the failed attempts so far and is the second argument to OnExceptionCall.
                // It starts at zero, so the first failure is reported as attempt 0.
                int tentative = 0;
                // The loop has no bound of its own. It ends only through the return of a
                // successful call or through the rethrow, so the number of attempts depends
                // entirely on what OnExceptionCall answers.
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerCodesProduitDepuisListeId(listeProduitId);
                    }
                    catch (System.Exception ex)
                    {
                        // Trace: the first call throws and OnExceptionCall(ex, 0) returns true, so
                        // tentative becomes 1 and the call is made again. The second call throws
                        // and OnExceptionCall(ex, 1) returns false, so the bare throw rethrows
                        // that second exception with its stack trace intact. The finally then runs
                        // AfterCall.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                // Runs both after success and after a rethrown exception, but once per public call
                // rather than once per attempt, so retries stay inside a single
                // BeforeCall/AfterCall pair.
                this.AfterCall("ChargerCodesProduitDepuisListeId");
            }
        }

        /// <summary>
        /// Charge un produit suivant son code produit
        /// </summary>
        /// <param name="code">Code produit</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Un objet de type Produit</returns>
        public virtual Lanlavik.GC.GestionCom.Produits.Produit ChargerProduitParCode(string code, out Lanlavik.Data.BusinessResult businessResult)
        {
            // The out businessResult is handed straight to the inner call. C# requires it to be
            // assigned before a normal return, and that holds because the only normal exit is
            // returning that call's result.
            this.BeforeCall("ChargerProduitParCode");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        // After a retry, the caller gets the Produit and the businessResult left
                        // by the attempt that finally succeeded, not those of earlier failed
                        // attempts.
                        return base.InnerInterface.ChargerProduitParCode(code, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerProduitParCode");
            }
        }

        /// <summary>
        /// Charge un produit suivant son Id produit
        /// </summary>
        /// <param name="produitId">Id produit</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Un objet de type Produit</returns>
        public virtual Lanlavik.GC.GestionCom.Produits.Produit ChargerProduitParId(System.Guid produitId, out Lanlavik.Data.BusinessResult businessResult)
        {
            // Follows the same bracket-and-retry pattern. produitId is a Guid value, so each
            // attempt sends exactly the same identifier.
            this.BeforeCall("ChargerProduitParId");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerProduitParId(produitId, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        // The catch takes System.Exception, so a failure of any type, not only a
                        // communication error, is offered to OnExceptionCall for a retry decision.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerProduitParId");
            }
        }

        /// <summary>
        /// Renvoyer l'Id technique d'un produit à partir de son code
        /// </summary>
        /// <param name="produitCode">Code du produit dont il faut l'ID</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Id technique du produit</returns>
        public virtual System.Guid RenvoyerIdTechniqueParCode(string produitCode, out Lanlavik.Data.BusinessResult businessResult)
        {
            // Returns a Guid value type. When every attempt fails and the exception is rethrown,
            // no Guid is produced at all, so callers get either the inner result or an exception,
            // never a default value made up by the proxy.
            this.BeforeCall("RenvoyerIdTechniqueParCode");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.RenvoyerIdTechniqueParCode(produitCode, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        // When OnExceptionCall declines, the exception from the latest attempt
                        // propagates. Exceptions from earlier attempts are not kept by this
                        // method.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("RenvoyerIdTechniqueParCode");
            }
        }

        /// <summary>
        /// Ajouter un produit dans la base de données
        /// </summary>
        /// <param name="produit">Objet contenant les données du produit à ajouter</param>
        /// <param name="produitId">Id du produit rajouté</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        public virtual void AjouterProduit(Lanlavik.GC.GestionCom.Produits.Produit produit, out System.Guid produitId, out Lanlavik.Data.BusinessResult businessResult)
        {
            // Has two out parameters and no return value, and both are filled only by the inner
            // call.
            this.BeforeCall("AjouterProduit");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        // The method still runs through the retry loop, so the inner call may be
                        // made more than once before it returns normally.
                        base.InnerInterface.AjouterProduit(produit, out produitId, out businessResult);
                        // This return is the only way out of while(true) after success. Without
                        // it, a void call would be made again on every pass. It also lets the
                        // compiler see produitId and businessResult as assigned on exit.
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        // A retry calls AjouterProduit again with the same produit reference, so
                        // the next attempt sends whatever state that object holds at that moment.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("AjouterProduit");
            }
        }

        /// <summary>
        /// Modifier un produit suivant son code produit
        /// </summary>
        /// <param name="produit">Données du produit à Modifier</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        public virtual void ModifierProduitParCodeProduit(Lanlavik.GC.GestionCom.Produits.Produit produit, out Lanlavik.Data.BusinessResult businessResult)
        {
            // A void operation with one out parameter. It uses the same shape as AjouterProduit:
            // call, then an explicit return to leave the loop.
            this.BeforeCall("ModifierProduitParCodeProduit");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        base.InnerInterface.ModifierProduitParCodeProduit(produit, out businessResult);
                        // Leaves the loop after the first call that does not throw. The
                        // businessResult it produced is what the caller receives.
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                // Runs even when the exception escapes, so the bracket around the operation is
                // closed on failure as well.
                this.AfterCall("ModifierProduitParCodeProduit");
            }
        }

        /// <summary>
        /// Supprimer le produit dont le code est passé en paramètre
        /// </summary>
        /// <param name="codeProduit">Code produit du produit à supprimer</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        public virtual void SupprimerProduitParCode(string codeProduit, out Lanlavik.Data.BusinessResult businessResult)
        {
            // codeProduit is forwarded without any check by the proxy. A null or empty code
            // reaches the inner implementation as given.
            this.BeforeCall("SupprimerProduitParCode");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        base.InnerInterface.SupprimerProduitParCode(codeProduit, out businessResult);
                        // Without this return, a successful call would be repeated on the next
                        // pass of the loop.
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SupprimerProduitParCode");
            }
        }

        /// <summary>
        /// Charger la liste des familles de capsule
        /// </summary>
        /// <param name="typeCapsuleListe">Liste des types capsules à charger</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Liste des types capsule demandé</returns>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.Capsule> ChargerListeCapsule(Lanlavik.GC.GestionCom.Produits.CapsuleListeCst.TypeCapsuleListeEnum typeCapsuleListe, out Lanlavik.Data.BusinessResult businessResult)
        {
            // The enum value is forwarded unchanged, and the list the inner call returns is handed
            // back as is. The proxy neither copies nor filters it.
            this.BeforeCall("ChargerListeCapsule");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeCapsule(typeCapsuleListe, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        // Each retry passes the same typeCapsuleListe, so every attempt asks for
                        // the same list.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeCapsule");
            }
        }

        /// <summary>
        /// Takes only the out parameter and returns the inner call's List&lt;FamArtListe&gt;
        /// directly.
        /// </summary>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.FamArtListe> ChargerListeProduitVrac(out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("ChargerListeProduitVrac");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeProduitVrac(out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        // The retry decision gets the exception and the attempt count, but not the
                        // operation name. That name is known only to the BeforeCall and AfterCall
                        // hooks.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeProduitVrac");
            }
        }

        /// <summary>
        /// Charger la liste des conditionnements
        /// </summary>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Liste des conditionnements</returns>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.Conditionnement> ChargerListeConditionnement(out Lanlavik.Data.BusinessResult businessResult)
        {
            // A parameterless load apart from businessResult. Retrying it re-sends an identical
            // request.
            this.BeforeCall("ChargerListeConditionnement");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeConditionnement(out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                // AfterCall receives the same literal as BeforeCall, so the two hooks can be
                // matched by name.
                this.AfterCall("ChargerListeConditionnement");
            }
        }

        /// <summary>
        /// Charger la liste des conditionnements depuis la Liste d'Id passée en paramètre
        /// </summary>
        /// <param name="listeId">Liste des Id des conditionnements à récupérer</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Liste des conditionnements</returns>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.Conditionnement> ChargerListeConditionnementParId(System.Collections.Generic.List<System.Guid> listeId, out Lanlavik.Data.BusinessResult businessResult)
        {
            // The listeId reference goes to the inner call unchanged. The proxy does not copy,
            // check or deduplicate it, so null, empty or duplicate entries are handled only by the
            // inner implementation.
            this.BeforeCall("ChargerListeConditionnementParId");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeConditionnementParId(listeId, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        // On a retry, the same List<Guid> instance is passed again.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeConditionnementParId");
            }
        }

        /// <summary>
        /// Charger un conditionnement depuis son Id
        /// </summary>
        /// <param name="condiId">Id du conditionnement recherché</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Un conditionnement</returns>
        public virtual Lanlavik.GC.GestionCom.Produits.Conditionnement ChargerConditionnementParId(System.Guid condiId, out Lanlavik.Data.BusinessResult businessResult)
        {
            // Loads a single Conditionnement by Guid. The returned object, or null if that is what
            // the inner call yields, passes through unchanged.
            this.BeforeCall("ChargerConditionnementParId");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerConditionnementParId(condiId, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerConditionnementParId");
            }
        }

        /// <summary>
        /// Charger un conditionnement depuis son code
        /// </summary>
        /// <param name="code">Code du conditionnement recherché</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Un conditionnement</returns>
        public virtual Lanlavik.GC.GestionCom.Produits.Conditionnement ChargerConditionnementCode(string code, out Lanlavik.Data.BusinessResult businessResult)
        {
            // Does the same as the Guid lookup above, with a string code instead. The code goes to
            // the inner call as given, without trimming or case changes.
            this.BeforeCall("ChargerConditionnementCode");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerConditionnementCode(code, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        // A true answer from OnExceptionCall means "try again". tentative then
                        // tells the next OnExceptionCall call how many failures came before.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerConditionnementCode");
            }
        }

        /// <summary>
        /// Charger un emballage depuis son Id
        /// </summary>
        /// <param name="embalId">Id du AlcFspEmbal à charger</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Un AlcFspEmbal</returns>
        public virtual Lanlavik.GC.GestionCom.Produits.Emballage ChargerEmballageParId(System.Guid embalId, out Lanlavik.Data.BusinessResult businessResult)
        {
            // Same wrapper around the Emballage lookup by Guid. The proxy adds nothing beyond the
            // hooks and the retry loop.
            this.BeforeCall("ChargerEmballageParId");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerEmballageParId(embalId, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        // Exceptions thrown by OnExceptionCall itself are not caught here. They
                        // leave the method directly, after the finally runs AfterCall.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerEmballageParId");
            }
        }

        /// <summary>
        /// Charge la liste des Emballages
        /// </summary>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Liste des AlcFspEmbal trouvés</returns>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.Emballage> ChargerListeEmballage(out Lanlavik.Data.BusinessResult businessResult)
        {
            // Loads the whole Emballage list. Only the result of the successful attempt is
            // returned, so partial results from failed attempts never reach the caller.
            this.BeforeCall("ChargerListeEmballage");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeEmballage(out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeEmballage");
            }
        }

        /// <summary>
        /// Charger la liste des palettes depuis la Liste Id passée en paramètre
        /// </summary>
        /// <param name="listePaletteId">Liste des Id de palette à charger</param>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Liste des palettes</returns>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.Palette> ChargerListePaletteParId(System.Collections.Generic.List<System.Guid> listePaletteId, out Lanlavik.Data.BusinessResult businessResult)
        {
            // Same pattern as ChargerListeConditionnementParId. listePaletteId is forwarded by
            // reference, and whatever the inner call does with an empty or null list decides the
            // result.
            this.BeforeCall("ChargerListePaletteParId");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListePaletteParId(listePaletteId, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        // Each failed attempt increments tentative by exactly one. After n
                        // failures that were each accepted for retry, the next failure is reported
                        // with tentative equal to n.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListePaletteParId");
            }
        }

        /// <summary>
        /// Charger la liste des palettes
        /// </summary>
        /// <param name="businessResult">Objet contenant une erreur technique ou fonctionnelle</param>
        /// <returns>Liste des palettes</returns>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.Palette> ChargerListePalette(out Lanlavik.Data.BusinessResult businessResult)
        {
            // Unfiltered palette list, with only businessResult as an out parameter.
            this.BeforeCall("ChargerListePalette");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListePalette(out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        // The bare throw keeps the original stack trace. Writing throw ex here
                        // would reset it to this line.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListePalette");
            }
        }

        /// <summary>
        /// A void delete over a list of Guid values. The list is forwarded as is, and success is
        /// signalled only by the normal return plus the businessResult filled by the inner call.
        /// </summary>
        public virtual void SupprimerListeIdNomenclature(System.Collections.Generic.List<System.Guid> listeIdNomenclature, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("SupprimerListeIdNomenclature");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        base.InnerInterface.SupprimerListeIdNomenclature(listeIdNomenclature, out businessResult);
                        // The explicit return marks success and stops the loop. Any exception
                        // before it sends control to the catch instead.
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SupprimerListeIdNomenclature");
            }
        }

        /// <summary>
        ///  Permet de mettre à jour le degré d'un produit.
        /// </summary>
        /// <param name="degre">degré à 0 receuilli sera mis à NULL</param>
        public virtual void MajDegre(System.Collections.Generic.List<System.Guid> listeProduitId, double degre, out Lanlavik.Data.BusinessResult businessResult)
        {
            // degre is forwarded unchanged: the proxy itself does not turn 0 into anything else.
            // listeProduitId is passed by reference like the other list arguments.
            this.BeforeCall("MajDegre");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        base.InnerInterface.MajDegre(listeProduitId, degre, out businessResult);
                        // Leaves the loop once MajDegre on the inner interface completes without
                        // throwing.
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("MajDegre");
            }
        }

        /// <summary>
        /// Permet de mettre à jour l'indication de lot obligatoire.
        /// </summary>
        /// <param name="indicationLotObligatoire">indication de lot obligatoire</param>
        public virtual Lanlavik.Data.BusinessResult MajIndicationLotObligatoire(System.Guid produitId, bool indicationLotObligatoire)
        {
            // Unlike most write operations here, it returns its BusinessResult instead of using an
            // out parameter. The caller reads the outcome from the return value.
            this.BeforeCall("MajIndicationLotObligatoire");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        // Both arguments are value types, so every attempt sends exactly the same
                        // values.
                        return base.InnerInterface.MajIndicationLotObligatoire(produitId, indicationLotObligatoire);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("MajIndicationLotObligatoire");
            }
        }

        /// <summary>
        /// Renvoie l'id du produit vrac associé à un produit
        /// </summary>
        public virtual System.Nullable<System.Guid> RenvoyerIdProduitVracAssocieAUnProduit(System.Guid produitId, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            // Returns Nullable<Guid>. A null from the inner call passes through unchanged, and the
            // error detail goes through the out parameter named gestionErreur.
            this.BeforeCall("RenvoyerIdProduitVracAssocieAUnProduit");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.RenvoyerIdProduitVracAssocieAUnProduit(produitId, out gestionErreur);
                    }
                    catch (System.Exception ex)
                    {
                        // Retries follow the same rule as elsewhere: repeat while OnExceptionCall
                        // says true, otherwise rethrow.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("RenvoyerIdProduitVracAssocieAUnProduit");
            }
        }

        /// <summary>
        /// Twin of the method above for the derived-product link. It has the same
        /// Nullable&lt;Guid&gt; return and the same gestionErreur out parameter.
        /// </summary>
        public virtual System.Nullable<System.Guid> RenvoyerIdProduitDeriveAssocieAUnProduit(System.Guid produitId, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("RenvoyerIdProduitDeriveAssocieAUnProduit");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.RenvoyerIdProduitDeriveAssocieAUnProduit(produitId, out gestionErreur);
                    }
                    catch (System.Exception ex)
                    {
                        // The catch only decides between retrying and rethrowing. It never
                        // swallows the exception or turns it into a return value.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("RenvoyerIdProduitDeriveAssocieAUnProduit");
            }
        }

        /// <summary>
        /// Charger une capsule par son Id.
        /// </summary>
        /// <param name="capsuleId">l'id de la capsule.</param>
        /// <param name="businessResult">
        /// l'instance du résultat de la méthode. 
        /// Toutes erreurs techniques ou fonctionnelles sont enregistrées dans cette variable.
        /// </param>
        /// <returns>Une capsule</returns>
        public virtual Lanlavik.GC.GestionCom.Produits.Capsule ChargerCapsuleParId(System.Guid capsuleId, out Lanlavik.Data.BusinessResult businessResult)
        {
            // Single Capsule lookup by Guid, forwarded with the usual retry bracket. The result
            // and businessResult come from the inner call unchanged.
            this.BeforeCall("ChargerCapsuleParId");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerCapsuleParId(capsuleId, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerCapsuleParId");
            }
        }

        /// <summary>
        /// Liste des produits correspondant à la recherche
        /// </summary>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.Produit> DonnerListeProduitSuivantCodeRecherche(string recherche, out Lanlavik.Data.BusinessResult businessResult)
        {
            // recherche is passed as given. Any matching rules, wildcards or minimum length are
            // left to the inner implementation; the proxy neither checks the string nor limits the
            // size of the returned list.
            this.BeforeCall("DonnerListeProduitSuivantCodeRecherche");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.DonnerListeProduitSuivantCodeRecherche(recherche, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("DonnerListeProduitSuivantCodeRecherche");
            }
        }

        /// <summary>
        /// Méthode qui charge un produit suivant le FamPdtId passé en paramètre
        /// </summary>
        /// <param name="famProduitId">Id de la famille produit en remontée</param>
        /// <param name="businessResult">Business result contenant les messages remontés de la méthode</param>
        /// <returns>Un produit avec toutes ses infos</returns>
        public virtual Lanlavik.GC.GestionCom.Produits.Produit ChargerProduitSuivantFamPdtId(System.Guid famProduitId, out Lanlavik.Data.BusinessResult businessResult)
        {
            // Looks up a Produit from a family Guid through the same wrapper. A retry re-sends the
            // same famProduitId.
            this.BeforeCall("ChargerProduitSuivantFamPdtId");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerProduitSuivantFamPdtId(famProduitId, out businessResult);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerProduitSuivantFamPdtId");
            }
        }

        /// <summary>
        /// Renvoyer la liste des produits préférentiels
        /// </summary>
        /// <returns>Liste de produits préférentiels</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.ProduitPreferentiel>> ChargerListeProduitPreferentiel()
        {
            // Takes no arguments and returns BusinessResult<List<ProduitPreferentiel>>. Business
            // errors travel inside the returned object, and only exceptions go through the retry
            // logic.
            this.BeforeCall("ChargerListeProduitPreferentiel");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeProduitPreferentiel();
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeProduitPreferentiel");
            }
        }

        /// <summary>
        ///  Exister produit avec stock lot.
        /// </summary>
        public virtual bool ExisterProduitAvecStockLot(bool inclureInutilisable, out Lanlavik.Data.BusinessResult br)
        {
            // Returns bool, with its out parameter named br. The flag inclureInutilisable is
            // forwarded unchanged on every attempt.
            this.BeforeCall("ExisterProduitAvecStockLot");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ExisterProduitAvecStockLot(inclureInutilisable, out br);
                    }
                    catch (System.Exception ex)
                    {
                        // If OnExceptionCall returns false on the first failure (tentative 0), the
                        // inner call is made only once and that exception propagates.
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExisterProduitAvecStockLot");
            }
        }

        /// <summary>
        /// Charger une paletteStd par son Id.
        /// </summary>
        public virtual Lanlavik.GC.GestionCom.Produits.PaletteStd ChargerPaletteStdParId(System.Guid paletteStdId, out Lanlavik.Data.BusinessResult br)
        {
            // Single PaletteStd lookup by Guid, with the out parameter named br. Its shape matches
            // the other single-item loads.
            this.BeforeCall("ChargerPaletteStdParId");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerPaletteStdParId(paletteStdId, out br);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerPaletteStdParId");
            }
        }

        /// <summary>
        /// Charger la liste des codes produit champagne
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<string>> ChargerListeCodeProduitChampagne()
        {
            // Returns a BusinessResult wrapping a List<string> of codes. It takes no parameters,
            // so every retry is an identical request.
            this.BeforeCall("ChargerListeCodeProduitChampagne");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeCodeProduitChampagne();
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeCodeProduitChampagne");
            }
        }

        /// <summary>
        ///  Charger la liste des Id produit des familles passées en paramètre.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> ChargerListeProduitIdParFamille(System.Collections.Generic.List<System.Guid> listeFamilleId)
        {
            // listeFamilleId is forwarded by reference. The returned BusinessResult<List<Guid>>
            // comes straight from the inner call.
            this.BeforeCall("ChargerListeProduitIdParFamille");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeProduitIdParFamille(listeFamilleId);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeProduitIdParFamille");
            }
        }

        /// <summary>
        ///  Permet de réimpacter le stock suite à un changement de famille d'un produit
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult ImpacterStockSuiteChangementFamilleProduit(System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.ProduitBase> listeProduitBase)
        {
            // Takes a list of ProduitBase and returns the BusinessResult directly. A retry passes
            // the same list instance again.
            this.BeforeCall("ImpacterStockSuiteChangementFamilleProduit");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ImpacterStockSuiteChangementFamilleProduit(listeProduitBase);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, tentative)) tentative++;
                        else throw;
                    }
                }
            }
            finally
            {
                // Closes the bracket for the last operation. As in every method here, the literal
                // matches the one given to BeforeCall.
                this.AfterCall("ImpacterStockSuiteChangementFamilleProduit");
            }
        }
    }
}
