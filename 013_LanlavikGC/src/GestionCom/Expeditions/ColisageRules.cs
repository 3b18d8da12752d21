using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public static class ColisageRules
    {
        #region class privée ElementAPanahcer

        private class ElementAPanahcer
        {
            public ElementAColiser Eac { get; set; }
            public Emballage Emballage { get; set; }
            public Conditionnement Conditionnement { get; set; }
        }

        #endregion class privée ElementAPanahcer

        #region Public Methods

        /// <summary>
        /// Méthode principale de colisage des documents
        /// </summary>
        /// <param name="doc">le document à colisé</param>
        /// <param name="fc">Le fournisseur de colisage</param>
        /// <param name="parametresExpeditions">Les paramètres de l'expédition</param>
        /// <returns>La liste des colisages (en attente de créer en BD)</returns>
        public static List<Colisage> ColiserDocument(DocumentBase doc, FournisseurColisage fc, ParamExped parametresExpeditions)
        {
            Requires.NotNull(doc, "doc");
            List<ElementAColiser> lstEac = RecupererLigneDocumentAColiser(doc.Lignes, fc);
            return lstEac.Count > 0 ? ColiserElementsAColiser(lstEac, fc, parametresExpeditions) : new List<Colisage>();
        }

        /// <summary>
        /// Méthode principale de colisage des documents
        /// </summary>
        /// <param name="doc">le document à colisé</param>
        /// <param name="fc">Le fournisseur de colisage</param>
        /// <param name="parametresExpeditions">Les paramètres de l'expédition</param>
        /// <param name="expeditionId">Le guid du parent(Expedition) pour les colisages.</param>
        /// <returns>La liste des colisages (en attente de créer en BD)</returns>
        public static List<Colisage> ColiserDocument(DocumentBase doc, FournisseurColisage fc, ParamExped parametresExpeditions, Guid expeditionId)
        {
            List<Colisage> listeColisage_res = ColiserDocument(doc, fc, parametresExpeditions);
            foreach (var coli in listeColisage_res)
{
                coli.ExpeditionId = expeditionId;
            }
            return listeColisage_res;
        }

        /// <summary>
        /// Méthode principale de colisage
        /// </summary>
        /// <param name="elementsAColiser">la liste des lignes à coliser</param>
        /// <param name="fc">Un fournisseur même incomplet</param>
        /// <param name="parametresExpeditions">Les paramètres de l'expédition</param>
        /// <returns>Renvoi la colection contenant tout les colisages<br/>
        /// Ceci n'inclu pas du tout la persistence des colisages en BD</returns>
        public static List<Colisage> ColiserElementsAColiser(List<ElementAColiser> elementsAColiser, FournisseurColisage fc, ParamExped parametresExpeditions)
        {
            Requires.NotNull(parametresExpeditions, "parametresExpeditions");
            Requires.NotNull(elementsAColiser, "elementsAColiser");
            Requires.NotNull(fc, "fc");

            // si pas d'opti de remplissage, on ne regroupe pas même pour les client qui ont ce parametrage par défaut
            if (!parametresExpeditions.OptiRemplissage)
            {
                parametresExpeditions.RegrpCondi = RegrpCondi.Sans;
                parametresExpeditions.RegrpEmballage = RegrpEmballage.Sans;
            }

            List<Colisage> listeColisage_res = new List<Colisage>();
            List<ElementAColiser> elementsAPanacherAutomatiquement = new List<ElementAColiser>();
            int nrColisCourrant = 0;
            // This first pass only makes full parcels and composite parcels. Leftovers are kept
            // aside and mixed once every line has been seen, so that leftovers from different
            // lines can share a parcel.
            for (int cpt = 0; cpt < elementsAColiser.Count; cpt++)
            {
                ElementAColiser element = elementsAColiser[cpt];

                // on regarde si il y a des Colis entiers à faire
                if (element.QtParColis != 0)
                {
                    Colisage colisage;
                    bool resteColisAFaire;
                    do
                    {
                        colisage = ColiserElementAColiser(element, parametresExpeditions, ref nrColisCourrant, out resteColisAFaire);
                        if (colisage != null)
                        {
                            listeColisage_res.Add(colisage);
                        }
                    } while (resteColisAFaire);
                }
                // Puis on voit si il ce qui reste fait un colis
                // Si il reste une quantité (non nulle)
                ProduitBase pdt = fc.Produits.Find(p => p.Id.IsEqual(element.ProduitId));
                if (element.Quantite != 0 || (pdt != null && string.Equals(pdt.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE)))
                {
                    if (pdt != null && string.Equals(pdt.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE))
                    {
                        // The same Guid is used as the ColisageId of the detail and as the Id of
                        // the parcel, which links the detail to its parcel.
                        Guid colisageDetailId = Guid.NewGuid();
                        List<ColisageDetail> lstDetail = new List<ColisageDetail>()
                            {
                                CreeColisageDetail(
                                    colisageDetailId,
                                    1,
                                    element.ProduitId,
                                    element.LotId,
                                    element.LibSubst,
                                    element.DocDetailId,
                                    element.PoidsBrut,
                                    element.PoidsNet,
                                    element.GTIN,
                                    element.ConditionnementId,
                                    element.Volume,
                                    element.QuantiteEq75,
                                    element.DLUO,
                                    element.DLC,
                                    element.LibarId,
                                    element.ArtAssEnId,
                                    element.NrOrdre,
                                    true)
                            };
                        Colisage colisage = CreeColisage(
                            colisageDetailId,
                            new List<ColisIdentite>(),
                            lstDetail,
                            element.DocumentId,
                            element.EmballageId,
                            false,
                            false,
                            Guid.Empty,
                            element.NbColis,
                            nrColisCourrant + 1,
                            nrColisCourrant + element.NbColis,
                            new List<PalettisationDetail>(),
                            parametresExpeditions.RegrpCondi,
                            parametresExpeditions.RegrpEmballage,
                            element.CapaciteTheorique,
                            element.TareEmballage);
                        nrColisCourrant = colisage.NrFin;
                        listeColisage_res.Add(colisage);
                    }
                    else
                    {
                        elementsAPanacherAutomatiquement.Add(element);
                    }
                }
            }

            // on recupere les element à mettre dans des colis panachés (optiRemplissage à oui)
            if (elementsAPanacherAutomatiquement.Count > 0)
            {
                // On fait d'abord ceux qui ne sont pas des palettes
                nrColisCourrant = TraitementDesElementsAPanacherAutomatiquement(
                    fc, 
                    parametresExpeditions, 
                    listeColisage_res, 
                    elementsAPanacherAutomatiquement
                        .FindAll(eapa => !string.Equals(eapa.TypeComposition, "P"))
                        .ToList(), 
                    nrColisCourrant, 
                    false);
                // Puis on fait les palettes à part
                nrColisCourrant = TraitementDesElementsAPanacherAutomatiquement(
                    fc, 
                    parametresExpeditions, 
                    listeColisage_res, 
                    elementsAPanacherAutomatiquement.FindAll(eapa => string.Equals(eapa.TypeComposition, "P")).ToList(),
                    nrColisCourrant, 
                    true);
            }

            // Sorting happens once, after both the full parcels and the mixed parcels exist, so
            // the final order depends on NrDebut and not on the order in which the parcels were
            // built.
            TrierColisage(listeColisage_res);
            return listeColisage_res;
        }

        /// <summary>
        /// Mixes leftover elements into parcels by the grouping rules and returns the last parcel
        /// number used. Elements are marked in eapDejaTraiter so that an element taken into an
        /// earlier group is not packed a second time.
        /// </summary>
        private static int TraitementDesElementsAPanacherAutomatiquement(
            FournisseurColisage fc, 
            ParamExped parametresExpeditions, 
            List<Colisage> colisage, 
            List<ElementAColiser> elementsAPanacherAutomatiquement, 
            int nrColisCourrant, 
            bool panachagePourPalettisation)
        {
            // on creer une liste des element que l'on traite pour savoir où l'on en est.
            List<Guid> eapDejaTraiter = new List<Guid>();

            List<ElementAPanahcer> lstElementAPanacher;
            List<ElementAPanahcer> eapDAttraiter = new List<ElementAPanahcer>();

            // Packaging and container are looked up once for each element. Either one may be null
            // when the supplier lacks it, and the grouping filters then refuse to match that
            // element.
            foreach (ElementAColiser elementAColiser in elementsAPanacherAutomatiquement)
            {
                eapDAttraiter.Add(new ElementAPanahcer {
                    Eac = elementAColiser,
                    Emballage = fc.Emballages.Find(embal => embal.Id.IsEqual(elementAColiser.EmballageId)),
                    Conditionnement = fc.Conditionnements.Find(condit => condit.Id.IsEqual(elementAColiser.ConditionnementId))
                });
            }

            foreach (ElementAPanahcer elementAPanacherCourrant in eapDAttraiter)
            {
                // optiRemplissage non coché => on met tout les prd ds des différents colis 
                //                           => ils sont panaché automatiquement
                if (parametresExpeditions.RegrpCondi == RegrpCondi.Sans && parametresExpeditions.RegrpEmballage == RegrpEmballage.Sans)
                {
                    nrColisCourrant = AjoutColisageSansPanachage(parametresExpeditions, colisage, nrColisCourrant, eapDejaTraiter, elementAPanacherCourrant);

                    // panachage normal 
                }
                else
                {
                    // on determine si who sont les element à avec l'element courrant pour le panachage
                    // selon les différents sens serons utilisé ici
                    lstElementAPanacher = DeterminationElementAPanacher(parametresExpeditions, eapDejaTraiter, eapDAttraiter, elementAPanacherCourrant);

                    // When no other element matches the current one, it is packed alone. The same
                    // happens when it was already taken by an earlier group, since the filters
                    // skip elements already handled.
                    if (!lstElementAPanacher.Any())
                    {
                        lstElementAPanacher.Add(elementAPanacherCourrant);
                    }

                    // je découpe ce qu'il y a à faire dans les colis
                    // tant qu'il reste quelquechose à faire           
                    bool nouveauColis = true;
                    Colisage colisagec = null;
                    double capaciteTheorique = 0;

                    for (int cpt = 0; cpt < lstElementAPanacher.Count; cpt++)
                    {
                        if (lstElementAPanacher[cpt].Eac.Quantite > 0)
                        {
                            if (nouveauColis)
                            {
                                colisagec = new Colisage
                                {
                                    Id = Guid.NewGuid(),
                                    NbColis = 1,
                                    DocumentId = lstElementAPanacher[cpt].Eac.DocumentId,
                                    EmballageId = lstElementAPanacher[cpt].Eac.EmballageId,
                                    TareEmballage = lstElementAPanacher[cpt].Eac.TareEmballage,
                                    NrDebut = nrColisCourrant + 1
                                };
                                // A mixed parcel is always a single physical parcel, so its first
                                // and last numbers are the same.
                                colisagec.NrFin = colisagec.NrDebut;
                                colisagec.RegrpCondi = parametresExpeditions.RegrpCondi;
                                colisagec.RegrpEmballage = parametresExpeditions.RegrpEmballage;
                                // The counter moves forward as soon as the parcel is opened, so
                                // the next parcel gets the next number even before this one is
                                // closed.
                                nrColisCourrant = colisagec.NrFin;
                                // The capacity of a mixed parcel is set by the element that opens
                                // it. Elements added afterwards are measured against this figure,
                                // not against their own QtParColis.
                                colisagec.CapaciteTheorique = capaciteTheorique = lstElementAPanacher[cpt].Eac.QtParColis;
                                if (!panachagePourPalettisation)
                                {
                                    colisagec.EstModifiable = true;
                                }
                                else
                                {
                                    colisagec.EstModifiable = false;
                                }

                                nouveauColis = false;
                            }

                            // Si la quantité du detail à coliser est inférieure à la capacité du colis
                            if (lstElementAPanacher[cpt].Eac.Quantite <= capaciteTheorique)
                            {
                                colisagec.Details.Add(CreeColisageDetail(
                                                                  colisagec.Id,
                                                                  lstElementAPanacher[cpt].Eac.Quantite,
                                                                  lstElementAPanacher[cpt].Eac.ProduitId,
                                                                  lstElementAPanacher[cpt].Eac.LotId,
                                                                  lstElementAPanacher[cpt].Eac.LibSubst,
                                                                  lstElementAPanacher[cpt].Eac.DocDetailId,
                                                                  lstElementAPanacher[cpt].Eac.PoidsBrut,
                                                                  lstElementAPanacher[cpt].Eac.PoidsNet,
                                                                  lstElementAPanacher[cpt].Eac.GTIN,
                                                                  lstElementAPanacher[cpt].Eac.ConditionnementId,
                                                                  lstElementAPanacher[cpt].Eac.Volume,
                                                                  lstElementAPanacher[cpt].Eac.QuantiteEq75,
                                                                  lstElementAPanacher[cpt].Eac.DLUO,
                                                                  lstElementAPanacher[cpt].Eac.DLC,
                                                                  lstElementAPanacher[cpt].Eac.LibarId,
                                                                  lstElementAPanacher[cpt].Eac.ArtAssEnId,
                                                                  lstElementAPanacher[cpt].Eac.NrOrdre,
                                                                  true));
                                eapDejaTraiter.Add(lstElementAPanacher[cpt].Eac.Id);
                                capaciteTheorique -= lstElementAPanacher[cpt].Eac.Quantite;
                                lstElementAPanacher[cpt].Eac.Quantite = 0;

                                // A palette line always closes its parcel after one detail, so
                                // palettes are never mixed. Other lines close the parcel only when
                                // the remaining capacity reaches exactly 0.
                                if (capaciteTheorique == 0 || panachagePourPalettisation)
                                {
                                    nouveauColis = true;
                                    // A deep copy is added because colisagec is later replaced by
                                    // a new instance while the loop goes on. The copy keeps the
                                    // stored parcel apart from any later change to the working
                                    // object.
                                    colisage.Add(colisagec.DeepCopy());
                                }
                            }
                            else
                            {
                                // This is the room left in the open parcel: its capacity minus the
                                // quantities already put in it. Example: capacity 6 with 4 units
                                // of a first line already inside gives 2 here, so 2 units of the
                                // current line go in and the rest waits for the next parcel.
                                double quantiteCalcule = colisagec.CapaciteTheorique - colisagec.Details.Sum(detail => detail.QtParColis);
                                colisagec.Details.Add(CreeColisageDetail(
                                                                  colisagec.Id,
                                                                  quantiteCalcule,
                                                                  lstElementAPanacher[cpt].Eac.ProduitId,
                                                                  lstElementAPanacher[cpt].Eac.LotId,
                                                                  lstElementAPanacher[cpt].Eac.LibSubst,
                                                                  lstElementAPanacher[cpt].Eac.DocDetailId,
                                                                  lstElementAPanacher[cpt].Eac.PoidsBrut,
                                                                  lstElementAPanacher[cpt].Eac.PoidsNet,
                                                                  lstElementAPanacher[cpt].Eac.GTIN,
                                                                  lstElementAPanacher[cpt].Eac.ConditionnementId,
                                                                  lstElementAPanacher[cpt].Eac.Volume,
                                                                  lstElementAPanacher[cpt].Eac.QuantiteEq75,
                                                                  lstElementAPanacher[cpt].Eac.DLUO,
                                                                  lstElementAPanacher[cpt].Eac.DLC,
                                                                  lstElementAPanacher[cpt].Eac.LibarId,
                                                                  lstElementAPanacher[cpt].Eac.ArtAssEnId,
                                                                  lstElementAPanacher[cpt].Eac.NrOrdre,
                                                                  true));
                                lstElementAPanacher[cpt].Eac.Quantite -= quantiteCalcule;
                                // On vient de ne pas entierement coliser l'element en cours
                                // On recule donc d'un cran pour continuer à traiter
                                // l'elementAColiser jusqu'a qu'il soit entierement traité
                                cpt--;
                                colisage.Add(colisagec.DeepCopy());
                                nouveauColis = true;
                            }
                        }
                    }

                    // si le panachage ne votus plait pas mettez $opti_remplissage=false ca donnera un resultat similaire avec en plus des colis pas rempli mais dans l'ordre
                    if (!nouveauColis)
                    {
                        colisage.Add(colisagec.DeepCopy());
                    }
                }
            }
            return nrColisCourrant;
        }

        /// <summary>
        /// Gives one leftover element its own parcel, numbered right after the counter. Palette
        /// elements get a parcel that cannot be edited.
        /// </summary>
        private static int AjoutColisageSansPanachage(
            ParamExped parametresExpeditions, 
            List<Colisage> colisage, 
            int nrColisCourrant, 
            List<Guid> eapDejaTraiter, 
            ElementAPanahcer elementAPanacherCourrant)
        {
            if (elementAPanacherCourrant.Eac.Quantite != 0)
            {
                Guid colisageDetailId = Guid.NewGuid();
                List<ColisageDetail> lstDetail = new List<ColisageDetail>()
                {
                    CreeColisageDetail(
                        colisageDetailId,
                        elementAPanacherCourrant.Eac.Quantite,
                        elementAPanacherCourrant.Eac.ProduitId,
                        elementAPanacherCourrant.Eac.LotId,
                        elementAPanacherCourrant.Eac.LibSubst,
                        elementAPanacherCourrant.Eac.DocDetailId,
                        elementAPanacherCourrant.Eac.PoidsBrut,
                        elementAPanacherCourrant.Eac.PoidsNet,
                        elementAPanacherCourrant.Eac.GTIN,
                        elementAPanacherCourrant.Eac.ConditionnementId,
                        elementAPanacherCourrant.Eac.Volume,
                        elementAPanacherCourrant.Eac.QuantiteEq75,
                        elementAPanacherCourrant.Eac.DLUO,
                        elementAPanacherCourrant.Eac.DLC,
                        elementAPanacherCourrant.Eac.LibarId,
                        elementAPanacherCourrant.Eac.ArtAssEnId,
                        elementAPanacherCourrant.Eac.NrOrdre,
                        true)
                };

                Colisage colisage_local = CreeColisage(
                    colisageDetailId,
                    new List<ColisIdentite>(),
                    lstDetail,
                    elementAPanacherCourrant.Eac.DocumentId,
                    elementAPanacherCourrant.Eac.EmballageId,
                    false,
                    !string.Equals(elementAPanacherCourrant.Eac.TypeComposition, DocumentCst.TypeCompositionLigne.Palette),
                    Guid.Empty,
                    1,
                    nrColisCourrant + 1,
                    nrColisCourrant + 1,
                    new List<PalettisationDetail>(),
                    parametresExpeditions.RegrpCondi,
                    parametresExpeditions.RegrpEmballage,
                    elementAPanacherCourrant.Eac.CapaciteTheorique,
                    elementAPanacherCourrant.Eac.TareEmballage);
                nrColisCourrant = colisage_local.NrFin;
                colisage.Add(colisage_local);
                // on met à jour la liste d'element traité
                eapDejaTraiter.Add(elementAPanacherCourrant.Eac.Id);
            }
            return nrColisCourrant;
        }

        /// <summary>
        /// Picks the elements that may share a parcel with the current one, according to the
        /// container rule first and then the packaging rule. A rule with no matching case returns
        /// an empty list.
        /// </summary>
        private static List<ElementAPanahcer> DeterminationElementAPanacher(
            ParamExped parametresExpeditions, 
            List<Guid> eapDejaTraiter, 
            List<ElementAPanahcer> lstElementAPanacher, 
            ElementAPanahcer elementAPanacherCourrant)
        {
            List<ElementAPanahcer> listeEapCorrespondant = new List<ElementAPanahcer>();
            
            // Mis à jour de la liste d'element à panacher selon ce qui à été défini par l'utilisateur
            switch (parametresExpeditions.RegrpCondi)
            {
                case RegrpCondi.Sans:
                    RegroupementCondiSans(parametresExpeditions, eapDejaTraiter, lstElementAPanacher, elementAPanacherCourrant, listeEapCorrespondant);
                    break;
                case RegrpCondi.Code:
                    RegroupementCondiCode(parametresExpeditions, eapDejaTraiter, lstElementAPanacher, elementAPanacherCourrant, listeEapCorrespondant);
                    break;
                case RegrpCondi.Volume:
                    RegroupementCondiVolume(parametresExpeditions, eapDejaTraiter, lstElementAPanacher, elementAPanacherCourrant, listeEapCorrespondant);
                    break;
            }

            return listeEapCorrespondant;
        }
        
        private static void RegroupementCondiVolume(
            ParamExped parametresExpeditions, 
            List<Guid> eapDejaTraiter, 
            List<ElementAPanahcer> lstElementAPanacher, 
            ElementAPanahcer elementAPanacherCourrant, 
            List<ElementAPanahcer> listeEapCorrespondant)
        {
            switch (parametresExpeditions.RegrpEmballage)
            {
                case RegrpEmballage.Sans:
                    foreach (var item in lstElementAPanacher.FindAll(eap => !eapDejaTraiter.Contains(eap.Eac.Id)))
                    {
                        // Containers are compared by volume, so different containers of the same
                        // size may be mixed. A missing container on either side never matches.
                        if (elementAPanacherCourrant.Conditionnement != null && item.Conditionnement != null && elementAPanacherCourrant.Conditionnement.Volume == item.Conditionnement.Volume)
                        {
                            listeEapCorrespondant.Add(item);
                            eapDejaTraiter.Add(item.Eac.Id);
                        }
                    }
                    break;
                case RegrpEmballage.Code:
                    RegroupementCondiVolumeEtEmbalCode(eapDejaTraiter, lstElementAPanacher, elementAPanacherCourrant, listeEapCorrespondant);
                    break;
                case RegrpEmballage.Quantite:
                    RegroupementCondiVolumeEtEmbalQuantite(eapDejaTraiter, lstElementAPanacher, elementAPanacherCourrant, listeEapCorrespondant);
                    break;
            }
        }

        private static void RegroupementCondiVolumeEtEmbalQuantite(List<Guid> eapDejaTraiter, List<ElementAPanahcer> lstElementAPanacher, ElementAPanahcer elementAPanacherCourrant, List<ElementAPanahcer> listeEapCorrespondant)
        {
            bool critereSurConditionnement, critereSurEmballage;
            foreach (ElementAPanahcer item in lstElementAPanacher.FindAll(eap => !eapDejaTraiter.Contains(eap.Eac.Id)))
            {
                critereSurConditionnement = elementAPanacherCourrant.Conditionnement != null && item.Conditionnement != null && elementAPanacherCourrant.Conditionnement.Volume == item.Conditionnement.Volume;
                // In the "quantity" packaging mode, two elements match when their quantity per
                // parcel is equal, whatever the packaging id. Both still need a known packaging.
                critereSurEmballage = elementAPanacherCourrant.Emballage != null && item.Emballage != null && elementAPanacherCourrant.Eac.QtParColis == item.Eac.QtParColis;
                if (critereSurConditionnement && critereSurEmballage)
                {
                    listeEapCorrespondant.Add(item);
                    eapDejaTraiter.Add(item.Eac.Id);
                }
            }
        }

        private static void RegroupementCondiVolumeEtEmbalCode(List<Guid> eapDejaTraiter, List<ElementAPanahcer> lstElementAPanacher, ElementAPanahcer elementAPanacherCourrant, List<ElementAPanahcer> listeEapCorrespondant)
        {
            bool critereSurConditionnement, critereSurEmballage;
            foreach (ElementAPanahcer item in lstElementAPanacher.FindAll(eap => !eapDejaTraiter.Contains(eap.Eac.Id)))
            {
                critereSurConditionnement = elementAPanacherCourrant.Conditionnement != null && item.Conditionnement != null && elementAPanacherCourrant.Conditionnement.Volume == item.Conditionnement.Volume;
                // An empty packaging id never matches, so lines without packaging are not grouped
                // together.
                critereSurEmballage = elementAPanacherCourrant.Emballage != null && item.Emballage != null && elementAPanacherCourrant.Emballage.Id.IsEqual(item.Emballage.Id) && !elementAPanacherCourrant.Emballage.Id.IsNullOrEmpty();
                if (critereSurConditionnement && critereSurEmballage)
                {
                    listeEapCorrespondant.Add(item);
                    eapDejaTraiter.Add(item.Eac.Id);
                }
            }
        }

        private static void RegroupementCondiCode(ParamExped parametresExpeditions, List<Guid> eapDejaTraiter, List<ElementAPanahcer> lstElementAPanacher, ElementAPanahcer elementAPanacherCourrant, List<ElementAPanahcer> listeEapCorrespondant)
        {
            switch (parametresExpeditions.RegrpEmballage)
            {
                case RegrpEmballage.Sans:
                    foreach (ElementAPanahcer item in lstElementAPanacher.FindAll(eap => !eapDejaTraiter.Contains(eap.Eac.Id)))
                    {
                        // An empty container id never matches, so lines without a container are
                        // not grouped together.
                        if (elementAPanacherCourrant.Conditionnement != null && item.Conditionnement != null && elementAPanacherCourrant.Conditionnement.Id.IsEqual(item.Conditionnement.Id) && !elementAPanacherCourrant.Conditionnement.Id.IsNullOrEmpty())
                        {
                            listeEapCorrespondant.Add(item);
                            eapDejaTraiter.Add(item.Eac.Id);
                        }
                    }
                    break;
                case RegrpEmballage.Code:
                    RegroupementCondiCodeEtEmbalCode(eapDejaTraiter, lstElementAPanacher, elementAPanacherCourrant, listeEapCorrespondant);
                    break;
                case RegrpEmballage.Quantite:
                    RegroupementCondiCodeEtEmbalQuantite(eapDejaTraiter, lstElementAPanacher, elementAPanacherCourrant, listeEapCorrespondant);
                    break;
            }
        }

        private static void RegroupementCondiCodeEtEmbalQuantite(List<Guid> eapDejaTraiter, List<ElementAPanahcer> lstElementAPanacher, ElementAPanahcer elementAPanacherCourrant, List<ElementAPanahcer> listeEapCorrespondant)
        {
            bool critereSurConditionnement, critereSurEmballage;
            foreach (ElementAPanahcer item in lstElementAPanacher.FindAll(eap => !eapDejaTraiter.Contains(eap.Eac.Id)))
            {
                critereSurConditionnement = elementAPanacherCourrant.Conditionnement != null && item.Conditionnement != null && elementAPanacherCourrant.Conditionnement.Id.IsEqual(item.Conditionnement.Id) && !elementAPanacherCourrant.Conditionnement.Id.IsNullOrEmpty();
                critereSurEmballage = elementAPanacherCourrant.Emballage != null && item.Emballage != null && elementAPanacherCourrant.Eac.QtParColis == item.Eac.QtParColis;
                if (critereSurConditionnement && critereSurEmballage)
                {
                    listeEapCorrespondant.Add(item);
                    eapDejaTraiter.Add(item.Eac.Id);
                }
            }
        }

        private static void RegroupementCondiCodeEtEmbalCode(List<Guid> eapDejaTraiter, List<ElementAPanahcer> lstElementAPanacher, ElementAPanahcer elementAPanacherCourrant, List<ElementAPanahcer> listeEapCorrespondant)
        {
            bool critereSurConditionnement, critereSurEmballage;
            foreach (ElementAPanahcer item in lstElementAPanacher.FindAll(eap => !eapDejaTraiter.Contains(eap.Eac.Id)))
            {
                critereSurConditionnement = elementAPanacherCourrant.Conditionnement != null && item.Conditionnement != null && elementAPanacherCourrant.Conditionnement.Id.IsEqual(item.Conditionnement.Id) && !elementAPanacherCourrant.Conditionnement.Id.IsNullOrEmpty();
                critereSurEmballage = elementAPanacherCourrant.Emballage != null && item.Emballage != null && elementAPanacherCourrant.Emballage.Id.IsEqual(item.Emballage.Id) && !elementAPanacherCourrant.Emballage.Id.IsNullOrEmpty();
                if (critereSurConditionnement && critereSurEmballage)
                {
                    listeEapCorrespondant.Add(item);
                    eapDejaTraiter.Add(item.Eac.Id);
                }
            }
        }

        private static void RegroupementCondiSans(ParamExped parametresExpeditions, List<Guid> eapDejaTraiter, List<ElementAPanahcer> lstElementAPanacher, ElementAPanahcer elementAPanacherCourrant, List<ElementAPanahcer> listeEapCorrespondant)
        {
            switch (parametresExpeditions.RegrpEmballage)
            {
                case RegrpEmballage.Code:
                    if (elementAPanacherCourrant.Emballage != null)
                    {
                        // In this case the list is built from every element with the same
                        // packaging id, including the current one. It does not look at
                        // eapDejaTraiter and does not mark the elements it picks.
                        listeEapCorrespondant.AddRange(
                            lstElementAPanacher
                                .Where(eapa => eapa.Eac.EmballageId.IsEqual(elementAPanacherCourrant.Eac.EmballageId) 
                                            && !elementAPanacherCourrant.Eac.EmballageId.IsNullOrEmpty())
                                .ToList());
                    }
                    break;
                case RegrpEmballage.Quantite:
                    RegroupementCondiSansEtEmbalQuantite(eapDejaTraiter, lstElementAPanacher, elementAPanacherCourrant, listeEapCorrespondant);
                    break;
            }
        }

        private static void RegroupementCondiSansEtEmbalQuantite(List<Guid> eapDejaTraiter, List<ElementAPanahcer> lstElementAPanacher, ElementAPanahcer elementAPanacherCourrant, List<ElementAPanahcer> listeEapCorrespondant)
        {
            // Only elements not yet handled are considered, and each match is marked at once, so
            // it cannot join a later group.
            foreach (ElementAPanahcer item in lstElementAPanacher.FindAll(eap => !eapDejaTraiter.Contains(eap.Eac.Id)))
            {
                if (elementAPanacherCourrant.Emballage != null && item.Emballage != null && elementAPanacherCourrant.Eac.QtParColis == item.Eac.QtParColis)
                {
                    listeEapCorrespondant.Add(item);
                    eapDejaTraiter.Add(item.Eac.Id);
                }
            }
        }

        /// <summary>
        /// Savoir si les <paramref name="colisages"/> en paramètre ont une SSCC pour l'un de leur <see cref="ColisIdentite"/>.
        /// le <see cref="ColisIdentite"/> du <see cref="Colisage"/> se compose des informations :
        /// - EmItemRef
        /// - LogUnitSerial
        /// les informations étant présentes dans la table et étant différentes de la valeur par défaut
        /// on vérifie si tous les 'number suffix column' pour les tables EUCE_CLIS/EUCE_ARTCLIS énoncées
        /// dans la table des traductions sont à CLIS, unicitélogis, logis, checklogis
        /// </summary>
        /// <param name="colisages">la liste des <see cref="Colisage"/> à vérifier si ils ont une SSCC au niveau de leur <see cref="ColisIdentite"/></param>
        /// <returns><value>true</value> si colisages de la liste est une SSCC (donc possède un <see cref="ColisIdentite"/>) sinon <value>false</value></returns>
        public static bool ColisagesAvecSSCC(List<Colisage> colisages)
        {
            Requires.NotNull(colisages, "colisages");

            bool colisagesSSCC = false;
            foreach (Colisage colisage in colisages)
            {
                // Only the first identity of each parcel is checked. One parcel with a non-empty
                // identity is enough to return true.
                if (colisage.ColisIdentites.Any() && !SSCCRules.EstColisIdentiteVide(colisage.ColisIdentites.First()))
                {
                    colisagesSSCC = true;
                    break;
                }                 
            }
            return colisagesSSCC;
        }

        #endregion Public Methods

        #region Private Methodes

        /// <summary>
        /// Convertie la une ligne de document en une colection d'element à Coliser
        /// </summary>
        /// <param name="lignesDoc">Les lignes du document</param>
        /// <param name="fc">le fournisseur de colisage</param>
        /// <returns>la liste des ligne de document à traiter</returns>
        private static List<ElementAColiser> RecupererLigneDocumentAColiser(List<DocumentDetailBase> lignesDoc, FournisseurColisage fc)
        {
            List<ElementAColiser> lstEac = new List<ElementAColiser>();

            foreach (DocumentDetailBase item in lignesDoc)
            {
                // Lines with no parcel count are never packed. Among the others, a zero quantity
                // per parcel is allowed only for composite parcel products, because the other
                // computations divide by QtParColis.
                if (item.DocumentDetailInformation.NbColis > 0)
                {
                    if (item.DocumentDetailInformation.QtParColis != 0)
                    {
                        lstEac.Add(ConvertirDocumentDetailEnElementAColiser(item, fc.Produits, fc.FamArts, lignesDoc));
                    }
                    else
                    {
                        ProduitBase pdt = fc.Produits.Find(p => p.Id.IsEqual(item.Produit.ProduitId));
                        if (pdt != null && string.Equals(pdt.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE))
                        {
                            lstEac.Add(ConvertirDocumentDetailEnElementAColiser(item, fc.Produits, fc.FamArts, lignesDoc));
                        }
                    }
                }
            }
            return lstEac;
        }

        public static List<Guid> RecupererListeProduitIdACharger(List<DocumentDetailBase> lignesDoc)
        {
            Requires.NotNull(lignesDoc, "lignesDoc");

            List<Guid> produitsIds = new List<Guid>();
            foreach (DocumentDetailBase ligneDoc in lignesDoc)
            {
                // This keeps the same lines that RecupererLigneDocumentAColiser needs to look up
                // as products: a parcel count and no quantity per parcel. Products can appear more
                // than once, because duplicates are not removed.
                if (ligneDoc.DocumentDetailInformation.NbColis != 0 && ligneDoc.DocumentDetailInformation.QtParColis == 0)
                {
                    produitsIds.Add(ligneDoc.Produit.ProduitId);
                }
            }
            return produitsIds;
        }

        /// <summary>
        /// Colise un element à coliser un à un
        /// </summary> 
        /// <returns>Le colisage</returns>
        private static Colisage ColiserElementAColiser(ElementAColiser elementAColiser, ParamExped pExped, ref int nrColisCourant, out bool resteColisAFaire)
        {
            Colisage colisage;
            // Makes one full parcel line covering nbColis identical parcels and takes their
            // quantity off the element. Example: Quantite 25, QtParColis 6 gives 4 parcels, and 25
            // - 4 × 6 = 1 unit is left for mixing.
            int nbColis = CalculerNbColis(elementAColiser, out bool forcerColisage);

            if (nbColis != 0 || forcerColisage)
            {
                Guid colisageDetailId = Guid.NewGuid();
                List<ColisageDetail> colisageDetails_local = new List<ColisageDetail>()
                {
                    CreeColisageDetail(
                        colisageDetailId,
                        forcerColisage ? elementAColiser.Quantite : elementAColiser.QtParColis,
                        elementAColiser.ProduitId,
                        elementAColiser.LotId,
                        elementAColiser.LibSubst,
                        elementAColiser.DocDetailId,
                        elementAColiser.PoidsBrut,
                        elementAColiser.PoidsNet,
                        elementAColiser.GTIN,
                        elementAColiser.ConditionnementId,
                        elementAColiser.Volume,
                        elementAColiser.QuantiteEq75,
                        elementAColiser.DLUO,
                        elementAColiser.DLC,
                        elementAColiser.LibarId,
                        elementAColiser.ArtAssEnId,
                        elementAColiser.NrOrdre,
                        true)
                };
                // Palette parcels are locked against editing. Other full parcels can be edited.
                var estModifiable = string.Equals(elementAColiser.TypeComposition, DocumentCst.TypeCompositionLigne.Palette) ? false : true;
                colisage = CreeColisage(
                    colisageDetailId,
                    new List<ColisIdentite>(),
                    colisageDetails_local,
                    elementAColiser.DocumentId,
                    elementAColiser.EmballageId,
                    false,
                    estModifiable,
                    Guid.Empty,
                    nbColis,
                    nrColisCourant + 1,
                    nrColisCourant + 1 + nbColis - 1,
                    new List<PalettisationDetail>(),
                    pExped.RegrpCondi,
                    pExped.RegrpEmballage,
                    elementAColiser.CapaciteTheorique,
                    elementAColiser.TareEmballage);
                nbColis = 0;
                elementAColiser.Quantite -= forcerColisage ? elementAColiser.Quantite : (colisage.NbColis * elementAColiser.QtParColis);
                nrColisCourant = colisage.NrFin;
            }
            else
            {
                colisage = null;
            }

            // After a parcel is made, nbColis has been set back to 0, and when no parcel is made
            // it was already 0.
            resteColisAFaire = nbColis == 0 ? false : true;

            return colisage;
        }

        /// <summary>
        /// Construit le detail de colisage à partir des valeurs définies en entrées
        /// </summary>
        public static ColisageDetail CreeColisageDetail(Guid colisageDetailId, Guid colisageId, double qtParColis, Guid? produitId, Guid? lotId, string libSubst, Guid? docDetailId, double poidsBrut, double poidsNet, string gTIN, Guid conditionnementId, decimal? volume, decimal? quantiteEq75, DateTime? dLUO, DateTime? dLC, int libarId, int? artAssEnId, int nrOrdre, bool doitMultiplierParQtParCoils)
        {
            ColisageDetail colisageDetail_local = new ColisageDetail();
            colisageDetail_local.Id = colisageDetailId;
            colisageDetail_local.ColisageId = colisageId;
            colisageDetail_local.QtParColis = qtParColis;
            colisageDetail_local.ProduitId = produitId;
            colisageDetail_local.LotId = lotId;
            colisageDetail_local.LibSubst = libSubst;
            colisageDetail_local.DocDetailId = docDetailId;
            // With the flag on, the per-unit weights, volume and 75 cl equivalent are scaled by
            // the quantity. Example: 1.2 kg gross for each of 6 units gives 7.2 kg. With the flag
            // off, the values are stored as given.
            if (doitMultiplierParQtParCoils)
            {
                colisageDetail_local.PoidsBrut = poidsBrut * qtParColis;
                colisageDetail_local.PoidsNet = poidsNet * qtParColis;
                if (volume != null)
                {
                    // Convert.ToDecimal on the double quantity can throw OverflowException for
                    // values outside the decimal range.
                    colisageDetail_local.Volume = volume * Convert.ToDecimal(qtParColis);
                }
                if (quantiteEq75 != null)
                {
                    colisageDetail_local.QuantiteEq75 = quantiteEq75 * Convert.ToDecimal(qtParColis);
                }
            }
            else
            {
                colisageDetail_local.PoidsBrut = poidsBrut;
                colisageDetail_local.PoidsNet = poidsNet;
                colisageDetail_local.Volume = volume;
                colisageDetail_local.QuantiteEq75 = quantiteEq75;
            }
            colisageDetail_local.GTIN = gTIN;
            colisageDetail_local.ConditionnementId = conditionnementId;
            colisageDetail_local.DLUO = dLUO;
            colisageDetail_local.DLC = dLC;
            colisageDetail_local.LibarId = libarId;
            colisageDetail_local.ArtAssEnId = artAssEnId;
            colisageDetail_local.NrOrdre = nrOrdre;

            return colisageDetail_local;
        }

        /// <summary>
        /// Construit le detail de colisage à partir des valeurs définies en entrées
        /// </summary>
        public static ColisageDetail CreeColisageDetail(Guid colisageId, double qtParColis, Guid? produitId, Guid? lotId, string libSubst, Guid? docDetailId, double poidsBrut, double poidsNet, string gTIN, Guid conditionnementId, decimal? volume, decimal? quantiteEq75, DateTime? dLUO, DateTime? dLC, int libarId, int? artAssEnId, int nrOrdre, bool doitMultiplierParQtParCoils)
        {
            // Overload that makes a fresh Guid for the detail. Here the first Guid is the parent
            // parcel id, not the detail id.
            return CreeColisageDetail(Guid.NewGuid(), colisageId, qtParColis, produitId, lotId, libSubst, docDetailId, poidsBrut, poidsNet, gTIN, conditionnementId, volume, quantiteEq75, dLUO, dLC, libarId, artAssEnId, nrOrdre, doitMultiplierParQtParCoils);
        }

        /// <summary>
        /// Construit un colisage à partir des valeurs définies en entrées
        /// </summary>
        /// <param name="capaciteTheorique">correspond à la quantité max de produit par caisse autorisée</param>
        public static Colisage CreeColisage(Guid id, List<ColisIdentite> colisIdentites, List<ColisageDetail> colisageDetail, Guid documentId, Guid emballageId, bool estColisageManuel, bool estModifiable, Guid expeditionId, int nbColis, int nrDebut, int nrFin, List<PalettisationDetail> palettisationDetail, RegrpCondi regrpCondi, RegrpEmballage regrpEmballage, double capaciteTheorique, decimal tareEmballage)
        {
            Colisage colisage_local = new Colisage();
            // Identities and palette details are copied only when the list has entries. The target
            // collections are expected to exist already on a new Colisage.
            if (!colisIdentites.IsNullOrEmpty())
            {
                colisage_local.ColisIdentites.AddRange(colisIdentites);
            }
            colisage_local.Details.AddRange(colisageDetail);
            colisage_local.DocumentId = documentId;
            colisage_local.EmballageId = emballageId;
            colisage_local.EstColisageManuel = estColisageManuel;
            colisage_local.EstModifiable = estModifiable;
            colisage_local.ExpeditionId = expeditionId;
            colisage_local.Id = id;
            colisage_local.NbColis = nbColis;
            colisage_local.NrDebut = nrDebut;
            colisage_local.NrFin = nrFin;
            if (!palettisationDetail.IsNullOrEmpty())
            {
                colisage_local.PalettisationDetails.AddRange(palettisationDetail);
            }
            colisage_local.RegrpCondi = regrpCondi;
            colisage_local.RegrpEmballage = regrpEmballage;
            colisage_local.CapaciteTheorique = capaciteTheorique;
            colisage_local.TareEmballage = tareEmballage;

            return colisage_local;
        }

        /// <summary>
        /// Calcul le nb de colis auquel on va mettre un conditionnment max d'un produit
        /// </summary>
        private static int CalculerNbColis(ElementAColiser element, out bool forcerColisage)
        {
            int nbColis = 0;
            forcerColisage = false;
            if (element.QtParColis != 0)
            {
                // Truncation keeps only whole parcels. Example: 25 / 6 gives 4.
                nbColis = Convert.ToInt32(Math.Truncate(element.Quantite / element.QtParColis));
                // A palette with less than one full parcel is still packed as one parcel with its
                // partial quantity. Example: Quantite 3 and QtParColis 6 give nbColis 1 and forced
                // packing.
                if (string.Equals(element.TypeComposition, DocumentCst.TypeCompositionLigne.Palette) && element.Quantite != 0 && element.Quantite < element.QtParColis)
                {
                    forcerColisage = true;
                    if (nbColis == 0)
                    {
                        nbColis = 1;
                    }
                }
            }
            return nbColis;
        }

        /// <summary>
        /// convertie une ligne de document détail en element à coliser
        /// </summary>
        /// <param name="ligneDeDoc">la ligne de document détail qui va servir de référence</param>
        /// <param name="produits">la liste des produits nécessaires au colisage</param>
        /// <param name="familles">La liste des famille d'articles nécessaire au colisage</param>
        private static ElementAColiser ConvertirDocumentDetailEnElementAColiser(DocumentDetailBase ligneDeDoc, List<ProduitBase> produits, List<FamArt> familles, List<DocumentDetailBase> lignesDoc)
        {
            // Only article lines are turned into elements. Any other line type gives null.
            if (ligneDeDoc.TypeLigne == DocumentCst.TypeDocumentDetailEnum.Ligne)
            {
                // produit
                ProduitBase pdt = RecupererProduitDepuisListe(produits, ligneDeDoc.Produit.ProduitId);

                ElementAColiser elementAColiser_local = new ElementAColiser
                {
                    Id = Guid.NewGuid(),
                    DocDetailId = ligneDeDoc.Id,
                    DocumentId = ligneDeDoc.DocumentId,
                    EmballageId = ligneDeDoc.DocumentDetailInformation.EmballageId.GetValueOrDefault(),
                    NrOrdre = ligneDeDoc.DocumentDetailInformation.NrOrdre,
                    ConditionnementId = ligneDeDoc.DocumentDetailInformation.ConditionnementId.GetValueOrDefault(),
                    LotId = ligneDeDoc.Produit.LotId,
                    NbColis = ligneDeDoc.DocumentDetailInformation.NbColis,
                    ProduitId = ligneDeDoc.Produit.ProduitId,
                    Quantite = ligneDeDoc.DocumentDetailInformation.Quantite,
                    QtParColis = ligneDeDoc.DocumentDetailInformation.QtParColis,
                    TypeComposition = ligneDeDoc.DocumentDetailInformation.TypeComposition
                };

                // The capacity is set once, when the element is built. A composite parcel holds
                // exactly 1 unit, and any other product holds its QtParColis.
                AffecationCapaciteTheorique(pdt, elementAColiser_local);
                AffecationVolume(ligneDeDoc, elementAColiser_local);
                elementAColiser_local.DLC = ligneDeDoc.Produit.DLC;
                elementAColiser_local.DLUO = ligneDeDoc.Produit.DLUO;
                elementAColiser_local.LibarId = ligneDeDoc.DocumentDetailInformation.LibarId;
                elementAColiser_local.ArtAssEnId = ligneDeDoc.DocumentDetailInformation.ArtAssEnId;
                if (elementAColiser_local.Volume != null)
                {
                    // The 75 cl equivalent is computed from the per-unit volume. For non-wine
                    // families it is reset to 0 below.
                    elementAColiser_local.QuantiteEq75 = StockRules.ConvVolumeEnLVersEqu75(elementAColiser_local.Volume.Value);
                }

                CalculPoidsArticlesNonComposee(ligneDeDoc, produits, elementAColiser_local);
                elementAColiser_local.GTIN = ligneDeDoc.Produit.GTIN;
                if (pdt != null)
                {
                    // d'après "P_RDD_CREATION_MOU_PAL" nous savons que
                    // un colis composé est forcément unitaire donc ce qui est poids ligne se trouve dire le poids du colisé
                    // de plus en UI le poids est en qt+
                    if (string.Equals(pdt.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE))
                    {
                        // For a composite parcel, the line weights cover all its parcels, so
                        // dividing by NbColis gives the weight of one parcel. NbColis is greater
                        // than 0 for lines coming from RecupererLigneDocumentAColiser.
                        elementAColiser_local.PoidsBrut = ligneDeDoc.DocumentDetailInformation.PoidsBrut / elementAColiser_local.NbColis;
                        elementAColiser_local.PoidsNet = ligneDeDoc.DocumentDetailInformation.PoidsNet / elementAColiser_local.NbColis;
                    }
                    if (pdt.ProduitCaracteristique.FamilleId != null)
                    {
                        FamArt fam = RecupererFamilleDepuisListe(familles, pdt.ProduitCaracteristique.FamilleId.Value);

                        if (fam != null)
                        {
                            if (!string.Equals(fam.TypeFamArt, ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL))
                            {
                                elementAColiser_local.QuantiteEq75 = 0;

                                if (string.Equals(pdt.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE))
                                {
                                    // Règle spéciale des colis composés : on somme tout les produits actuellement dans le colis composé
                                    foreach (DocumentDetailBase ddb in from ddb in lignesDoc
                                                                       where
                                                                       ddb.DocumentDetailInformation.NrLigneParent == ligneDeDoc.NrLigne
                                                                       select ddb)
                                    {
                                        if (ddb.DocumentDetailInformation.Volume != null)
                                        {
                                            ProduitBase pdtCompose = RecupererProduitDepuisListe(produits, ddb.Produit.ProduitId);
                                            if (pdtCompose != null)
                                            {
                                                if (pdtCompose.ProduitCaracteristique.FamilleId != null)
                                                {
                                                    FamArt famCompose = RecupererFamilleDepuisListe(familles, pdtCompose.ProduitCaracteristique.FamilleId.Value);
                                                    if (famCompose != null && string.Equals(famCompose.TypeFamArt, ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL))
                                                    {
                                                        if (ddb.DocumentDetailInformation.Quantite > 0)
                                                        {
                                                            elementAColiser_local.QuantiteEq75 += StockRules.ConvVolumeEnLVersEqu75(ddb.DocumentDetailInformation.Volume.Value / Convert.ToDecimal(ligneDeDoc.DocumentDetailInformation.NbColis));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // A total of zero is stored as null, so that non-wine elements
                                // carry no 75 cl equivalent at all rather than a zero.
                                if (elementAColiser_local.QuantiteEq75 == 0)
                                {
                                    elementAColiser_local.QuantiteEq75 = null;
                                }
                            }

                            // The replacement label is set only when the product's family is
                            // found. Otherwise LibSubst is left unset.
                            AffectationLibelleSubstitution(pdt, elementAColiser_local, fam, ligneDeDoc);
                        }
                    }
                }
                return elementAColiser_local;
            }
            return null;
        }

        private static void AffecationVolume(DocumentDetailBase ligneDeDoc, ElementAColiser eac)
        {
            // Volume is per unit when there is a quantity, otherwise per parcel. Example: 9 L for
            // 12 units gives 0.75 L. Without a line volume, it stays unset.
            if (ligneDeDoc.DocumentDetailInformation.Volume != null && eac.Quantite > 0)
            {
                eac.Volume = ligneDeDoc.DocumentDetailInformation.Volume / Convert.ToDecimal(eac.Quantite);
            }
            else if (ligneDeDoc.DocumentDetailInformation.Volume != null && eac.NbColis > 0)
            {
                eac.Volume = ligneDeDoc.DocumentDetailInformation.Volume / Convert.ToDecimal(eac.NbColis);
            }
        }

        /// <summary>
        /// Détermine la capacité théorique que l'on va affcter à l'element à colisé <paramref name="eac"/> en fonction 
        /// de si le produit parent lié aux <paramref name="eac"/> est un colis composé ou non.<br/>
        /// Étant donné que l'on parle ici de caracteristique théorique. C'est uniquement la première fois 
        /// que l'element est initialisé que la fonction est appelée. <br/>
        /// Dans le cas d'un colis composé la capacité sera de <value>1</value>.<br/>
        /// Dans le cas d'un simple produit, la capacité théroique est égale à sa quantité par caisse.
        /// </summary>
        /// <param name="pdt">Le produit parent aux <paramref name="eac"/></param>
        /// <param name="eac">l'element à coliser en cours de traitement</param>
        private static void AffecationCapaciteTheorique(ProduitBase pdt, ElementAColiser eac)
        {
            if ((pdt != null) && string.Equals(pdt.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE))
            {
                eac.CapaciteTheorique = 1;
            }
            else
            {
                eac.CapaciteTheorique = eac.QtParColis;
            }
        }

        /// <summary>
        /// Défini le libellé qui va être mis dans <paramref name="eac"/> (<see cref="ElementAColiser"/>).<br/>
        /// L'objet de ce traitement est d'avoir en valeur par défaut <br/> 
        /// pour le substitut du produit celui définit en base (s'il n'est pas à <value>NULL</value>).
        /// Si <value>NULL</value> on prendra le libellé saisit en ligne dans le document, <br/>
        /// enfin si celui ci est nul ou pas renseigné sur la ligne cela indique que on 
        /// n'as pas de lot rattaché à la ligne, donc on viendra récupérer le libellé du produit directement.
        /// </summary>
        /// <param name="pdt">le produit à traiter pour récupérer son substitut</param>
        /// <param name="eac">L'element que l'on est en train de traiter (issue d'un <see cref="DocumentDetailBase"/>)</param>
        /// <param name="famille">La famille d'articles du produit de <paramref name="eac"/></param>
        /// <param name="ddb">Le <see cref="DocumentDetailBase"/> nous servant à récupèrer les informations voulus</param>
        private static void AffectationLibelleSubstitution(ProduitBase pdt, ElementAColiser eac, FamArt famille, DocumentDetailBase ddb)
        {
            // Label order: the family's replacement label, then the long line description (RTF
            // turned into text with line tags), then the product's short label.
            if (!string.IsNullOrEmpty(famille.LibSubst))
            {
                eac.LibSubst = famille.LibSubst;
                return;
            }
            if ((ddb != null) && (ddb.DocumentDetailInformation != null) && !string.IsNullOrEmpty(ddb.DocumentDetailInformation.DesignationLongueLigne))
            {
                if (RTFHelper.IsRtf(ddb.DocumentDetailInformation.DesignationLongueLigne))
                {
                    eac.LibSubst = RTFHelper.RTFToTextWithLineTags(ddb.DocumentDetailInformation.DesignationLongueLigne);
                    return;
                }
                else
                {
                    eac.LibSubst = ddb.DocumentDetailInformation.DesignationLongueLigne;
                    return;
                }
            }
            eac.LibSubst = pdt.LibCourt;
        }

        private static void CalculPoidsArticlesNonComposee(DocumentDetailBase ligneDeDoc, List<ProduitBase> produits, ElementAColiser eac)
        {
            ProduitBase embDoc = null;
            if (ligneDeDoc.DocumentDetailInformation.EmballageId != null)
            {
                embDoc = RecupererProduitDepuisListe(produits, ligneDeDoc.DocumentDetailInformation.EmballageId.Value);
            }

            decimal tareColis = 0;
            if (embDoc != null)
            {
                // The packaging tare is counted once per parcel. Example: a tare of 0.5 with 2
                // parcels gives 1 to subtract from the line's gross weight.
                tareColis = embDoc.ProduitInfos.Tare * ligneDeDoc.DocumentDetailInformation.NbColis;
                eac.TareEmballage = embDoc.ProduitInfos.Tare;
            }
            else
            {
                eac.TareEmballage = 0;
            }

            // Weights are divided only when there is a quantity per parcel, a non-zero line weight
            // and a positive quantity. Otherwise they keep their previous value. Example: (30 - 1)
            // / 12 gives about 2.42 kg gross per unit.
            if (eac.QtParColis != 0 && ligneDeDoc.DocumentDetailInformation.PoidsBrut != 0 && eac.Quantite > 0)
            {
                eac.PoidsBrut = (ligneDeDoc.DocumentDetailInformation.PoidsBrut - Convert.ToDouble(tareColis)) / eac.Quantite;
            }

            if (eac.QtParColis != 0 && ligneDeDoc.DocumentDetailInformation.PoidsNet != 0 && eac.Quantite > 0)
            {
                eac.PoidsNet = ligneDeDoc.DocumentDetailInformation.PoidsNet / eac.Quantite;
            }

            // il se peut que la division tombe sur 0/0 ce qui renvoi "infinity"
            // pour des raisons d'affichage (mémoire mais surtout pour que le texte des étiquettes ne boug pas)
            // je retire à la main ces valeurs "racistes"
            if (double.IsInfinity(eac.PoidsBrut))
            {
                eac.PoidsBrut = 0;
            }
            if (double.IsInfinity(eac.PoidsNet))
            {
                eac.PoidsNet = 0;
            }
        }

        public static ProduitBase RecupererProduitDepuisListe(List<ProduitBase> lstPdt, Guid pdtId)
        {
            // When the list holds duplicates, the first product with the id is returned, and null
            // when there is none.
            List<ProduitBase> lstPdtTrouves = lstPdt.Where(pdt => pdt.Id.IsEqual(pdtId)).ToList();

            return lstPdtTrouves.Any()
                ? lstPdtTrouves.First()
                : null;
        }

        private static FamArt RecupererFamilleDepuisListe(List<FamArt> lstFam, Guid famId)
        {
            List<FamArt> lstFamTrouvees = lstFam.Where(fam => fam.Id.IsEqual(famId)).ToList();

            return lstFamTrouvees.Any()
                ? lstFamTrouvees.First()
                : null;
        }

        /// <summary>
        /// Renseigne les listes passées en paramêtre avec les informations contenu dans les <paramref name="documentsBase"/>
        /// </summary>
        public static void RenseignerListePourFournisseurColisage(List<Guid> lstPdts, List<Guid> lstEmballages, List<Guid> lstConditionnements, List<DocumentBase> documentsBase)
        {
            Requires.NotNull(documentsBase, "documentsBase");
            Requires.NotNull(lstEmballages, "lstEmballages");
            Requires.NotNull(lstConditionnements, "lstConditionnements");
            Requires.NotNull(lstPdts, "lstPdts");

            // HashSets remove duplicates across all documents before the results go into the
            // caller's lists. The caller's lists are only added to, never cleared.
            HashSet<Guid> produitsIds = new HashSet<Guid>();
            HashSet<Guid> emballageIds = new HashSet<Guid>();
            HashSet<Guid> conditionnementIds = new HashSet<Guid>();

            foreach (DocumentBase doc in documentsBase)
            {
                // on recense les td_idg présents dans les lignes
                foreach (DocumentDetailBase ligne in doc.Lignes)
                {
                    // idem pour les emballages
                    if (ligne.DocumentDetailInformation.EmballageId != null)
                    {
                        if (!ligne.DocumentDetailInformation.EmballageId.Value.IsNullOrEmpty())
                        {
                            emballageIds.Add(ligne.DocumentDetailInformation.EmballageId.Value);
                            // A packaging is itself a product, so its id also goes into the
                            // product list. CalculPoidsArticlesNonComposee looks up its tare
                            // there.
                            produitsIds.Add(ligne.DocumentDetailInformation.EmballageId.Value);
                        }
                    }
                    if (ligne.DocumentDetailInformation.ConditionnementId != null)
                    {
                        conditionnementIds.Add(ligne.DocumentDetailInformation.ConditionnementId.Value);
                    }
                    if (ligne.Produit != null)
                    {
                        produitsIds.Add(ligne.Produit.ProduitId);
                    }
                }
            }

            lstEmballages.AddRange(emballageIds);
            lstConditionnements.AddRange(conditionnementIds);
            lstPdts.AddRange(produitsIds);
        }

        /// <summary>
        /// Verifie que tout les colisages à l'intérieur de la liste <paramref name="colisages"/> <br/>
        /// on le même parametrage ***concernant les regroupements (RegrpCondi / RegrpEmballage)***.<br/>
        /// Uniquement utilisé pour décider si il est possible ou non de regrouper les colis en ces colis parents.
        /// </summary>
        /// <param name="colisages">Liste des <see cref="Colisage"/> à controler</param>
        /// <returns><value>true</value> si tout les colisages possèdent le même paramétrage de regroupement (RegrpCondi / RegrpEmballage).<br/>
        /// Sinon <value>false</value>.</returns>
        public static bool VerifierParametrageIdentiqueColisage(List<Colisage> colisages)
        {
            Requires.NotNull(colisages, "colisages");

            // An empty list counts as having identical settings.
            if (colisages.Any())
            {
                RegrpCondi regrpCondi = colisages.First().RegrpCondi;
                RegrpEmballage regrpEmballage = colisages.First().RegrpEmballage;

                foreach (Colisage colisage in colisages)
                {
                    if (colisage.RegrpEmballage != regrpEmballage || colisage.RegrpCondi != regrpCondi)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Rassemble les éléments en fonction des lignes de documents 
        /// (utilisé pour la dispatch pour avoir toutes les colisages à dispatcher)
        /// </summary>
        /// <param name="elements"><see cref="List&lt;ElementAColiser&gt;"/></param>
        public static void RegrouperElementAColiserParLigneDeDoc(List<ElementAColiser> elements)
        {
            // The first element seen for a document line takes in the quantities of the other
            // elements of that line, and those others are then removed. Example: three elements of
            // 2, 3 and 1 for one line leave a single element with 6.
            HashSet<Guid> elementsAColiserDejaTraite = new HashSet<Guid>();

            foreach (ElementAColiser item in elements)
            {
                if (!elementsAColiserDejaTraite.Contains(item.Id))
                {
                    foreach (ElementAColiser elms in elements.Where(eac => eac.DocDetailId.IsEqual(item.DocDetailId) && !eac.Id.IsEqual(item.Id)))
                    {
                        item.Quantite += elms.Quantite;
                        elementsAColiserDejaTraite.Add(elms.Id);
                    }
                }
            }

            elements.RemoveAll(elms => elementsAColiserDejaTraite.Contains(elms.Id));
        }

        #endregion Private Methodes

        #region Tri des colisages et de leur détail

        /// <summary>
        /// Réalise le triage de la liste <paramref name="colisages"/>.
        /// 
        /// La liste des <see cref="Colisage"/> est triée se façons successives :
        /// * on trie d'abord par leur <see cref="Colisage.NrDebut"/> croissant.
        /// * on re-trie encore par leur <see cref="Colisage.Id"/> en cas de <see cref="Colisage.NrDebut"/> égaux.
        /// 
        /// Pour les <paramref name="colisages"/> qui ont plus d'un <see cref="Colisage.Details"/> un triage supplémentaire est appliqué.
        /// Il permet de trier la liste des <see cref="ColisageDetail"/> par leurs <see cref="ColisageDetail.NrOrdre"/> croissant.
        /// </summary>
        /// <param name="colisages">la liste des colis à trier</param>
        public static void TrierColisage(List<Colisage> colisages)
        {
            // Id breaks ties between parcels with the same first number, so the order stays the
            // same from one run to the next.
            var colisagesTries = colisages
                .OrderBy(cl => cl.NrDebut)
                .ThenBy(cl => cl.Id)
                .ToList();

            List<ColisageDetail> colisageDetailTries = null;

            #region tri des ColisageDetail

            // Tri de la collection des colisages details pour les colis (Colisage)
            // contenant plus d'un Details pour ceux ayant qu'un seul colisage detail
            // il y a inutilité de trier sur ce seul element
            foreach (Colisage colisage in colisagesTries.FindAll(c => c.Details.Count > 1))
            {
                colisageDetailTries = colisage.Details
                    .OrderBy(cld => cld.NrOrdre)
                    .ToList();
                colisage.Details.Clear();
                colisage.Details.AddRange(colisageDetailTries);
            }

            #endregion tri des ColisageDetail

            // clear puis ajout pour avoir le tri renvoyé dans la liste
            colisages.Clear();
            colisages.AddRange(colisagesTries);
        }

        /// <summary>
        /// Same parcel order as TrierColisage, using ColisageId as the tie-break. The details are
        /// not sorted here.
        /// </summary>
        public static void TrierColisageUI(List<ColisageUIInterop> colisages)
        {
            var colisagesTries = colisages
                   .OrderBy(cl => cl.NrDebut)
                   .ThenBy(cl => cl.ColisageId)
                   .ToList();

            // clear puis ajout pour avoir le tri renvoyé dans la liste
            colisages.Clear();
            colisages.AddRange(colisagesTries);
        }

        #endregion Tri des colisages et de leur détail
    }
}
