using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Compta;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre.Compta.Views;
using Lanlavik.Ioc;
using System.Globalization;
using System.Collections.Concurrent;
using Lanlavik.GC.Outils.TableGen;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.Common.Nomenclature;
using Lanlavik.GC.ComptaMat.Parametre.Compta.ElementsType;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.StaticData;
using Lanlavik.GC.ComptaMat.Parametre.Services;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Cuverie.Entities.Common;
using Lanlavik.GC.Cuverie.Parametres.Views;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class FournisseurAncetreMvtBase
    {
        /// <summary>
        /// Filled by other rules and only read here; the property exposes the live dictionary, so
        /// callers can add or replace codes.
        /// </summary>
        private Dictionary<Guid, string> _listeCodeContenant = new Dictionary<Guid, string>();
        /// <summary>
        /// Liste des codes du champ libre ContenantUtilisation pour chaque cuvée ayant fait l'objet d'un appel à MvtBaseFabriquantRules.CodeContenantUtilise()
        /// </summary>
        public Dictionary<Guid, string> ListeCodeContenant
        {
            get
            {
                return _listeCodeContenant;
            }
        }

        /// <summary>
        /// Returns an empty string, never null, when the vat has no recorded container code.
        /// </summary>
        public string CodeContenantUtilise(Guid cuveId)
        {
            string codeContenant;

            // Choix du contenant en fonction de la cuve d'assemblage
            if (ListeCodeContenant.TryGetValue(cuveId, out codeContenant))
            {
                return codeContenant;
            }

            return string.Empty;
        }

        /// <summary>
        /// Dictionnaire des produits utilisés dans le mouvement
        /// </summary>
        private Dictionary<Guid, Produit> _dicoProduit = new Dictionary<Guid, Produit>();
        public Dictionary<Guid, Produit> DicoProduit
        {
            get { return _dicoProduit; }
            private set { _dicoProduit = value; }
        }

        /// <summary>
        /// Indique si le module RCA est utilisé sur le dossier
        /// </summary>
        private bool _estModuleRegistreDeCaveActif = false;
        public bool EstModuleRegistreDeCaveActif
        {
            get
            {
                return _estModuleRegistreDeCaveActif;
            }
            set
            {
                _estModuleRegistreDeCaveActif = value;
            }
        }
        /// <summary>
        /// Indique si le module RCA autonome est utilisé sur le dossier
        /// </summary>
        private bool _estModuleRegistreDeCaveAutonomeActif = false;
        public bool EstModuleRegistreDeCaveAutonomeActif
        {
            get
            {
                return _estModuleRegistreDeCaveAutonomeActif;
            }
            set
            {
                _estModuleRegistreDeCaveAutonomeActif = value;
            }
        }
        /// <summary>
        /// Indique si Module RCA ou RCA autonome est utilisé sur le dossier
        /// </summary>
        public bool EstConcerneRegistreDeCave => EstModuleRegistreDeCaveActif || EstModuleRegistreDeCaveAutonomeActif;

        /// <summary>
        /// Indique si le dossier est en contexte champenois
        /// </summary>
        public bool EstContexteChampenois { get; set; }

        /// <summary>
        /// Dictionnaire des classifications alcool utilisée dans le mouvement
        /// </summary>
        private Dictionary<Guid, VinAlc> _dicoVinAlc = new Dictionary<Guid, VinAlc>();
        public Dictionary<Guid, VinAlc> DicoVinAlc
        {
            get { return _dicoVinAlc; }
            private set { _dicoVinAlc = value; }
        }
        /// <summary>
        /// Dictionnaire des famille articles utilisée dans le mouvement
        /// </summary>
        private Dictionary<Guid, FamArt> _dicoFamArt = new Dictionary<Guid, FamArt>();
        public Dictionary<Guid, FamArt> DicoFamArt
        {
            get { return _dicoFamArt; }
            private set { _dicoFamArt = value; }
        }
        /// <summary>
        /// Dictionnaire des appellations utilisées dans le mouvement
        /// </summary>
        private Dictionary<int, INAOAppellation> _dicoAppellationPourRCA = new Dictionary<int, INAOAppellation>();
        public Dictionary<int, INAOAppellation> DicoAppellationPourRCA
        {
            get { return _dicoAppellationPourRCA; }
            private set { _dicoAppellationPourRCA = value; }
        }
        /// <summary>
        /// Dictionnaire des lots utilisés dans le mouvement
        /// </summary>
        private Dictionary<Guid, Lot> _dicoLot = new Dictionary<Guid, Lot>();
        public Dictionary<Guid, Lot> DicoLot
        {
            get { return _dicoLot; }
            private set { _dicoLot = value; }
        }
        /// <summary>
        /// Dictionnaire des capsules utilisés dans le mouvement
        /// </summary>
        private Dictionary<Guid, Capsule> _dicoCapsule = new Dictionary<Guid, Capsule>();
        public Dictionary<Guid, Capsule> DicoCapsule
        {
            get { return _dicoCapsule; }
            private set { _dicoCapsule = value; }
        }
        /// <summary>
        /// Dictionnaire des conditionnements utilisés dans le mouvement
        /// </summary>
        private Dictionary<Guid, Conditionnement> _dicoConditionnement = new Dictionary<Guid, Conditionnement>();
        public Dictionary<Guid, Conditionnement> DicoConditionnement
        {
            get { return _dicoConditionnement; }
            private set { _dicoConditionnement = value; }
        }
        /// <summary>
        /// Dictionnaire des emballages utilisés dans le mouvement
        /// </summary>
        private Dictionary<Guid, Emballage> _dicoEmballage = new Dictionary<Guid, Emballage>();
        public Dictionary<Guid, Emballage> DicoEmballage
        {
            get { return _dicoEmballage; }
            private set { _dicoEmballage = value; }
        }

        private List<InfosLieesEntrFisc> _listeInfosLieesEntrFisc = new List<InfosLieesEntrFisc>();
        public List<InfosLieesEntrFisc> ListeInfosLieesEntrFisc
        {
            get { return _listeInfosLieesEntrFisc; }
            private set { _listeInfosLieesEntrFisc = value; }
        }

        private Dictionary<Guid, Depot> _dicoDepot = new Dictionary<Guid, Depot>();
        public Dictionary<Guid, Depot> DicoDepot
        {
            get { return _dicoDepot; }
            private set { _dicoDepot = value; }
        }


        public string PieceReference { get; set; }
        public bool DocumentPrevisionnel { get; set; }

        private Dictionary<Guid, PdtAdditionnel> _dicoProduitAdditionnel = new Dictionary<Guid, PdtAdditionnel>();

        public Dictionary<Guid, PdtAdditionnel> DicoProduitAdditionnel
        {
            get { return _dicoProduitAdditionnel; }
            private set { _dicoProduitAdditionnel = value; }
        }

        private List<PdtOeno> _listeProduitOenologique = new List<PdtOeno>();
        public List<PdtOeno> ListeProduitOenologique
        {
            get { return _listeProduitOenologique; }
            private set { _listeProduitOenologique = value; }
        }
        private List<TypeTraitementPdtOeno> _listeTypeTraitementPdtOeno = new List<TypeTraitementPdtOeno>();

        public List<TypeTraitementPdtOeno> ListeTypeTraitementPdtOeno
        {
            get { return _listeTypeTraitementPdtOeno; }
            private set { _listeTypeTraitementPdtOeno = value; }
        }

        private List<DRMDematLibelleFiscal> _listeLibelleFiscal = new List<DRMDematLibelleFiscal>();
        public List<DRMDematLibelleFiscal> ListeLibelleFiscal
        {
            get { return _listeLibelleFiscal; }
            private set { _listeLibelleFiscal = value; }
        }

        /// <summary>
        /// Set from outside and may stay null; readers should check it before use.
        /// </summary>
        public IReadOnlyDictionary<Guid, DateTime> DictionnaireMoisClotureDematDRM
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the single bonded-warehouse entry of the movement, or null. With one entry it is
        /// returned as is, even if its EntrepotFiscal is null. With several entries it returns the
        /// first one carrying a non-empty EntrepotFiscal, but only when no other entry carries a
        /// different warehouse id; two entries for the same warehouse on different depots still
        /// count as one. With no entry, or with two distinct warehouses, it returns null, so the
        /// properties below throw.
        /// </summary>
        private InfosLieesEntrFisc InfosLieesEntrFiscUnique
        {
            get
            {
                if (ListeInfosLieesEntrFisc.Count == 1)
                {
                    return ListeInfosLieesEntrFisc[0];
                }

                if (ListeInfosLieesEntrFisc.Count > 1)
                {
                    //---Mouvement multi EntrepotFiscal : retourne la première occurence non null, à condition qu'il n'y en est aucune autre---
                    InfosLieesEntrFisc aRetourner = ListeInfosLieesEntrFisc.Find(li => li.EntrepotFiscal != null && !li.EntrepotFiscal.Id.IsNullOrEmpty());
                    // The second Find looks for any entry whose warehouse id differs from the one
                    // found; if such an entry exists the movement spans several warehouses and no
                    // single answer is given.
                    if (aRetourner != null && ListeInfosLieesEntrFisc.Find(li => li.EntrepotFiscal != null && !li.EntrepotFiscal.Id.IsNullOrEmpty() && !aRetourner.EntrepotFiscal.Id.IsEqual(li.EntrepotFiscal.Id)) == null)
                    {
                        return aRetourner;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Built anew on every read, keyed by warehouse id; entries without a warehouse are skipped
        /// and, for a warehouse listed on several depots, only the first entry's status is kept.
        /// </summary>
        public Dictionary<Guid, ParametreCst.StatutDeclarantEnum> DicoStatutDeclarant
        {
            get
            {
                Dictionary<Guid, ParametreCst.StatutDeclarantEnum> dicoStatutDeclarant = new Dictionary<Guid, ParametreCst.StatutDeclarantEnum>();
                foreach (InfosLieesEntrFisc infosLieesEntrFisc in this.ListeInfosLieesEntrFisc)
                {
                    if (infosLieesEntrFisc.EntrepotFiscal != null &&
                        !dicoStatutDeclarant.ContainsKey(infosLieesEntrFisc.EntrepotFiscal.Id))
                    {
                        dicoStatutDeclarant.Add(infosLieesEntrFisc.EntrepotFiscal.Id, infosLieesEntrFisc.EntrepotFiscal.StatutDeclarant);
                    }
                }
                return dicoStatutDeclarant;
            }
        }

        /// <summary>
        /// Throws instead of returning null when the movement has no single warehouse; callers
        /// handling several warehouses must go through GetEntrepotFiscal with depot and company.
        /// </summary>
        public EntrFisc EntrepotFiscal
        {
            get
            {
                InfosLieesEntrFisc aRetourner = InfosLieesEntrFiscUnique;
                if (aRetourner != null)
                {
                    return aRetourner.EntrepotFiscal;
                }
                else
                {
                    throw new Exception("Erreur interne : EntrepotFiscal n'a pas été trouvé (si vous avez plusieurs entrepôts fiscaux dans cette saisie, c'est normal : vous devez utiliser GetInfosLieesEntrFisc");
                }
            }
        }
        /// <summary>
        /// Same rule as EntrepotFiscal: throws when InfosLieesEntrFiscUnique is null, so
        /// multi-warehouse movements must use GetParamRegion.
        /// </summary>
        public ParamRegion ParamRegion
        {
            get
            {
                InfosLieesEntrFisc aRetourner = InfosLieesEntrFiscUnique;
                if (aRetourner != null)
                {
                    return aRetourner.ParamRegion;
                }
                else
                {
                    throw new Exception("Erreur interne : ParamRegion n'a pas été trouvé (si vous avez plusieurs entrepôts fiscaux dans cette saisie, c'est normal : vous devez utiliser GetInfosLieesEntrFisc");
                }
            }
        }

        /// <summary>
        /// Campagne correspondante au mouvement
        /// </summary>
        public Campagne CampagneCorrespondante
        {
            // Needs both a single warehouse entry and exactly one campaign in that entry; an entry
            // with zero or two campaigns throws here even when the warehouse is unique, in which
            // case GetCampagneCorrespondante with a movement date must be used.
            get
            {
                InfosLieesEntrFisc infosLieesEntrFisc = InfosLieesEntrFiscUnique;
                // CampagneCorrespondante() is called twice; it only reads the list, so both calls
                // give the same result.
                if (infosLieesEntrFisc != null && infosLieesEntrFisc.CampagneCorrespondante() != null)
                {
                    return infosLieesEntrFisc.CampagneCorrespondante();
                }
                else
                {
                    throw new Exception("Erreur interne : CampagneCorrespondante n'a pas été trouvé (si vous avez plusieurs entrepôts fiscaux ou plusieurs campagnes dans cette saisie, c'est normal : vous devez utiliser GetInfosLieesEntrFisc");
                }
            }
        }

        public ExoComptaMat ExoComptaSocieNegociant { get; set; }

        public ParamStock ParamStock { get; set; }

        public Cuverie.SynchronisationERP.ParamSynchro ParamSynchro { get; set; }

        public bool StrucAvecCondi { get; set; }


        private Dictionary<Guid, bool> _dicoVinAlcAlcoolFort = new Dictionary<Guid, bool>();
        private Dictionary<Guid, bool> DicoVinAlcAlcoolFort
        {
            get { return _dicoVinAlcAlcoolFort; }
            set { _dicoVinAlcAlcoolFort = value; }
        }




        /// <summary>
        /// Retourne le produit utilisé dans le mouvement pour l'identifiant passé en paramètre
        /// </summary>
        /// <param name="produitId"></param>
        /// <returns></returns>
        public virtual Produit ProduitUtilise(Guid? produitId)
        {
            // IsNullOrEmpty covers both null and Guid.Empty, so an empty id returns null without
            // touching the dictionary; an unknown id also returns null.
            if (!produitId.IsNullOrEmpty())
            {
                Produit produit;
                DicoProduit.TryGetValue(produitId.Value, out produit);
                return produit;
            }
            return null;
        }

        /// <summary>
        /// Retourne la famille utilisée dans le mouvement pour l'identifiant passé en paramètre
        /// </summary>
        /// <param name="famArtId"></param>
        /// <returns></returns>
        public FamArt FamArtUtilise(Guid? famArtId)
        {
            if (!famArtId.IsNullOrEmpty())
            {
                FamArt famArt;
                DicoFamArt.TryGetValue(famArtId.Value, out famArt);
                return famArt;
            }
            return null;
        }

        /// <summary>
        /// Retourne le Produit Oenologique utilisé dans le mouvement pour l'identifiant passé en paramètre
        /// </summary>
        /// <param name="ProduitId"></param>
        /// <returns></returns>
        public PdtOeno ProduitOenologique(Guid? ProduitId)
        {
            // The DicoProduit test does not restrict the search, which runs on
            // ListeProduitOenologique; an unknown id returns null.
            if (DicoProduit != null && !ProduitId.IsNullOrEmpty())
            {
                return ListeProduitOenologique.Find(produit => produit.Id.IsEqual(ProduitId));
            }
            return null;
        }

        /// <summary>
        /// Retourne le type de traitement associé a son produit Oenologique utilisé dans le mouvement pour l'identifiant passé en paramètre
        /// </summary>
        /// <param name="TypeTraitementPdtOenoId"></param>
        /// <returns></returns>
        public TypeTraitementPdtOeno TypeTraitementPdtOeno(string TypeTraitementPdtOenoId)
        {
            // Matching uses object.Equals on the string id, so it is case-sensitive, unlike the
            // code lookups on products.
            if (ListeTypeTraitementPdtOeno.Count > 0 && !TypeTraitementPdtOenoId.IsNullOrEmpty())
            {
                return ListeTypeTraitementPdtOeno.FirstOrDefault(TypeTraitementProduit => object.Equals(TypeTraitementProduit.Id, TypeTraitementPdtOenoId));
            }
            return null;
        }

        /// <summary>
        /// Retourne la classification alcool utilisée dans le mouvement pour l'identifiant passé en paramètre
        /// </summary>
        /// <param name="vinAlcId"></param>
        /// <returns></returns>
        public VinAlc VinAlcUtilise(Guid? vinAlcId)
        {
            if (!vinAlcId.IsNullOrEmpty())
            {
                VinAlc vinalc;
                DicoVinAlc.TryGetValue(vinAlcId.Value, out vinalc);
                return vinalc;
            }
            return null;
        }

        /// <summary>
        /// Retourne l'appellation INAO utilisée dans le mouvement pour l'identifiant passé en paramètre
        /// </summary>
        /// <param name="appellationId"></param>
        /// <returns></returns>
        public INAOAppellation AppellationRCA(int? appellationId)
        {
            INAOAppellation appellation;
            if (appellationId != null)
            {
                DicoAppellationPourRCA.TryGetValue(appellationId.Value, out appellation);
            }
            else
            {
                appellation = null;
            }
            return appellation;
        }

        /// <summary>
        /// Retourne le lot utilisé dans le mouvement pour l'identifiant passé en paramètre
        /// </summary>
        /// <param name="lotId"></param>
        /// <returns></returns>
        public Lot LotUtilise(Guid? lotId)
        {
            if (!lotId.IsNullOrEmpty())
            {
                Lot lot;
                DicoLot.TryGetValue(lotId.Value, out lot);
                return lot;
            }
            return null;
        }

        public Depot DepotUtilise(Guid? depotId)
        {
            if (!depotId.IsNullOrEmpty())
            {
                Depot depot;
                DicoDepot.TryGetValue(depotId.Value, out depot);
                return depot;
            }
            return null;
        }

        /// <summary>
        /// Retourne le capsule utilisée dans le mouvement pour l'identifiant passé en paramètre
        /// </summary>
        /// <param name="capsuleId"></param>
        /// <returns></returns>
        public Capsule CapsuleUtilise(Guid? capsuleId)
        {
            if (!capsuleId.IsNullOrEmpty())
            {
                Capsule capsule;
                DicoCapsule.TryGetValue(capsuleId.Value, out capsule);
                return capsule;
            }
            return null;
        }

        /// <summary>
        /// Retourne le conditionnement utilisé dans le mouvement pour l'identifiant passé en paramètre
        /// </summary>
        /// <param name="conditionnementId"></param>
        /// <returns></returns>
        public Conditionnement CondiUtilise(Guid? conditionnementId)
        {
            if (!conditionnementId.IsNullOrEmpty())
            {
                Conditionnement conditionnement;
                DicoConditionnement.TryGetValue(conditionnementId.Value, out conditionnement);
                return conditionnement;
            }
            return null;
        }

        /// <summary>
        /// Retourne l'emballage utilisé dans le mouvement pour l'identifiant passé en paramètre
        /// </summary>
        /// <param name="emballageId"></param>
        /// <returns></returns>
        public Emballage EmballageUtilise(Guid? emballageId)
        {
            if (!emballageId.IsNullOrEmpty())
            {
                Emballage emballage;
                DicoEmballage.TryGetValue(emballageId.Value, out emballage);
                return emballage;
            }
            return null;
        }

        /// <summary>
        /// Retourne le produit additionnel utilisé dans le mouvement pour l'identifiant passé en paramètre
        /// </summary>
        /// <param name="pdtAdditionnelId"></param>
        /// <returns></returns>
        public PdtAdditionnel PdtAdditionnelUtilise(Guid? pdtAdditionnelId)
        {
            if (!pdtAdditionnelId.IsNullOrEmpty())
            {
                PdtAdditionnel emballage;
                DicoProduitAdditionnel.TryGetValue(pdtAdditionnelId.Value, out emballage);
                return emballage;
            }
            return null;
        }

        /// <summary>
        /// Retourne le produit utilisé dans le mouvement pour le code passé en paramètre
        /// </summary>
        /// <param name="codeProduit"></param>
        /// <returns></returns>
        public Produit ProduitParCode(string codeProduit)
        {
            // Linear scan, case-insensitive ordinal; with two products sharing a code differing
            // only in case, the first in dictionary order is returned.
            return DicoProduit.Values.Where(prod => string.Equals(prod.Code, codeProduit, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
        }

        /// <summary>
        /// Retourne si le VinAlc arrivé en paramètre est concerné par le régime d'accissement spécial aux alcools purs dit : "alcool purs" 
        /// (initialement dit : "alcool forts")
        /// </summary>
        /// <param name="vinAlcId">Id du VinAlc visé</param>
        /// <returns></returns>
        public bool EstAlcoolFort(Guid? vinAlcId)
        {
            bool isDevantEtreConsidereCommeAlcoolFort = false;
            // TryGetValue sets the out variable to the cached value on a hit and to false on a
            // miss, so the flag is already correct when the branch is skipped.
            if (!vinAlcId.IsNullOrEmpty() && !DicoVinAlcAlcoolFort.TryGetValue(vinAlcId.GetValueOrDefault(), out isDevantEtreConsidereCommeAlcoolFort))
            {
                VinAlc vinAlcure = this.VinAlcUtilise(vinAlcId);
                if (vinAlcure != null)
                {
                    isDevantEtreConsidereCommeAlcoolFort = VinAlcRules.EstConcerneParAlcoolPur(vinAlcure.TypeVinAlcId, vinAlcure.QualiteAlcId, vinAlcure.DematLibelleFiscal);
                    DicoVinAlcAlcoolFort.Add(vinAlcId.GetValueOrDefault(), isDevantEtreConsidereCommeAlcoolFort);
                }
            }
            return isDevantEtreConsidereCommeAlcoolFort;
        }

        /// <summary>
        /// Récupère un dérivé de produit étudié dans le mouvement
        /// </summary>
        /// <param name="produitDerive">Type de produit dérivé</param>
        /// <returns></returns>
        public Produit ProduitDeriveUtilise(ParametreCst.ProduitDerive produitDerive)
        {
            return DicoProduit.Values.Where(prod => EnumHelper.GetDataValue(produitDerive).Equals(prod.ProduitDeriveId, StringComparison.OrdinalIgnoreCase)
                                            && string.Compare(prod.TypeProduitId, ParametreCst.TypeProduit.ProduitDerive, StringComparison.OrdinalIgnoreCase) == 0).FirstOrDefault();
        }

        /// <summary>
        /// Retourne la classification alcool du produit passé en paramètre, obtenue via la famille article associée à ce produit.
        /// </summary>
        /// <param name="produitId"></param>
        /// <returns></returns>
        public VinAlc VinAlcUtiliseDuProduit(Guid? produitId)
        {
            if (!produitId.IsNullOrEmpty())
            {
                Produit produit = ProduitUtilise(produitId);
                if (produit != null)
                {
                    if (produit.FamPdtId != null)
                    {
                        FamArt famArt = FamArtUtilise(produit.FamPdtId);
                        if (famArt != null && !famArt.VinAlcId.IsNullOrEmpty())
                        {
                            return VinAlcUtilise(famArt.VinAlcId);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Récupérer la condition VRAC dans le dictionnaire de conditionnement du fournisseur
        /// </summary>
        /// <returns>Vrac</returns>
        public Conditionnement CondiVrac()
        {
            return DicoConditionnement.Values.Where(condi => string.Equals(condi.Code, ProduitCst.CodeCondiCst.Vrac, StringComparison.Ordinal)).FirstOrDefault();
        }

        /// <summary>
        /// Returns the settings of the first entry for that warehouse, whichever depot it belongs
        /// to; null if the warehouse is not part of the movement.
        /// </summary>
        public ParamEntrFisc GetParamEntrFisc(Guid entrFiscId)
        {
            foreach (InfosLieesEntrFisc infosLieesEntrFisc in this.ListeInfosLieesEntrFisc)
            {
                if (infosLieesEntrFisc.EntrepotFiscal != null && entrFiscId.IsEqual(infosLieesEntrFisc.EntrepotFiscal.Id))
                {
                    return infosLieesEntrFisc.ParamEntrFisc;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry matching both depot and company; the list is expected to hold at
        /// most one entry per pair, and a duplicate pair would be shadowed by the first one.
        /// </summary>
        private InfosLieesEntrFisc GetInfosLieesEntrFisc(Guid DepotId, Guid SocieteId)
        {
            foreach (InfosLieesEntrFisc infosLieesEntrFisc in this.ListeInfosLieesEntrFisc)
            {
                if (infosLieesEntrFisc.DepotId.IsEqual(DepotId) && infosLieesEntrFisc.SocieteId.IsEqual(SocieteId))
                {
                    return infosLieesEntrFisc;
                }
            }
            return null;
        }

        public EntrFisc GetEntrepotFiscal(Guid DepotId, Guid SocieteId)
        {
            InfosLieesEntrFisc infosLieesEntrFisc = GetInfosLieesEntrFisc(DepotId, SocieteId);
            if (infosLieesEntrFisc != null)
            {
                return infosLieesEntrFisc.EntrepotFiscal;
            }
            return null;
        }

        public ParamRegion GetParamRegion(Guid DepotId, Guid SocieteId)
        {
            InfosLieesEntrFisc infosLieesEntrFisc = GetInfosLieesEntrFisc(DepotId, SocieteId);
            if (infosLieesEntrFisc != null)
            {
                return infosLieesEntrFisc.ParamRegion;
            }
            return null;
        }

        /// <summary>
        /// Retourne la campagne correspondante pour un depot et une soc donnée
        /// </summary>
        /// <param name="DepotId">Id du depot</param>
        /// <param name="SocieteId">Id de la société</param>
        /// <param name="dtMouvement">Date du mouvement</param>
        /// <returns></returns>
        public Campagne GetCampagneCorrespondante(Guid DepotId, Guid SocieteId, DateTime dtMouvement)
        {
            InfosLieesEntrFisc infosLieesEntrFisc = GetInfosLieesEntrFisc(DepotId, SocieteId);
            if (infosLieesEntrFisc != null)
            {
                return infosLieesEntrFisc.CampagneCorrespondante(dtMouvement);
            }
            return null;
        }

        /// <summary>
        /// Formats with the invariant culture so a numeric placeholder in pieceFmt, for example
        /// "{0:000000}" with 42 giving "000042", does not depend on the user's regional settings.
        /// </summary>
        public void SetPieceReferenceAsynchrone(string pieceFmt, int nrPiece)
        {
            this.PieceReference = string.Format(CultureInfo.InvariantCulture, pieceFmt, nrPiece);
        }
    }


    /// <summary>
    /// Holds, for one depot and company pair of the movement, its bonded warehouse, region
    /// settings, warehouse settings and the harvest campaigns met.
    /// </summary>
    public class InfosLieesEntrFisc
    {
        public Guid SocieteId { get; set; }
        public Guid DepotId { get; set; }
        public EntrFisc EntrepotFiscal { get; set; }
        public ParamRegion ParamRegion { get; set; }

        private List<Campagne> _ListeCampagne = new List<Campagne>();
        public List<Campagne> ListeCampagne
        {
            get { return _ListeCampagne; }
        }

        /// <summary>
        /// Ignores a campaign whose id is already in the list, so adding the same campaign for
        /// several lines of a movement keeps a single copy.
        /// </summary>
        public void AjouterCampagne(Campagne campagne)
        {
            if (_ListeCampagne.Find(p => p.Id.IsEqual(campagne.Id)) == null)
            {
                _ListeCampagne.Add(campagne);
            }
        }

        /// <summary>
        /// Compares dates only, so a movement at any hour of the campaign's last day still belongs
        /// to it. Bounds are inclusive; if campaigns overlap, the first one added wins, and null
        /// means no campaign covers the date.
        /// </summary>
        public Campagne CampagneCorrespondante(DateTime dtMouvement)
        {
            return _ListeCampagne.Find(p => dtMouvement.Date >= p.DtDebut.Date && dtMouvement.Date <= p.DtFin.Date);
        }

        /// <summary>
        /// Returns the campaign only when it is the only one held; with zero or several it returns
        /// null, since no date is given to choose between them.
        /// </summary>
        public Campagne CampagneCorrespondante()
        {
            return _ListeCampagne.Count == 1 ? _ListeCampagne[0] : null;
        }
        public ParamEntrFisc ParamEntrFisc { get; set; }

        public ExoComptaMat ExoComptaMatNegociant { get; set; }
    }
}
