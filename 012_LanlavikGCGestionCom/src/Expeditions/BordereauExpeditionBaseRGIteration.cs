/*
 * Builds the field-name layout for a shipping slip ("bordereau d'expédition") as a tree of RG
 * iterations. Initialiser calls CreerIteration. CreerIteration first adds this iteration's own
 * calculated fields to Champs through AjouterChamps. It then creates one child iteration per
 * related entity: packing, product, article, document, company, client, carrier and others. Each
 * child is appended to FilleUnique and its fields are renamed with ModifierNomRG, sometimes with
 * extra names added by Repliquer. The Iteration* properties later search FilleUnique by child
 * type, and sometimes by NomComplementId. The Champs*Interop methods pass a list of requested
 * names to the child's ChampsImpression and return null when no child is found.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
    #region using
    
    using System.Collections.Generic;
    using System;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.Common;
    
    #endregion
    /// <summary>
    /// la RG Iterration de la classe BordereauExpedition ter
    /// </summary>
    public class BordereauExpeditionBaseRGIteration : RGIterationBase
    {
        #region Constructeurs
        /// <summary>
        /// Gets the nom.
        /// </summary>
        /// <value>The nom.</value>
        public override string Nom
        {
            // Fixed upper-case literal returned as this iteration's name through the overridden
            // Nom.
            get { return "BORDEREAUEXPEDITION"; }
        }
        #endregion
        #region Variables Privees

        /// <summary>
        /// nom des champs reserves
        /// </summary>
        private BordereauExpeditionBaseRGChampReserve _nomChampRGReserve = null;

        #endregion //Variables Privees
        #region Accesseurs

        /// <summary>
        /// Nom des champs reserves
        /// </summary>
        public virtual BordereauExpeditionBaseRGChampReserve NomChampRGReserve
        {
            get
            {
                // Lazy creation: the first read builds a BordereauExpeditionBaseRGChampReserve and
                // later reads return that same instance. This instance is separate from the local
                // reserve that CreerIteration creates and passes to most ModifierNomRG* helpers.
                // Of the helpers, only ModifierNomRGDocli reads names from this property.
                if (this._nomChampRGReserve == null)
                {
                    this._nomChampRGReserve = new BordereauExpeditionBaseRGChampReserve();
                }
                return this._nomChampRGReserve;
            }
        }

              
        #endregion //Accesseurs
        #region Methodes
        /// <summary>
        /// Créer l'itération (= table)
        /// </summary>
        protected virtual void CreerIteration()
        {
            // The table is built with a null argument. Its only use here is as the owner passed to
            // the FieldDescription objects in AjouterChamps, so only those database-bound fields
            // refer to it.
            TableBordereauExpeditionBase tableOT = new TableBordereauExpeditionBase(null);

            // A fresh reserve-name instance local to this call. It is handed to AjouterChamps and
            // to the helpers that take a parameter, so each run of CreerIteration reads its
            // reserved names from a new object.
            BordereauExpeditionBaseRGChampReserve reserve = new BordereauExpeditionBaseRGChampReserve();

            // The iteration's own calculated fields go into Champs before any child is attached.
            // Children are then appended to FilleUnique in the order of the calls below.
            this.AjouterChamps(reserve, tableOT);
            // Call order decides where each child sits in FilleUnique. Lookups use Find, so when
            // two children could match one predicate, the earlier one in this sequence is the one
            // returned. The lookups here avoid that by also testing NomComplementId where a type
            // is reused, as with ArticleBaseRGIteration and ProduitBaseRGIteration.
            this.ModifierNomRGColisage(reserve);
            this.ModifierNomRGEmballageColis(reserve);
            this.ModifierNomRGColisSynthese(reserve);
            this.ModifierNomRGColisageDetail(reserve);
            this.ModifierNomRGConditionnementColis(reserve);
            // ModifierNomRGProduit adds the product child without a NomComplementId. The other
            // ProduitBaseRGIteration children are tagged EMBAL_COLIS, CONDI_COLIS, CONDI, EMBAL
            // and EMBAL_CONDI, so each one stays distinct.
            this.ModifierNomRGProduit(reserve);
            // Adds three ArticleBaseRGIteration children. One is untagged, one is tagged
            // ARTIC_CONDI and one ARTIC_EMBAL. IterationArticle, IterationArticleCondi and
            // IterationArticleEmbal tell them apart by that tag.
            this.ModifierNomRGArticle(reserve);
            // Adds nine characteristic children tagged "1" to "9".
            // IterationProduitCaracteristiqueLibre looks them up by number.
            this.ModifierNomRGCaracteristiquesProduit();
            this.ModifierNomRGFamPdt();
            this.ModifierNomRGDocument(reserve);
            this.ModifierNomRGDocen(reserve);
            this.ModifierNomRGDocumentSynthese(reserve);
            this.ModifierNomRGSociete(reserve);
            // This helper and the other parameterless ones use fixed literal RG names instead of
            // names from the reserve object.
            this.ModifierNomRGAdressePostale();
            this.ModifierNomRGSocieteInterop();
            this.ModifierNomRGClientInterop(reserve);
            this.ModifierNomRGFamTi();
            this.ModifierNomRGTransporteurInterop();
            this.ModifierNomRGConditionnement();
            this.ModifierNomRGEmballage();
            this.ModifierNomRGEmballageConditionnement();
            // Several children from here on are built with an alias from
            // BordereauExpeditionBaseAlias, while the *Interop, Famti, Docen, Docli and Article
            // children get null. The alias is the only constructor input that differs between
            // them.
            this.ModifierNomRGCuvee();            
            this.ModifierNomRGDocumentExpedition();
            this.ModifierNomRGDocli();
            this.ModifierNomRGEntrepriseDocument();
            this.ModifierNomRGTranporteur();
            // The three helpers ModifierNomRGEntrepriseDocument, ModifierNomRGTranporteur and
            // ModifierNomRGClientDocument each add more than one child: an entreprise part, a
            // description part and, for the first two, an address part.
            this.ModifierNomRGClientDocument();
        }

        /// <summary>
        /// Initialiser l'itération (= table)
        /// </summary>
        public void Initialiser()
        {
            // Each call runs CreerIteration again, which creates new child iterations and fields
            // and adds them once more. If this is called twice on one object, FilleUnique and
            // Champs get a second copy, and Find lookups return the copy added first.
            this.CreerIteration();
        }


        /// <summary>
        /// Returns the printable fields of the company interop child for the requested RG names. It
        /// returns null when FilleUnique is null or holds no SocieteInteropBaseRGIteration.
        /// Otherwise it returns whatever that child's ChampsImpression gives for nomChampRG.
        /// </summary>
        public List<RGChampBase> ChampsSocieteInterop(List<String> nomChampRG)
        {
            List<RGChampBase> respList = null;
            // IterationSocieteInterop is evaluated here and again on the next line, so FilleUnique
            // is searched twice per call.
            if (this.FilleUnique != null && this.IterationSocieteInterop != null)
            {
                respList = this.IterationSocieteInterop.ChampsImpression(nomChampRG);
            }
            return respList;
        }

        public SocieteInteropBaseRGIteration IterationSocieteInterop
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // Matches on type only. With one SocieteInteropBaseRGIteration added by
                    // ModifierNomRGSocieteInterop, that child is the one returned; the cast cannot
                    // fail because the predicate checks the same type.
                    return (SocieteInteropBaseRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f) { return f is SocieteInteropBaseRGIteration; });
                }
                return null;
            }
        }

        public ExpDocumentSyntheseTmpRGIteration IterationDocumentSynthese
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // Finds the synthesis child added by ModifierNomRGDocumentSynthese, which
                    // holds the document-level totals such as volume, quantity, weights and line
                    // count.
                    return (ExpDocumentSyntheseTmpRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f) { return f is ExpDocumentSyntheseTmpRGIteration; });
                }
                return null;
            }
        }


        public List<RGChampBase> ChampsArticleInterop(List<String> nomChampRG)
        {
            // Same shape as ChampsSocieteInterop, applied to the untagged main article child.
            List<RGChampBase> respList = null;
            if (this.FilleUnique != null && this.IterationArticle != null)
            {
                // The names passed in go straight to ChampsImpression of the main article. The
                // ARTIC_CONDI and ARTIC_EMBAL article children are reached through their own
                // methods below.
                respList = this.IterationArticle.ChampsImpression(nomChampRG);
            }
            return respList;
        }

        public ArticleBaseRGIteration IterationArticle
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // String.IsNullOrEmpty selects the main article, which ModifierNomRGArticle
                    // adds without setting NomComplementId. The ARTIC_CONDI and ARTIC_EMBAL
                    // children share the type but fail this test.
                    return (ArticleBaseRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f) { return f is ArticleBaseRGIteration && String.IsNullOrEmpty(f.NomComplementId); });
                }
                return null;
            }
        }


        public List<RGChampBase> ChampsArticleCondiInterop(List<String> nomChampRG)
        {
            // Returns the printable fields of the ARTIC_CONDI article child, or null when it is
            // absent or FilleUnique is null.
            List<RGChampBase> respList = null;
            if (this.FilleUnique != null && this.IterationArticleCondi != null)
            {
                respList = this.IterationArticleCondi.ChampsImpression(nomChampRG);
            }
            return respList;
        }

        public ArticleBaseRGIteration IterationArticleCondi
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // The tag comparison is an exact, case-sensitive string equality with
                    // "ARTIC_CONDI", the value set in ModifierNomRGArticle. Changing the tag in
                    // one place without the other makes this return null.
                    return (ArticleBaseRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f) { return f is ArticleBaseRGIteration && f.NomComplementId == "ARTIC_CONDI"; });
                }
                return null;
            }
        }


        public List<RGChampBase> ChampsArticleEmbalInterop(List<String> nomChampRG)
        {
            // Returns the printable fields of the ARTIC_EMBAL article child, or null when it is
            // absent or FilleUnique is null.
            List<RGChampBase> respList = null;
            if (this.FilleUnique != null && this.IterationArticleEmbal != null)
            {
                respList = this.IterationArticleEmbal.ChampsImpression(nomChampRG);
            }
            return respList;
        }

        public ArticleBaseRGIteration IterationArticleEmbal
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // Must match the "ARTIC_EMBAL" tag set in ModifierNomRGArticle exactly; that
                    // child only renames PoidsNet to "Emballage_PdNet".
                    return (ArticleBaseRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f) { return f is ArticleBaseRGIteration && f.NomComplementId == "ARTIC_EMBAL"; });
                }
                return null;
            }
        }


        public List<RGChampBase> ChampsDocenInterop(List<String> nomChampRG)
        {
            // Returns the printable fields of the Docen child, which carries the header dates,
            // amounts and invoice and delivery addresses set up in ModifierNomRGDocen.
            List<RGChampBase> respList = null;
            if (this.FilleUnique != null && this.IterationDocen != null)
            {
                respList = this.IterationDocen.ChampsImpression(nomChampRG);
            }
            return respList;
        }
      
        public DocenBaseRGIteration IterationDocen
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // Matches on type alone; ModifierNomRGDocen adds a single
                    // DocenBaseRGIteration.
                    return (DocenBaseRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f) { return f is DocenBaseRGIteration; });
                }
                return null;
            }
        }


        public List<RGChampBase> ChampsDocliInterop(List<String> nomChampRG)
        {
            // Returns the printable fields of the Docli child, or null when it is absent or
            // FilleUnique is null.
            List<RGChampBase> respList = null;
            if (this.FilleUnique != null && this.IterationDocli != null)
            {
                respList = this.IterationDocli.ChampsImpression(nomChampRG);
            }
            return respList;
        }
      
        public DocliBaseRGIteration IterationDocli
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // Finds the Docli child added by ModifierNomRGDocli. That child's lot, unit
                    // price and long designation names come from NomChampRGReserve, not from the
                    // local reserve.
                    return (DocliBaseRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f) { return f is DocliBaseRGIteration; });
                }
                return null;
            }
        }

        
        public List<RGChampBase> ChampsTransInterop(List<String> nomChampRG)
        {
            // Returns the printable fields of the carrier interop child, or null when it is absent
            // or FilleUnique is null.
            List<RGChampBase> respList = null;
            if (this.FilleUnique != null && this.IterationTrans != null)
            {
                respList = this.IterationTrans.ChampsImpression(nomChampRG);
            }
            return respList;
        }
      
        public TransporteurInteropBaseRGIteration IterationTrans
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // The predicate tests TransporteurInteropBaseRGIteration.
                    // ModifierNomRGTranporteur adds a TransporteurBaseRGIteration under a
                    // different type name, and this lookup does not ask for it.
                    return (TransporteurInteropBaseRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f) { return f is TransporteurInteropBaseRGIteration; });
                }
                return null;
            }
        }


        public List<RGChampBase> ChampsClientInterop(List<String> nomChampRG)
        {
            // Returns the printable fields of the client interop child, whose code has three
            // replicated names, or null when it is absent or FilleUnique is null.
            List<RGChampBase> respList = null;
            if (this.FilleUnique != null && this.IterationClient != null)
            {
                respList = this.IterationClient.ChampsImpression(nomChampRG);
            }
            return respList;
        }
        
        public ClientInteropBaseRGIteration IterationClient
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // Matches on type alone; ModifierNomRGClientInterop adds a single
                    // ClientInteropBaseRGIteration.
                    return (ClientInteropBaseRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f) { return f is ClientInteropBaseRGIteration; });
                }
                return null;
            }
        }


        public List<RGChampBase> ChampsFamtiInterop(List<String> nomChampRG)
        {
            // Returns the printable fields of the Famti child, whose Code is renamed
            // "Clien_FamTi", or null when it is absent or FilleUnique is null.
            List<RGChampBase> respList = null;
            if (this.FilleUnique != null && this.IterationFamti != null)
            {
                respList = this.IterationFamti.ChampsImpression(nomChampRG);
            }
            return respList;
        }

        public FamtiBaseRGIteration IterationFamti
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // Matches on type alone; ModifierNomRGFamTi adds a single
                    // FamtiBaseRGIteration.
                    return (FamtiBaseRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f) { return f is FamtiBaseRGIteration; });
                }
                return null;
            }
        }

        public List<RGChampBase> ChampsArticleZoneLibreListeInterop(List<String> nomChampRG, int numeroZoneLibre)
        {
            // Takes the free-zone number along with the names and passes it to
            // IterationArticleZoneLibreListe. It returns null when no child carries that number.
            List<RGChampBase> respList = null;
            // IterationArticleZoneLibreListe is called here and again on the next line, so the
            // list is searched twice with the same number.
            if (this.FilleUnique != null && this.IterationArticleZoneLibreListe(numeroZoneLibre) != null)
            {
                respList = this.IterationArticleZoneLibreListe(numeroZoneLibre).ChampsImpression(nomChampRG);
            }
            return respList;
        }

        /// <summary>
        /// Iteration de la zonelibre alpha d'un article de l'interlocuteur (zo_Zone = X) X compris [1;4]
        /// </summary>
        /// <param name="numeroZoneLibre"></param>
        /// <returns></returns>
        public ArticleZoneLibreListeBaseRGIteration IterationArticleZoneLibreListe(int numeroZoneLibre)
        {
            if (this.FilleUnique != null)
            {
                // The number is formatted with the invariant culture and compared with
                // NomComplementId by string equality. For example, 3 becomes "3" and matches only
                // a child tagged "3"; 03 as an int still gives "3".
                return (ArticleZoneLibreListeBaseRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f)
                { return f is ArticleZoneLibreListeBaseRGIteration && f.NomComplementId == numeroZoneLibre.ToString(System.Globalization.CultureInfo.InvariantCulture); });
            }
            return null;
        }


        public List<RGChampBase> ChampsProduitCaracteristiqueLibreInterop(List<String> nomChampRG, int numeroCarac)
        {
            // Takes a characteristic number and returns that characteristic child's printable
            // fields. For example, 2 reaches the child whose Libelle is renamed "Artic_CarLib2".
            List<RGChampBase> respList = null;
            // IterationProduitCaracteristiqueLibre runs twice here, once for the test and once for
            // the call.
            if (this.FilleUnique != null && this.IterationProduitCaracteristiqueLibre(numeroCarac) != null)
            {
                respList = this.IterationProduitCaracteristiqueLibre(numeroCarac).ChampsImpression(nomChampRG);
            }
            return respList;
        }

        /// <summary>
        /// Iteration de la caracteristique libre du produit (Car_Car = X) X valeur possible = 1,2,3
        /// </summary>
        /// <param name="numeroCarac"></param>
        /// <returns></returns>
        public ProduitCaracteristiqueBaseRGIteration IterationProduitCaracteristiqueLibre(int numeroCarac)
        {
            if (this.FilleUnique != null)
            {
                // ModifierNomRGCaracteristiquesProduit tags the characteristic children "1" to
                // "9". A numeroCarac from 1 to 9 finds one, while 0, 10 or a negative number
                // formats to a string no child has, so the result is null.
                return (ProduitCaracteristiqueBaseRGIteration)this.FilleUnique.Find(delegate(RGIterationBase f)
                { return f is ProduitCaracteristiqueBaseRGIteration && f.NomComplementId == numeroCarac.ToString(System.Globalization.CultureInfo.InvariantCulture); });
            }
            return null;
        }

       

       

        /// <summary>
        /// Créer l'itération colisSynthese (table temporaire)
        /// </summary>
        /// <param name="champReserve"></param>
        private void ModifierNomRGColisSynthese(BordereauExpeditionBaseRGChampReserve champReserve)
        {
            // The colis-synthesis child uses the ColisSynthese alias. Only its Quantite field is
            // renamed, to the reserve's ColisageQtParColis name.
            ExpColisageSyntheseBaseRGIteration iteration = new ExpColisageSyntheseBaseRGIteration(BordereauExpeditionBaseAlias.ColisSynthese);
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(ExpColisageSyntheseBaseRGChampCst.Quantite, champReserve.ColisageQtParColis);
        }


        /// <summary>
        /// Créer l'itération emballageColis
        /// </summary>
        /// <param name="champReserve"></param>
        private void ModifierNomRGEmballageColis(BordereauExpeditionBaseRGChampReserve champReserve)
        {
            // The packing-per-parcel product child. Its tag is what keeps it apart from the other
            // ProduitBaseRGIteration children.
            ProduitBaseRGIteration iteration = new ProduitBaseRGIteration(BordereauExpeditionBaseAlias.EmbalColis);
            iteration.NomComplementId = "EMBAL_COLIS";
            this.FilleUnique.Add(iteration);
            // Code, short label and cubage take names from the reserve object instead of literals.
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Code, champReserve.Emballage);
            iteration.ModifierNomRG(ProduitBaseRGChampCst.LibelleCourt, champReserve.EmballageLibelle);
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Cubage, champReserve.BordExpedEmbalCubage);
        }


        /// <summary>
        /// Créer l'itération conditionnementColis
        /// </summary>
        /// <param name="champReserve"></param>
        private void ModifierNomRGConditionnementColis(BordereauExpeditionBaseRGChampReserve champReserve)
        {
            // The conditioning-per-parcel product child, tagged CONDI_COLIS.
            ProduitBaseRGIteration iteration = new ProduitBaseRGIteration(BordereauExpeditionBaseAlias.CondiColis);
            iteration.NomComplementId = "CONDI_COLIS";
            this.FilleUnique.Add(iteration);
            // The reserve's Conditionnement and ConditionnementLibelle names are used here and
            // again for the colisage-detail child in ModifierNomRGColisageDetail, so both children
            // expose fields under the same two names.
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Code, champReserve.Conditionnement);
            iteration.ModifierNomRG(ProduitBaseRGChampCst.LibelleCourt, champReserve.ConditionnementLibelle);
        }

        /// <summary>
        /// Créer l'itération tiErp
        /// </summary>
        private void ModifierNomRGFamTi()
        {
            // Built with a null alias, like the other *Interop-style children, and found later by
            // IterationFamti through its type.
            FamtiBaseRGIteration iteration = new FamtiBaseRGIteration(null);
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(Lanlavik.GC.GestionCom.Tiers.FamtiBaseRGChampCst.Code, "Clien_FamTi");
        }


        /// <summary>
        /// Créer l'itération article qui sert aux infos d'article (article vin x) rattaché à 3 iterations distinctes :
        /// Itération de l'article principal
        /// Itération de l'article de la caisse de conditionnement
        /// Itération de l'article de la caisse d'emballage
        /// </summary>
        private void ModifierNomRGArticle(BordereauExpeditionBaseRGChampReserve champReserve)
        {
            #region Article principal
            // The main article child stays untagged, which is the condition IterationArticle
            // relies on.
            ArticleBaseRGIteration iteration = new ArticleBaseRGIteration(null);
            this.FilleUnique.Add(iteration);
            // The four zone-libre helpers take a prefix ("Artic_ZlAlpha" and so on) rather than a
            // field constant; how the prefix is expanded into field names is decided by
            // ArticleBaseRGIteration.
            iteration.ModifierNomRGZlAlpha("Artic_ZlAlpha");
            iteration.ModifierNomRGZlListe("Artic_ZlList");
            iteration.ModifierNomRGZlNum("Artic_ZlNum");
            iteration.ModifierNomRGZlDate("Artic_ZlDate");
            iteration.ModifierNomRG(ArticleBaseRGChampCst.NomUE, "Artic_NomUE");
            iteration.ModifierNomRG(ArticleBaseRGChampCst.PoidsNet, "Artic_PdNet");
            // The long label takes the reserve's ArticleLibarLib name, while the next line gives
            // LibarLib the constant's own value as its RG name.
            iteration.ModifierNomRG(ArticleBaseRGChampCst.LibLong, champReserve.ArticleLibarLib);
            iteration.ModifierNomRG(ArticleBaseRGChampCst.LibarLib, ArticleBaseRGChampCst.LibarLib);
            #endregion

            #region Emballage de la caisse de conditionnement
            // The variable is reused for a second article child. Setting NomComplementId before
            // Add means that lookups see the tag as soon as the child is in the list.
            iteration = new ArticleBaseRGIteration(null);
            iteration.NomComplementId = "ARTIC_CONDI";
            this.FilleUnique.Add(iteration);
            // Only the net weight of the conditioning case is exposed, as "Conditionnement_PdNet".
            iteration.ModifierNomRG(ArticleBaseRGChampCst.PoidsNet, "Conditionnement_PdNet");
            #endregion

            #region Emballage de la caisse d'emballage
            // Third article child, for the packing case, tagged ARTIC_EMBAL and exposing only its
            // net weight as "Emballage_PdNet".
            iteration = new ArticleBaseRGIteration(null);
            iteration.NomComplementId = "ARTIC_EMBAL";
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(ArticleBaseRGChampCst.PoidsNet, "Emballage_PdNet");
            #endregion
        }


        /// <summary>
        /// Créer l'itération emballageConditionnement (Emballage de la caisse de conditionnement)
        /// </summary>
        private void ModifierNomRGEmballageConditionnement()
        {
            // Product child for the packing of the conditioning case, tagged EMBAL_CONDI, with
            // only its code renamed to "Emballage_Condi".
            ProduitBaseRGIteration iteration = new ProduitBaseRGIteration(BordereauExpeditionBaseAlias.EmballageCondi);
            iteration.NomComplementId = "EMBAL_CONDI";
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Code, "Emballage_Condi");
        }

        /// <summary>
        /// Créer l'itération produit qui sert aux infos d'article (article groupe regie)
        /// </summary>
        private void ModifierNomRGProduit(BordereauExpeditionBaseRGChampReserve champReserve)
        {
            // The main product child, built with the Produit alias and no tag.
            ProduitBaseRGIteration iteration = new ProduitBaseRGIteration(BordereauExpeditionBaseAlias.Produit);
            this.FilleUnique.Add(iteration);
            // ModifierNomRG returns a bool. Only when it returns true is Repliquer called to give
            // Code the second name "Artic_Code". When it returns false no replica is made. The
            // same guarded pattern is used for several other code and number fields below.
            if (iteration.ModifierNomRG(ProduitBaseRGChampCst.Code, champReserve.CodeArticle)) iteration.Repliquer(ProduitBaseRGChampCst.Code, "Artic_Code");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.LibelleCourt, "Artic_LibCourt");
            // TypeProduitParadox is set to "Artic_Type" here and again a few lines below with the
            // same name.
            iteration.ModifierNomRG(ProduitBaseRGChampCst.TypeProduitParadox, "Artic_Type");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.ArticleCompose, champReserve.ArticleCompose);

            // The characteristics helper takes the prefix "Artic_Car"; the per-number labels
            // themselves come from the nine characteristic children.
            iteration.ModifierNomRGCaracteristiques("Artic_Car");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.CodeAbrege, "Artic_Codab");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.TypeProduitParadox, "Artic_Type");            
            iteration.ModifierNomRG(ProduitBaseRGChampCst.StructureON, "Artic_Struc");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Degre, "Artic_Degre");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Tare, "Artic_Tare");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Volume, "Artic_Volume");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.QuantiteColis, "Artic_QtColis");

            // Second ModifierNomRG on ArticleCompose, this time with the reserve's ColisCompose
            // name, after the earlier call with ArticleCompose. Which name the field ends up with
            // is decided inside ModifierNomRG, so the relative order of these two calls matters.
            iteration.ModifierNomRG(ProduitBaseRGChampCst.ArticleCompose, champReserve.ColisCompose);
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Millesime, "Artic_Millesime");
        }


        /// <summary>
        /// créer l'itération colisage (table temporaire)
        /// </summary>
        /// <param name="champReserve"></param>
        private void ModifierNomRGColisage(BordereauExpeditionBaseRGChampReserve champReserve)
        {
            // The colisage child uses the Colisage alias. The parcel count, first parcel number
            // and theoretical capacity take names from the reserve object.
            ExpColisageBaseRGIteration iteration = new ExpColisageBaseRGIteration(BordereauExpeditionBaseAlias.Colisage);
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(ExpColisageBaseRGChampCst.NbColis, champReserve.ColisageNbColis);
            iteration.ModifierNomRG(ExpColisageBaseRGChampCst.NrDebut, champReserve.BordExpedNrColisDiff);
            iteration.ModifierNomRG(ExpColisageBaseRGChampCst.CapaciteTheorique, champReserve.BordExpedCapaciteTheorique);
        }


		/// <summary>
		/// Créer l'itération colisageDetail (table temporaire)
        /// </summary>
        /// <param name="champReserve"></param>
		private void ModifierNomRGColisageDetail(BordereauExpeditionBaseRGChampReserve champReserve)
		{
		    // The colisage-detail child maps per-parcel product data, such as product id,
		    // quantity, volume, 75 cl equivalent and labels, to reserve names.
		    ExpColisageDetailBaseRGIteration iteration = new ExpColisageDetailBaseRGIteration(BordereauExpeditionBaseAlias.ColisageDetail);
			this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(ExpColisageDetailBaseRGChampCst.ProduitId, champReserve.InteropProduitId);
            iteration.ModifierNomRG(ExpColisageDetailBaseRGChampCst.QtParColis, champReserve.ColisageDetailQte);
            iteration.ModifierNomRG(ExpColisageDetailBaseRGChampCst.Volume, champReserve.ColisageDetailVolume);
            iteration.ModifierNomRG(ExpColisageDetailBaseRGChampCst.QuantiteEq75, champReserve.ColisageDetailQuantiteEq75);
            iteration.ModifierNomRG(ExpColisageDetailBaseRGChampCst.Conditionnement, champReserve.Conditionnement);
            iteration.ModifierNomRG(ExpColisageDetailBaseRGChampCst.ConditionnementLibelle, champReserve.ConditionnementLibelle);
            iteration.ModifierNomRG(ExpColisageDetailBaseRGChampCst.ArtAssEnId, champReserve.ColisageDetailArtAssEnId);
            iteration.ModifierNomRG(ExpColisageDetailBaseRGChampCst.LibarId, champReserve.ColisageDetailLibarId);
            iteration.ModifierNomRG(ExpColisageDetailBaseRGChampCst.LibSubst, champReserve.BordExpedLibSubst);
		}

        /// <summary>
        /// Créer les itérations de caractéristiques produit libres
        /// </summary>
        private void ModifierNomRGCaracteristiquesProduit()
        {
            // Nine characteristic children are built one after another, with the same variable
            // reused. The tags "1" to "9" and the labels "Artic_CarLib1" to "Artic_CarLib9" pair
            // up by number, and IterationProduitCaracteristiqueLibre depends on that.
            ProduitCaracteristiqueBaseRGIteration iteration = new ProduitCaracteristiqueBaseRGIteration(null);
            iteration.NomComplementId = "1";
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib1");

            iteration = new ProduitCaracteristiqueBaseRGIteration(null);
            iteration.NomComplementId = "2";
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib2");

            iteration = new ProduitCaracteristiqueBaseRGIteration(null);
            iteration.NomComplementId = "3";
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib3");

            iteration = new ProduitCaracteristiqueBaseRGIteration(null);
            iteration.NomComplementId = "4";
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib4");

            iteration = new ProduitCaracteristiqueBaseRGIteration(null);
            iteration.NomComplementId = "5";
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib5");

            iteration = new ProduitCaracteristiqueBaseRGIteration(null);
            iteration.NomComplementId = "6";
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib6");

            iteration = new ProduitCaracteristiqueBaseRGIteration(null);
            iteration.NomComplementId = "7";
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib7");

            iteration = new ProduitCaracteristiqueBaseRGIteration(null);
            iteration.NomComplementId = "8";
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib8");

            iteration = new ProduitCaracteristiqueBaseRGIteration(null);
            iteration.NomComplementId = "9";
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib9");
        }

        /// <summary>
        /// Créer l'itération FamPdt qui sert aux infos d'article (famille article vin x)
        /// </summary>
        private void ModifierNomRGFamPdt()
        {
            // Article-family child using the FamPdt alias.
            FamPdtBaseRGIteration iteration = new FamPdtBaseRGIteration(BordereauExpeditionBaseAlias.FamPdt);
            this.FilleUnique.Add(iteration);
            // If the code rename to "Artic_RgpRegie" succeeds, the code is also replicated as
            // "Artic_FamAr". Otherwise only the other two renames apply.
            if (iteration.ModifierNomRG(FamPdtBaseRGChampCst.Code, "Artic_RgpRegie")) iteration.Repliquer(FamPdtBaseRGChampCst.Code, "Artic_FamAr");
            iteration.ModifierNomRG(FamPdtBaseRGChampCst.LibelleCourt, "FamArt_Libelle");
            iteration.ModifierNomRG(FamPdtBaseRGChampCst.ArticleVinAlc, "Artic_GRegie");
        }

        /// <summary>
        /// Créer l'itération document
        /// </summary>
        /// <param name="champReserve"></param>
        private void ModifierNomRGDocument(BordereauExpeditionBaseRGChampReserve champReserve)
        {
            // Document child using the Document alias. The number and type take reserve names and,
            // when the rename succeeds, get the "Docen_Nr" and "Docen_TypDoc" replicas.
            DocumentBaseRGIteration iteration = new DocumentBaseRGIteration(BordereauExpeditionBaseAlias.Document);
            this.FilleUnique.Add(iteration);
            if (iteration.ModifierNomRG(DocumentBaseRGChampCst.NrDocument, champReserve.NrDocument)) iteration.Repliquer(DocumentBaseRGChampCst.NrDocument, "Docen_Nr");
            if (iteration.ModifierNomRG(DocumentBaseRGChampCst.TypeDocument, champReserve.TypeDocument)) iteration.Repliquer(DocumentBaseRGChampCst.TypeDocument, "Docen_TypDoc");
        }


        /// <summary>
        /// Créer l'itération docen
        /// </summary>
        /// <param name="champReserve"></param>
        private void ModifierNomRGDocen(BordereauExpeditionBaseRGChampReserve champReserve)
        {
            // The Docen child has a null alias. It maps the header fields, such as dates, tax,
            // discount, amounts, free zones and reference, then the delivery and invoice
            // addresses, to fixed literal names.
            DocenBaseRGIteration iteration = new DocenBaseRGIteration(null);
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(DocenBaseRGChampCst.Dt, "Docen_Dt");
            iteration.ModifierNomRG(DocenBaseRGChampCst.DtLiv, "Docen_DtLiv");
            iteration.ModifierNomRG(DocenBaseRGChampCst.CodeDelaiRglt, "Docen_DelRg");
            iteration.ModifierNomRG(DocenBaseRGChampCst.HtTTc, "Docen_HtTtc");
            iteration.ModifierNomRG(DocenBaseRGChampCst.STva, "Docen_STva");
            iteration.ModifierNomRG(DocenBaseRGChampCst.PaysTaxation, "Docen_PaysTx");
            iteration.ModifierNomRG(DocenBaseRGChampCst.TauxEscompte, "Docen_TxEsc");
            iteration.ModifierNomRG(DocenBaseRGChampCst.DateEscompte, "Docen_DtEsc");
            iteration.ModifierNomRG(DocenBaseRGChampCst.MontantEscompteAccorde, "Docen_MtEscAcc");
            iteration.ModifierNomRG(DocenBaseRGChampCst.MontantEscompteTtc, "Docen_MtTtcEsc");

            iteration.ModifierNomRG(DocenBaseRGChampCst.ArticleCommentaire, "Docen_ArticRmqClient");
            iteration.ModifierNomRG(DocenBaseRGChampCst.CommentaireInterne, "Docen_RmqInt");
            iteration.ModifierNomRG(DocenBaseRGChampCst.MontantTTC, "Docen_MtTtc");
            iteration.ModifierNomRG(DocenBaseRGChampCst.MontantAgiosReclames, "Docen_AgiosRec");
            iteration.ModifierNomRG(DocenBaseRGChampCst.MontantAgiosFactures, "Docen_AgiosFac");
            iteration.ModifierNomRG(DocenBaseRGChampCst.ZAlpha, "Docen_ZlAplha");
            iteration.ModifierNomRG(DocenBaseRGChampCst.ZlListe, "Docen_ZlListe");
            iteration.ModifierNomRG(DocenBaseRGChampCst.NbColis, "Docen_NbColis");
            iteration.ModifierNomRG(DocenBaseRGChampCst.CategorieTarifaire, "Docen_CaTar");

            iteration.ModifierNomRG(DocenBaseRGChampCst.Reference, "Docen_Ref");
            // ConsignePreparation on the document header gets the literal
            // "BordExpedConsignePreparation", while AjouterChamps defines the iteration's own
            // ConsignePreparation field under the reserve's BordExpedConsignePreparation name.
            iteration.ModifierNomRG(DocenBaseRGChampCst.ConsignePreparation, "BordExpedConsignePreparation");

            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivTiers, "AdresLiv_Tiers");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivTitreLibelle, "TitreLiv_Lib");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivPaysLibelle, "PaysLiv_Lib");

            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivTypePort, "AdresLiv_TypPort");
            // The guard is the other way round here: the literal name is set first, and when that
            // succeeds the reserve's TypePortLibelle name is added as a replica.
            if (iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivTypePortLibelle, "AdresLiv_LibTypPort")) iteration.Repliquer(DocenBaseRGChampCst.AdrLivTypePortLibelle, champReserve.TypePortLibelle);
            
            //adresse livraison
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivAdresseComplete, "AdresLiv_cAdresseComplete");
            // Full-address and address-list fields for delivery. The individual delivery-address
            // parts are mapped further down, after the invoice block.
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivAdresseListe, "AdresLiv_cAdresseListe");

            //adresse facturation
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacAdresseComplete, "AdresFac_cAdresseComplete");
            // Invoice-address fields, each mapped to an "AdresFac_" literal, apart from the
            // country label, which uses "PaysFac_Lib".
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacTitreLib, "AdresFac_TitreLib");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacTiers, "AdresFac_Tiers");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacTitre, "AdresFac_Titre");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacNom, "AdresFac_Nom");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacPrenom, "AdresFac_Prenom");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacLib, "AdresFac_Lib");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacCp, "AdresFac_Cp");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacCommu, "AdresFac_Commu");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacPays, "AdresFac_Pays");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacPaysLibelle, "PaysFac_Lib");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacTelephone1, "AdresFac_Tel1");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacTelephone2, "AdresFac_Tel2");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacTelephone3, "AdresFac_Tel3");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacFax1, "AdresFac_Fax1");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacFax2, "AdresFac_Fax2");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacEmail, "AdresFac_Email");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacAdresseListe, "AdresFac_cAdresseListe");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacAdresseSeule, "AdresFac_AdresseSeule");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacComplement, "AdresFac_AdresseComplementSeul");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacCPDistribution, "AdresFac_CPDistrib");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacCommuneDistribution, "AdresFac_CommuneDistrib");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacCedex, "AdresFac_Cedex");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacBoitePostale, "AdresFac_BP");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacProvince, "AdresFac_Province");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrFacNrIdentification, "AdresFac_NrIdentification");

            //adresse livraison
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivTitre, "AdresLiv_Titre");
            // Individual delivery-address parts, each mapped to an "AdresLiv_" literal, ending
            // with the delivery remark.
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivNom, "AdresLiv_Nom");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivPrenom, "AdresLiv_Prenom");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivLibelle, "AdresLiv_Lib");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivCodePostal, "AdresLiv_Cp");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivVille, "AdresLiv_Commu");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivPays, "AdresLiv_Pays");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivTelephone1, "AdresLiv_Tel1");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivTelephone2, "AdresLiv_Tel2");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivTelephone3, "AdresLiv_Tel3");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivFax1, "AdresLiv_Fax1");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivFax2, "AdresLiv_Fax2");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivAdresseSeule, "AdresLiv_AdresseSeule");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivComplement, "AdresLiv_AdresseComplementSeul");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivCPDistribution, "AdresLiv_CPDistrib");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivCommuneDistribution, "AdresLiv_CommuneDistrib");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivCedex, "AdresLiv_Cedex");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivBoitePostale, "AdresLiv_BP");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivProvince, "AdresLiv_Province");
            iteration.ModifierNomRG(DocenBaseRGChampCst.AdrLivNrIdentification, "AdresLiv_NrIdentification");
            iteration.ModifierNomRG(DocenBaseRGChampCst.RemarqueLivraison, "AdresLiv_RmqLiv");

            // The document's company address without the name, exposed under an "Adres_Socie_Doc_"
            // name like the company-address child.
            iteration.ModifierNomRG(DocenBaseRGChampCst.SocieteAdresseSansLeNom, "Adres_Socie_Doc_cAdresseSansLeNom");
        }

        /// <summary>
        /// Créer l'itération documentSynthese (tri des lots de description détaillée)
        /// </summary>
        /// <param name="champReserve"></param>
        private void ModifierNomRGDocumentSynthese(BordereauExpeditionBaseRGChampReserve champReserve)
        {
            // Synthesis child using the SyntheseDocument alias. Document totals for volume,
            // quantities, weights and line count take reserve names, and IterationDocumentSynthese
            // finds this child later.
            ExpDocumentSyntheseTmpRGIteration iteration = new ExpDocumentSyntheseTmpRGIteration(BordereauExpeditionBaseAlias.SyntheseDocument);
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(ExpDocumentSyntheseTmpRGChampCst.VolumeDocument, champReserve.VolumeDocument);
            iteration.ModifierNomRG(ExpDocumentSyntheseTmpRGChampCst.QuantiteDocument, champReserve.QuantiteDocument);
            iteration.ModifierNomRG(ExpDocumentSyntheseTmpRGChampCst.QuantiteEq75Document, champReserve.QuantiteEq75Document);
            iteration.ModifierNomRG(ExpDocumentSyntheseTmpRGChampCst.PoidsBrutDocument, champReserve.PoidsBrutDocument);
            iteration.ModifierNomRG(ExpDocumentSyntheseTmpRGChampCst.PoidsNetDocument, champReserve.PoidsNetDocument);
            iteration.ModifierNomRG(ExpDocumentSyntheseTmpRGChampCst.NbLignesDocument, champReserve.NbLignesDocument);            
            
        }


		/// <summary>
		/// Créer l'itération société
        /// </summary>
        /// <param name="champReserve"></param>
		private void ModifierNomRGSociete(BordereauExpeditionBaseRGChampReserve champReserve)
		{
		    // Company child using the Societe alias.
		    SocieteBaseRGIteration iteration = new SocieteBaseRGIteration(BordereauExpeditionBaseAlias.Societe);
			this.FilleUnique.Add(iteration);
            // Company code takes the reserve's Societe name and, when the rename succeeds, the
            // "Docen_Socie" replica. The company name becomes "Socie_Doc_Lib".
            if (iteration.ModifierNomRG(SocieteBaseRGChampCst.Code, champReserve.Societe)) iteration.Repliquer(SocieteBaseRGChampCst.Code, "Docen_Socie");
            iteration.ModifierNomRG(SocieteBaseRGChampCst.RaisonSociale, "Socie_Doc_Lib");
		}


		/// <summary>
		/// Créer l'itération adresseSociété
		/// </summary>
		private void ModifierNomRGAdressePostale()
		{
            // Company-address child using the SocieteAdresse alias, with email, label, postcode,
            // town, country, phones, first fax and province.
            AdressePostaleBaseRGIteration iteration = new AdressePostaleBaseRGIteration(BordereauExpeditionBaseAlias.SocieteAdresse);
			this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(AdressePostaleBaseRGChampCst.EMail, "Socie_Doc_Email");
            iteration.ModifierNomRG(AdressePostaleBaseRGChampCst.Libelle, "Adres_Socie_Doc_Lib");
            iteration.ModifierNomRG(AdressePostaleBaseRGChampCst.CodePostal, "Adres_Socie_Doc_Cp");
            iteration.ModifierNomRG(AdressePostaleBaseRGChampCst.Ville, "Adres_Socie_Doc_Commu");
            iteration.ModifierNomRG(AdressePostaleBaseRGChampCst.Pays, "Adres_Socie_Doc_Pays");
            iteration.ModifierNomRG(AdressePostaleBaseRGChampCst.Telephone1, "Adres_Socie_Doc_Tel1");
            iteration.ModifierNomRG(AdressePostaleBaseRGChampCst.Telephone2, "Adres_Socie_Doc_Tel2");
            iteration.ModifierNomRG(AdressePostaleBaseRGChampCst.Telephone3, "Adres_Socie_Doc_Tel3");
            iteration.ModifierNomRG(AdressePostaleBaseRGChampCst.Fax1, "Adres_Socie_Doc_Fax1");
            iteration.ModifierNomRG(AdressePostaleBaseRGChampCst.Province, "Adres_Socie_Doc_Province");
		}

		/// <summary>
		/// Créer l'itération société interop
		/// </summary>
		private void ModifierNomRGSocieteInterop()
		{
		    // Company interop child with a null alias, carrying capital and registration numbers.
		    // Its second fax is mapped here rather than on the address child, which only has Fax1.
		    SocieteInteropBaseRGIteration iteration = new SocieteInteropBaseRGIteration(null);
			this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(SocieteInteropBaseRGChampCst.Capital, "Socie_Doc_Capital");
            iteration.ModifierNomRG(SocieteInteropBaseRGChampCst.NrTva, "Socie_Doc_NrTva");
            iteration.ModifierNomRG(SocieteInteropBaseRGChampCst.NrAccise, "Socie_Doc_NrAccise");
            iteration.ModifierNomRG(SocieteInteropBaseRGChampCst.NrSiret, "Socie_Doc_NrSiret");
            iteration.ModifierNomRG(SocieteInteropBaseRGChampCst.NrAPE, "Socie_Doc_NrApe");
            iteration.ModifierNomRG(SocieteInteropBaseRGChampCst.Fax2, "Adres_Socie_Doc_Fax2");
		}


		/// <summary>
		/// Créer l'itération client interop
        /// </summary>
        /// <param name="champReserve"></param>
		private void ModifierNomRGClientInterop(BordereauExpeditionBaseRGChampReserve champReserve)
		{
		    // Client interop child with a null alias, found later by IterationClient.
		    ClientInteropBaseRGIteration iteration = new ClientInteropBaseRGIteration(null);
			this.FilleUnique.Add(iteration);
            // When the code rename to the reserve's Client name succeeds, the code gets three more
            // names: "Docen_Clien", "Clien_Code" and "CLIEN". When it fails, none of the three is
            // added.
            if (iteration.ModifierNomRG(ClientInteropBaseRGChampCst.Code, champReserve.Client))
            {
                iteration.Repliquer(ClientInteropBaseRGChampCst.Code, "Docen_Clien");
                iteration.Repliquer(ClientInteropBaseRGChampCst.Code, "Clien_Code");
                iteration.Repliquer(ClientInteropBaseRGChampCst.Code, "CLIEN");
            }
            // The remaining client fields use "Clien_" literals: the six list, four alpha, four
            // numeric and two date free zones, plus outstanding amount, grouping account and
            // email.
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.Nom, "Clien_Nom");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.TauxRemiseLigneDocument, "Clien_TxRem1");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.TauxRemisePiedDocument, "Clien_TxRem2");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.NrTva, "Clien_NrTva");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.NrAccise, "Clien_NrAccise");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.BlocNote, "Clien_Rmq");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlList1, "Clien_ZlList1");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlList2, "Clien_ZlList2");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlList3, "Clien_ZlList3");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlList4, "Clien_ZlList4");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlList5, "Clien_ZlList5");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlList6, "Clien_ZlList6");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlAlpha1, "Clien_ZlAlpha1");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlAlpha2, "Clien_ZlAlpha2");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlAlpha3, "Clien_ZlAlpha3");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlAlpha4, "Clien_ZlAlpha4");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlNum1, "Clien_ZlNum1");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlNum2, "Clien_ZlNum2");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlNum3, "Clien_ZlNum3");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlNum4, "Clien_ZlNum4");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlDate1, "Clien_ZlDate1");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.ZlDate2, "Clien_ZlDate2");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.MontantEncours, "Clien_Encours");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.CompteCentralisateur, "Clien_CptRgp");
            iteration.ModifierNomRG(ClientInteropBaseRGChampCst.Email, "Clien_Email");
		}




		/// <summary>
		/// Créer l'itération transporteur interop
		/// </summary>
		private void ModifierNomRGTransporteurInterop()
		{
		    // Carrier interop child with a null alias. Its Code is renamed "Docen_Trans", so the
		    // carrier code is exposed under the document-header name and not a "Trans_" one.
		    TransporteurInteropBaseRGIteration iteration = new TransporteurInteropBaseRGIteration(null);
			this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Code, "Docen_Trans");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Nom, "Trans_Nom");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.CodePostal, "Trans_CodePostal");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Ville, "Trans_Ville");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Pays, "Trans_Pays");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Telephone1, "Trans_Tel1");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Telephone2, "Trans_Tel2");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Telephone3, "Trans_Tel3");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Fax1, "Trans_Fax1");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Fax2, "Trans_Fax2");
            // Usage-type fields for each phone and fax, under "Trans_Typ" names, one per numbered
            // contact field mapped above.
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone1, "Trans_TypTel1");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone2, "Trans_TypTel2");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone3, "Trans_TypTel3");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.TypeUtilisationFax1, "Trans_TypFax1");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.TypeUtilisationFax2, "Trans_TypFax2");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.NrTva, "Trans_NrTVA");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.NrAccise, "Trans_NrAccise");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.NrClient, "Trans_NrClient");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Unite, "Trans_TypUnite");
            // Fee amounts by port type use the suffixes _R, _F, _A and _D, following the order
            // ContreRemboursement, Franco, PortAvance and PortDu in the constants.
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.MontantFraisFixe, "Trans_MtFraisFixes");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.MontantFraisContreRemboursement, "Trans_MtFrais_R");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.MontantFraisFranco, "Trans_MtFrais_F");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.MontantFraisPortAvance, "Trans_MtFrais_A");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.MontantFraisPortDu, "Trans_MtFrais_D");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Titre, "Trans_Titre");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Prenom, "Trans_Prenom");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.LivrNousMeme, "Trans_LivrNousMeme");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Adresse, "Trans_Adresse");
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Email, "Trans_Email");    
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.BlocNote, "Trans_BlocNote");     
            iteration.ModifierNomRG(TransporteurInteropBaseRGChampCst.Province, "Trans_Province");     
		}


        /// <summary>
        /// Créer l'itération conditionnement
        /// </summary>
        private void ModifierNomRGConditionnement()
        {
            // Conditioning product child tagged CONDI. Its code is renamed "Artic_Condi", with the
            // replica "Conditionnement_Code" when that succeeds.
            ProduitBaseRGIteration iteration = new ProduitBaseRGIteration(BordereauExpeditionBaseAlias.Conditionnement);
            iteration.NomComplementId = "CONDI";
            this.FilleUnique.Add(iteration);
            if (iteration.ModifierNomRG(ProduitBaseRGChampCst.Code, "Artic_Condi")) iteration.Repliquer(ProduitBaseRGChampCst.Code, "Conditionnement_Code");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.LibelleCourt, "Conditionnement_LibCourt");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Tare, "Conditionnement_Tare");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Volume, "Conditionnement_Volume");
        }

        /// <summary>
        /// Créer l'itération emballage
        /// </summary>
        private void ModifierNomRGEmballage()
        {
            // Packing product child tagged EMBAL. Its code is renamed "Artic_Embal", with the
            // replica "Emballage_Code" when that succeeds, followed by tare, volume, parcel
            // quantity and cubage.
            ProduitBaseRGIteration iteration = new ProduitBaseRGIteration(BordereauExpeditionBaseAlias.Emballage);
            iteration.NomComplementId = "EMBAL";
            this.FilleUnique.Add(iteration);
            if (iteration.ModifierNomRG(ProduitBaseRGChampCst.Code, "Artic_Embal")) iteration.Repliquer(ProduitBaseRGChampCst.Code, "Emballage_Code");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.LibelleCourt, "Emballage_LibCourt");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Tare, "Emballage_Tare");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Volume, "Emballage_Volume");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.QuantiteColis, "Emballage_QtColis");
            iteration.ModifierNomRG(ProduitBaseRGChampCst.Cubage, "Emballage_Cubage");
        }

        /// <summary>
        /// Créer l'itération cuvee
        /// </summary>
        private void ModifierNomRGCuvee()
        {
            // Cuvee child using the Cuvee alias, exposing its code and label under "Artic_Cuvee"
            // names.
            CuveeRGIteration iteration = new CuveeRGIteration(BordereauExpeditionBaseAlias.Cuvee);
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(CuveeRGChampCst.Code, "Artic_Cuvee");
            iteration.ModifierNomRG(CuveeRGChampCst.Libelle, "Artic_Cuvee_Libelle");
        }

        /// <summary>
        /// Créer l'itération documentExpedition (infocom)
        /// </summary>
        private void ModifierNomRGDocumentExpedition()
        {
            DocumentExpeditionBaseRGIteration iteration = new DocumentExpeditionBaseRGIteration(BordereauExpeditionBaseAlias.DocumentExpedition);
            this.FilleUnique.Add(iteration);
            // The field id is given as the literal "NrDocument" rather than a constant, so it has
            // to match the field name that DocumentExpeditionBaseRGIteration uses.
            iteration.ModifierNomRG("NrDocument", "Docen_OrdreLiv");
        }

       
        /// <summary>
        /// Créer l'itération docli
        /// </summary>
        private void ModifierNomRGDocli()
        {
            // Docli child with a null alias, found later by IterationDocli.
            DocliBaseRGIteration iteration = new DocliBaseRGIteration(null);
            this.FilleUnique.Add(iteration);
            // Lot, unit price before tax and long designation take their names from
            // NomChampRGReserve, the lazily created instance, and not from the reserve passed to
            // the other helpers.
            iteration.ModifierNomRG(DocliBaseRGChampCst.Lot, this.NomChampRGReserve.DocliLot);
            iteration.ModifierNomRG(DocliBaseRGChampCst.PuHt, this.NomChampRGReserve.DocliPuHt);
            iteration.ModifierNomRG(DocliBaseRGChampCst.PuTtc, "Docli_PuTtc");
            iteration.ModifierNomRG(DocliBaseRGChampCst.ZlListe1, "Docli_ZlListe1");
            iteration.ModifierNomRG(DocliBaseRGChampCst.ZlListe1Libelle, "Docli_LibelZlListe1");
            iteration.ModifierNomRG(DocliBaseRGChampCst.ZlListe2, "Docli_ZlListe2");
            iteration.ModifierNomRG(DocliBaseRGChampCst.ZlListe2Libelle, "Docli_LibelZlListe2");
            iteration.ModifierNomRG(DocliBaseRGChampCst.DesignationLongue, NomChampRGReserve.LibarLib);
        }

        /// <summary>
        /// Créer l'itération entreprise_document
        /// </summary>
        private void ModifierNomRGEntrepriseDocument()
        {
            // Adds three children for the document's company: the entreprise with SIREN, its
            // description with trade name, and its address parts, each under its own alias.
            EntrepriseBaseRGIteration iteration = new EntrepriseBaseRGIteration(BordereauExpeditionBaseAlias.EntrepriseDocument);
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(EntrepriseBaseRGChampCst.Siren, "Socie_Doc_Siren");

            EntrepriseDescriptionBaseRGIteration iterationEntrepriseDescription = new EntrepriseDescriptionBaseRGIteration(BordereauExpeditionBaseAlias.EntrepriseDescriptionDocument);
            this.FilleUnique.Add(iterationEntrepriseDescription);
            iterationEntrepriseDescription.ModifierNomRG(EntrepriseDescriptionBaseChampCst.NomCommercial, "Socie_Doc_NomCommercial");

            // AdresseCFGIPBaseIteration supplies the split address parts, such as street,
            // complement, distribution postcode and commune, cedex, PO box and province, under
            // "Adres_Socie_Doc_" names.
            AdresseCFGIPBaseIteration iterationAdresse = new AdresseCFGIPBaseIteration(BordereauExpeditionBaseAlias.EntrepriseAdresseDocument);
            this.FilleUnique.Add(iterationAdresse);

            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.Adresse, "Adres_Socie_Doc_AdresseSeule");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.Complement, "Adres_Socie_Doc_AdresseComplementSeul");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.CodePostalDistribution, "Adres_Socie_Doc_CPDistrib");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.CommuneDistribution, "Adres_Socie_Doc_CommuneDistrib");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.Cedex, "Adres_Socie_Doc_Cedex");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.BoitePostale, "Adres_Socie_Doc_BP");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.Province, "Adres_Socie_Doc_Province");
        }

        /// <summary>
        /// Créer l'itération transporteur
        /// </summary>
        private void ModifierNomRGTranporteur()
        {
            // Carrier child using the TransporteurDocument alias, with code "Trans_Code", followed
            // by its description and address children, in the same layout as the company block.
            TransporteurBaseRGIteration iteration = new TransporteurBaseRGIteration(BordereauExpeditionBaseAlias.TransporteurDocument);
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(TransporteurBaseRGChampCst.Code, "Trans_Code");

            EntrepriseDescriptionBaseRGIteration iterationEntrepriseDescription = new EntrepriseDescriptionBaseRGIteration(BordereauExpeditionBaseAlias.TransporteurEntrepriseDescriptionDocument);
            this.FilleUnique.Add(iterationEntrepriseDescription);
            iterationEntrepriseDescription.ModifierNomRG(EntrepriseDescriptionBaseChampCst.NomCommercial, "Trans_NomCommercial");

            AdresseCFGIPBaseIteration iterationAdresse = new AdresseCFGIPBaseIteration(BordereauExpeditionBaseAlias.TransporteurAdresseDocument);
            this.FilleUnique.Add(iterationAdresse);

            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.Adresse, "Trans_AdresseSeule");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.Complement, "Trans_AdresseComplementSeul");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.CodePostalDistribution, "Trans_CPDistrib");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.CommuneDistribution, "Trans_CommuneDistrib");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.Cedex, "Trans_Cedex");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.BoitePostale, "Trans_BP");
            iterationAdresse.ModifierNomRG(AdresseCFGIPBaseRGChampCst.Province, "Trans_Province");

        }

        /// <summary>
        /// Créer l'itération entreprise du client du document
        /// </summary>
        private void ModifierNomRGClientDocument()
        {
            // Client-company children: the entreprise with SIREN as "Clien_Siren" and the
            // description with trade name as "Clien_NomCommercial". Unlike the company and carrier
            // blocks, no address child is added.
            EntrepriseBaseRGIteration iteration = new EntrepriseBaseRGIteration(BordereauExpeditionBaseAlias.EntrepriseTiersDocument);
            this.FilleUnique.Add(iteration);
            iteration.ModifierNomRG(EntrepriseBaseRGChampCst.Siren, "Clien_Siren");

            EntrepriseDescriptionBaseRGIteration iterationEntrepriseDescription = new EntrepriseDescriptionBaseRGIteration(BordereauExpeditionBaseAlias.EntrepriseDescTiersDocument);
            this.FilleUnique.Add(iterationEntrepriseDescription);
            iterationEntrepriseDescription.ModifierNomRG(EntrepriseDescriptionBaseChampCst.NomCommercial, "Clien_NomCommercial");

        }


        /// <summary>
        /// Ajouter les champs
        /// </summary>
        /// <param name="champReserve"></param>
        /// <param name="tableAvis"></param>
        private void AjouterChamps(BordereauExpeditionBaseRGChampReserve champReserve, TableBordereauExpeditionBase tableAvis)
        {
            // Builds this iteration's own fields in Champs, in order. Each field gets a new
            // RGChampBase, its id from BordereauExpeditionBaseRGChampCst, its RG name from the
            // reserve object, and Calcul set to true.
            RGChampBase champ;

            #region CondiEmbal
            champ = new RGChampBase();
            champ.NomId = BordereauExpeditionBaseRGChampCst.CondiEmbal;
            champ.NomRG = champReserve.CondiEmbal;
            champ.Calcul = true;
            // The first eight fields are also tied to a database field description, named after
            // the same reserve name and owned by the table passed in.
            champ.ChampBDD = new FieldDescription(champReserve.CondiEmbal, tableAvis);
            this.Champs.Add(champ);
            #endregion

            #region MemeColis
            champ = new RGChampBase();
            champ.NomId = BordereauExpeditionBaseRGChampCst.MemeColis;
            champ.NomRG = champReserve.MemeColis;
            champ.Calcul = true;
            champ.ChampBDD = new FieldDescription(champReserve.MemeColis, tableAvis);
            this.Champs.Add(champ);
            #endregion

            #region TypeCirculation
            champ = new RGChampBase();
            champ.NomId = BordereauExpeditionBaseRGChampCst.TypeCirculation;
            champ.NomRG = champReserve.TypeCirculation;
            champ.Calcul = true;
            champ.ChampBDD = new FieldDescription(champReserve.TypeCirculation, tableAvis);
            this.Champs.Add(champ);
            #endregion

            #region EtatFiscal
            champ = new RGChampBase();
            champ.NomId = BordereauExpeditionBaseRGChampCst.EtatFiscal;
            champ.NomRG = champReserve.EtatFiscal;
            champ.Calcul = true;
            champ.ChampBDD = new FieldDescription(champReserve.EtatFiscal, tableAvis);
            this.Champs.Add(champ);
            #endregion

            #region ColisPanache
            champ = new RGChampBase();
            champ.NomId = BordereauExpeditionBaseRGChampCst.ColisPanache;
            champ.NomRG = champReserve.ColisPanache;
            champ.Calcul = true;
            champ.ChampBDD = new FieldDescription(champReserve.ColisPanache, tableAvis);
            this.Champs.Add(champ);
            #endregion

            #region CodeArticleTri
            champ = new RGChampBase();
            champ.NomId = BordereauExpeditionBaseRGChampCst.CodeArticleTri;
            champ.NomRG = champReserve.CodeArticleTri;
            champ.Calcul = true;
            champ.ChampBDD = new FieldDescription(champReserve.CodeArticleTri, tableAvis);
            this.Champs.Add(champ);
            #endregion

            #region TypeTitre
            champ = new RGChampBase();
            champ.NomId = BordereauExpeditionBaseRGChampCst.TypeTitre;
            // TypeTitre reads its name from the reserve's BordExpedTypeTitre, not from a member
            // called TypeTitre.
            champ.NomRG = champReserve.BordExpedTypeTitre;
            champ.Calcul = true;
            champ.ChampBDD = new FieldDescription(champReserve.BordExpedTypeTitre, tableAvis);
            this.Champs.Add(champ);
            #endregion

            #region ConsignePreparation
            champ = new RGChampBase();
            champ.NomId = BordereauExpeditionBaseRGChampCst.ConsignePreparation;
            champ.NomRG = champReserve.BordExpedConsignePreparation;
            champ.Calcul = true;
            champ.ChampBDD = new FieldDescription(champReserve.BordExpedConsignePreparation, tableAvis);
            this.Champs.Add(champ);
            #endregion

            #region TriDocument
            // From here on the four fields for document sorting, article-packing-title-movement
            // sorting, delivered-tiers sorting and client company type get no ChampBDD. They carry
            // only an id, an RG name and Calcul set to true.
            champ = new RGChampBase();
            champ.Calcul = true;
            champ.NomId = BordereauExpeditionBaseRGChampCst.TriDocument;
            champ.NomRG = champReserve.BordExpedTriDocument;
            this.Champs.Add(champ);
            #endregion

            #region TriTitreMouvement
            champ = new RGChampBase();
            champ.Calcul = true;
            champ.NomId = BordereauExpeditionBaseRGChampCst.TriArticleEmballageTitreMvt;
            champ.NomRG = champReserve.BordExpedTriArticleEmballageTitreMvt;
            this.Champs.Add(champ);
            #endregion

            #region TriTiersLivre
            champ = new RGChampBase();
            champ.Calcul = true;
            champ.NomId = BordereauExpeditionBaseRGChampCst.TriTiersLivre;
            champ.NomRG = champReserve.BordExpedTriTiersLivre;
            this.Champs.Add(champ);
            #endregion

            #region TypeEntreprise client document
            // The client company type field takes the reserve's TypeEntrepriseTiersDoc name under
            // the TypeTiers id.
            champ = new RGChampBase();
            champ.Calcul = true;
            champ.NomId = BordereauExpeditionBaseRGChampCst.TypeTiers;
            champ.NomRG = champReserve.TypeEntrepriseTiersDoc;
            this.Champs.Add(champ);
            #endregion


        }
       #endregion
    }
}
