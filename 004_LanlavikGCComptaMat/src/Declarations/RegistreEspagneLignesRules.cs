// Missing from the first commit, written from its callers (part 014's RegistreEspagneStreamingService, for part 005's Spanish
// agricultural and customs register exports): the lines of a Spanish warehouse's registers (DrmEspXML) worked out from its
// non-cancelled excise movement lines. What the code shows:
// - a line's register is its RegistreId, the first commit's codes of the Spanish registers (ParametreCst.Registre: CVMP raw
//   material, CVELA elaboration, CVPF finished product, AGRMB bottling, AGRES entries/exits, AGRPO oenological practices;
//   part 014's DocumentDAL moves lines between these and their forecast codes CVPFP, AGMBP, AGESP, AGPOP, which are not in a register);
// - grapes and musts are the derived products RAIS and MOUT (ParametreCst.ProduitDerive), grapes counted by quantity (double, as
//   the registers' grape columns), musts and wines by volume (decimal, as their litre columns); a wine line has no derived product;
// - the colour is the wine's CouleurId (ParametreCst.CouleurCode ROUGE / BLANC);
// - the direction travels as the data value of MvtComptaMatSens (SensLib, read back by the screen with GetValueOfEnum), the
//   derived product as its data value, the movement type as the resource text of TypeMvtRegistreId (the screen compares it so);
// - the vintage is the code of the line's MillesimeId (the vintages MillesimeService.ChargerMillesime reads);
// - the supplier/recipient is the movement's third party (the screen reads its name and tax number from it), the document the
//   one whose MvtComptaMatId is the movement's (GCGestCom.Document), its type label from DRMEspRules.DonnerTypeDocumentRegistreAgri;
// - the entries/exits register's opening stocks are added to by the lines in the template: its quantities are signed (exits
//   negative); the customs registers carry entries and exits apart with a running stock from the lines before the period.
// - pure alcohol is degree x volume, as the first commit's DematerialisationRules works out a DRM line's (VolAPEntree/Sortie).
// Chosen where no file shows more: a colour other than red counts as white only when it is BLANC (other colours fill no
// colour column); the filter keeps the period's end at DateFinFiltre when earlier, the lines of the chosen wines, and entries
// or exits alone when one of the two is ticked (the running stocks still count every line).
// - the zone is the wine's wine-growing zone (VinAlc.ZoneViticoleId, a column of GCComptaMat.VinAlc as the first commit's
//   VinAlcBaseRGIteration names it), the grape variety the wine's (VinAlc.CepageId, its label in GCComptaMat.Cepage, the
//   variety VinAlcRules asks of a wine kept apart by variety), both where the line has a wine.
// Left empty, no file showing their source among what is read: tank (Cuve, VinMoutCuve: a movement line keeps no tank, its
// container TypeContenantId being a kind; the cellar's MvtComptaMatCuverie, set by 013's transformations, holds no tank and
// is written by no DAL), destination, DAA, total degree, Cuvee, the oenological unit, dose and wine/must of an oenological practice.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>The document a movement was written from (GCGestCom.Document): its id, type code and number.</summary>
    public class DocumentRegistreEsp
    {
        public Guid Id { get; set; }

        public string TypeDocument { get; set; }

        public string NrDocument { get; set; }
    }

    /// <summary>The lines of the Spanish registers, worked out from the warehouse's excise movement lines.</summary>
    public static class RegistreEspagneLignesRules
    {
        private sealed class Contexte
        {
            public Dictionary<Guid, VinAlc> Vins;
            public Dictionary<Guid, string> Millesimes;
            public IDictionary<Guid, DocumentRegistreEsp> Documents;
            public DateTime Debut;
            public DateTime Fin;
            public FiltreRegistreEsp Filtre;
        }

        /// <summary>The registers asked for (registres) of the lines dated from dateDebut to dateFin, with their opening stocks.</summary>
        public static DrmEspXML Construire(IEnumerable<MvtComptaMatDetail> lignes, IEnumerable<VinAlc> vinsAlc, IDictionary<Guid, DocumentRegistreEsp> documents,
            DateTime dateDebut, DateTime dateFin, DeclarationCst.RegistreEspagne registres, FiltreRegistreEsp filtre, IEnumerable<Millesime> millesimes = null)
        {
            Requires.NotNull(lignes, nameof(lignes));
            var contexte = new Contexte
            {
                Vins = (vinsAlc ?? Enumerable.Empty<VinAlc>()).GroupBy(v => v.Id).ToDictionary(g => g.Key, g => g.First()),
                Documents = documents ?? new Dictionary<Guid, DocumentRegistreEsp>(),
                Millesimes = (millesimes ?? Enumerable.Empty<Millesime>()).GroupBy(m => m.Id).ToDictionary(g => g.Key, g => g.First().Code),
                Debut = dateDebut.Date,
                Fin = dateFin.Date,
                Filtre = filtre,
            };
            if (filtre != null && filtre.DateFinFiltre != default(DateTime) && filtre.DateFinFiltre.Date >= contexte.Debut && filtre.DateFinFiltre.Date < contexte.Fin)
            {
                contexte.Fin = filtre.DateFinFiltre.Date;
            }
            List<MvtComptaMatDetail> toutes = lignes.Where(l => l.Dt.Date <= contexte.Fin && GardeVin(l, filtre)).ToList();

            var drmEsp = new DrmEspXML();
            if (Demande(registres, DeclarationCst.RegistreEspagne.DouaneMatierePremiere))
            {
                drmEsp.RegDouMatierePremiere = MatierePremiere(Du(toutes, ParametreCst.Registre.MatierePremiere), contexte);
            }
            if (Demande(registres, DeclarationCst.RegistreEspagne.DouaneElaboration))
            {
                drmEsp.RegDouElaboration = Elaboration(Du(toutes, ParametreCst.Registre.ProcessusElaboration), contexte);
            }
            if (Demande(registres, DeclarationCst.RegistreEspagne.DouaneProduitFini))
            {
                drmEsp.RegDouProduitFini = ProduitFini(Du(toutes, ParametreCst.Registre.ProduitFini), contexte);
            }
            if (Demande(registres, DeclarationCst.RegistreEspagne.AgriMiseEnBouteille))
            {
                drmEsp.RegAgriMiseEnBouteille = MiseEnBouteille(Du(toutes, ParametreCst.Registre.AgricoleMiseBt), contexte);
            }
            if (Demande(registres, DeclarationCst.RegistreEspagne.AgriPratiqueOeno))
            {
                drmEsp.RegAgriPratOenologique = PratiqueOeno(Du(toutes, ParametreCst.Registre.AgricolePratiqueOeno), contexte);
            }
            if (Demande(registres, DeclarationCst.RegistreEspagne.AgriES))
            {
                drmEsp.RegAgriES = EntreesSorties(Du(toutes, ParametreCst.Registre.AgricoleES), contexte);
            }
            return drmEsp;
        }

        #region Registres douane

        private static RegDouMatierePremiereXML MatierePremiere(List<MvtComptaMatDetail> lignes, Contexte contexte)
        {
            var registre = new RegDouMatierePremiereXML { LigneDeclaration = new List<RegLigneDouMatPremXML>() };
            foreach (MvtComptaMatDetail ligne in Avant(lignes, contexte))
            {
                if (EstRaisin(ligne))
                {
                    registre.StockRaisinIni += Signe(ligne) * ligne.Quantite;
                }
                else
                {
                    registre.StockLitreMoutIni += Signe(ligne) * ligne.Volume;
                }
            }
            double stockRaisin = registre.StockRaisinIni;
            decimal stockMout = registre.StockLitreMoutIni;
            foreach (MvtComptaMatDetail ligne in Periode(lignes, contexte))
            {
                bool entree = Sens(ligne) != ParametreCst.MvtComptaMatSens.Sortie;
                var item = new RegLigneDouMatPremXML
                {
                    DateDeclaration = ligne.Dt,
                    TypeMouvement = TypeMouvement(ligne),
                    Produit = Produit(ligne, contexte),
                    ProduitDeriveId = ligne.ProduitDeriveId,
                    Couleur = Vin(ligne, contexte)?.CouleurId,
                    Cepage = Cepage(Vin(ligne, contexte)),
                    FourDestId = ligne.MvtComptaMat?.TiersId ?? Guid.Empty,
                    DocType = DocType(ligne, contexte),
                    DocNumero = DocNumero(ligne, contexte),
                    Degre = ligne.Degre,
                    SensLib = ligne.MvtComptaMatSensId,
                    Observation = ligne.MvtComptaMat?.Observations,
                };
                if (EstRaisin(ligne))
                {
                    item.EntreeRaisin = entree ? ligne.Quantite : 0;
                    item.SortieRaisin = entree ? 0 : ligne.Quantite;
                }
                else
                {
                    item.EntreeMout = entree ? ligne.Volume : 0;
                    item.SortieMout = entree ? 0 : ligne.Volume;
                }
                stockRaisin += item.EntreeRaisin - item.SortieRaisin;
                stockMout += item.EntreeMout - item.SortieMout;
                item.StockRaisin = stockRaisin;
                item.StockLitreMout = stockMout;
                Ajouter(registre.LigneDeclaration, item, ligne, contexte);
            }
            return registre;
        }

        private static RegDouElaborationXML Elaboration(List<MvtComptaMatDetail> lignes, Contexte contexte)
        {
            var registre = new RegDouElaborationXML { LigneDeclaration = new List<RegLigneDouElaXML>() };
            decimal alcoolIni = 0;
            foreach (MvtComptaMatDetail ligne in Avant(lignes, contexte).Where(l => !EstRaisin(l)))
            {
                registre.StockLitreIni += Signe(ligne) * Convert.ToDouble(ligne.Volume);
                alcoolIni += Signe(ligne) * Convert.ToDecimal(AlcoolPur(ligne));
            }
            registre.StockVolAlcoolIni = alcoolIni;
            decimal stockLitre = Convert.ToDecimal(registre.StockLitreIni);
            double stockAlcool = Convert.ToDouble(alcoolIni);
            foreach (MvtComptaMatDetail ligne in Periode(lignes, contexte))
            {
                bool entree = Sens(ligne) != ParametreCst.MvtComptaMatSens.Sortie;
                var item = new RegLigneDouElaXML
                {
                    DateDeclaration = ligne.Dt,
                    TypeMouvement = TypeMouvement(ligne),
                    Produit = Produit(ligne, contexte),
                    ProduitDeriveId = ligne.ProduitDeriveId,
                    Couleur = Vin(ligne, contexte)?.CouleurId,
                    Degre = ligne.Degre,
                    SensLib = ligne.MvtComptaMatSensId,
                    Observation = ligne.MvtComptaMat?.Observations,
                };
                if (entree)
                {
                    if (EstRaisin(ligne))
                    {
                        item.EntreeRaisin = ligne.Quantite;
                    }
                    else
                    {
                        item.EntreeMout = ligne.Volume;
                        item.EntreeVolAlcool = AlcoolPur(ligne);
                    }
                }
                else if (EstSousProduit(ligne))
                {
                    item.SortieSousProd = ligne.Quantite;
                }
                else
                {
                    item.SortieLitre = ligne.Volume;
                    item.SortieVolAlcool = AlcoolPur(ligne);
                }
                stockLitre += item.EntreeMout - item.SortieLitre;
                stockAlcool += item.EntreeVolAlcool - item.SortieVolAlcool;
                item.StockLitre = stockLitre;
                item.StockVolAlcool = stockAlcool;
                Ajouter(registre.LigneDeclaration, item, ligne, contexte);
            }
            return registre;
        }

        private static RegDouProduitFiniXML ProduitFini(List<MvtComptaMatDetail> lignes, Contexte contexte)
        {
            var registre = new RegDouProduitFiniXML { LigneDeclaration = new List<RegLigneDouProdFiniXML>() };
            decimal alcoolIni = 0;
            foreach (MvtComptaMatDetail ligne in Avant(lignes, contexte))
            {
                registre.StockLitreIni += Signe(ligne) * Convert.ToDouble(ligne.Volume);
                alcoolIni += Signe(ligne) * Convert.ToDecimal(AlcoolPur(ligne));
            }
            registre.StockVolAlcoolIni = alcoolIni;
            double stockLitre = registre.StockLitreIni;
            decimal stockAlcool = alcoolIni;
            foreach (MvtComptaMatDetail ligne in Periode(lignes, contexte))
            {
                bool entree = Sens(ligne) != ParametreCst.MvtComptaMatSens.Sortie;
                DocumentRegistreEsp document = Document(ligne, contexte);
                var item = new RegLigneDouProdFiniXML
                {
                    DateDeclaration = ligne.Dt,
                    TypeMouvement = TypeMouvement(ligne),
                    TypeMvtNonTraduite = ligne.TypeMvtRegistreId.HasValue ? EnumHelper.GetDataValue(ligne.TypeMvtRegistreId.Value) : null,
                    DocumentId = document?.Id ?? Guid.Empty,
                    FourDestId = ligne.MvtComptaMat?.TiersId ?? Guid.Empty,
                    DocCommercial = DocNumero(ligne, contexte),
                    DocReference = ligne.MvtComptaMat?.NrReference,
                    FamilleProduit = Vin(ligne, contexte)?.Libelle,
                    Produit = Produit(ligne, contexte),
                    Couleur = Vin(ligne, contexte)?.CouleurId,
                    SensLib = ligne.MvtComptaMatSensId,
                    Lot = ligne.NrLot,
                    Observation = ligne.MvtComptaMat?.Observations,
                };
                if (entree)
                {
                    item.EntreeLitre = ligne.Volume;
                    item.EntreeDegre = ligne.Degre;
                    item.EntreeVolAlcool = AlcoolPur(ligne);
                }
                else
                {
                    item.SortieLitre = ligne.Volume;
                    item.SortieDegre = ligne.Degre;
                    item.SortieVolAlcool = AlcoolPur(ligne);
                }
                stockLitre += Convert.ToDouble(item.EntreeLitre - item.SortieLitre);
                stockAlcool += Convert.ToDecimal(item.EntreeVolAlcool - item.SortieVolAlcool);
                item.StockLitre = stockLitre;
                item.StockVolAlcool = stockAlcool;
                Ajouter(registre.LigneDeclaration, item, ligne, contexte);
            }
            return registre;
        }

        #endregion

        #region Registres agriculture

        private static RegAgriMiseEnBouteilleXML MiseEnBouteille(List<MvtComptaMatDetail> lignes, Contexte contexte)
        {
            var registre = new RegAgriMiseEnBouteilleXML { LigneDeclaration = new List<RegLigneAgriMiseEnBouteilleXML>() };
            foreach (MvtComptaMatDetail ligne in Avant(lignes, contexte))
            {
                registre.QteVolumeIni += Signe(ligne) * ligne.Volume;
                registre.NbBouteilleEmballageIni += Signe(ligne) * ligne.Quantite;
            }
            foreach (MvtComptaMatDetail ligne in Periode(lignes, contexte))
            {
                VinAlc vin = Vin(ligne, contexte);
                var item = new RegLigneAgriMiseEnBouteilleXML
                {
                    DateDeclaration = ligne.Dt,
                    DocumentId = Document(ligne, contexte)?.Id ?? Guid.Empty,
                    DocType = DocType(ligne, contexte),
                    DocNumero = DocNumero(ligne, contexte),
                    TypeMouvement = TypeMouvement(ligne),
                    TiersId = ligne.MvtComptaMat?.TiersId ?? Guid.Empty,
                    Produit = Produit(ligne, contexte),
                    TypeFamille = vin?.Libelle,
                    Couleur = vin?.CouleurId,
                    Millesime = Millesime(ligne, contexte),
                    DegreAcquis = ligne.Degre,
                    Cepage = Cepage(vin),
                    Zone = vin?.ZoneViticoleId,
                    QteEnVolume = ligne.Volume,
                    NombreBoutEmb = ligne.Quantite,
                    CapaciteUnitaire = ligne.Centilisation,
                    Lot = ligne.NrLot,
                    Observation = ligne.MvtComptaMat?.Observations,
                    SensLib = ligne.MvtComptaMatSensId,
                };
                Ajouter(registre.LigneDeclaration, item, ligne, contexte);
            }
            return registre;
        }

        private static RegAgriPratOenologiqueXML PratiqueOeno(List<MvtComptaMatDetail> lignes, Contexte contexte)
        {
            var registre = new RegAgriPratOenologiqueXML { LigneDeclaration = new List<RegLigneAgriPratOenologiqueXML>() };
            foreach (MvtComptaMatDetail ligne in Periode(lignes, contexte))
            {
                bool entree = Sens(ligne) != ParametreCst.MvtComptaMatSens.Sortie;
                var item = new RegLigneAgriPratOenologiqueXML
                {
                    DateDeclaration = ligne.Dt,
                    TypeMouvement = TypeMouvement(ligne),
                    Produit = Produit(ligne, contexte),
                    TypeFamille = Vin(ligne, contexte)?.Libelle,
                    DocumentId = Document(ligne, contexte)?.Id ?? Guid.Empty,
                    FourDestId = ligne.MvtComptaMat?.TiersId ?? Guid.Empty,
                    FourDocument = DocNumero(ligne, contexte),
                    Lot = ligne.NrLot,
                    QteEntree = entree ? ligne.Quantite : 0,
                    QteSortie = entree ? 0 : ligne.Quantite,
                    Observation = ligne.MvtComptaMat?.Observations,
                    SensLib = ligne.MvtComptaMatSensId,
                };
                Ajouter(registre.LigneDeclaration, item, ligne, contexte);
            }
            return registre;
        }

        private static RegAgriESXML EntreesSorties(List<MvtComptaMatDetail> lignes, Contexte contexte)
        {
            var registre = new RegAgriESXML { LigneDeclaration = new List<RegLigneAgriESXML>() };
            foreach (MvtComptaMatDetail ligne in Avant(lignes, contexte))
            {
                var cumul = new RegLigneAgriESXML();
                RepartirES(cumul, ligne, contexte);
                registre.RaisinRougeIni += cumul.RaisinsRouge;
                registre.RaisinBlancIni += cumul.RaisinsBlanc;
                registre.MouRougeIni += cumul.MoutsRouge;
                registre.MoutBlancIni += cumul.MoutsBlanc;
                registre.VinRougeIni += cumul.VinRouge;
                registre.VinBlancIni += cumul.VinBlanc;
                registre.AutreProduitIni += Convert.ToDecimal(cumul.AutreProduitQuantite);
            }
            foreach (MvtComptaMatDetail ligne in Periode(lignes, contexte))
            {
                var item = new RegLigneAgriESXML
                {
                    DateDeclaration = ligne.Dt,
                    DocumentId = Document(ligne, contexte)?.Id ?? Guid.Empty,
                    DocType = DocType(ligne, contexte),
                    DocNumero = DocNumero(ligne, contexte),
                    TypeMouvement = TypeMouvement(ligne),
                    TiersId = ligne.MvtComptaMat?.TiersId ?? Guid.Empty,
                    TypeFamille = Vin(ligne, contexte)?.Libelle,
                    Produit = Produit(ligne, contexte),
                    Millesime = Millesime(ligne, contexte),
                    DegreAcquis = ligne.Degre,
                    Cepage = Cepage(Vin(ligne, contexte)),
                    Zone = Vin(ligne, contexte)?.ZoneViticoleId,
                    Lot = ligne.NrLot,
                    Observation = ligne.MvtComptaMat?.Observations,
                    SensLib = ligne.MvtComptaMatSensId,
                };
                RepartirES(item, ligne, contexte);
                Ajouter(registre.LigneDeclaration, item, ligne, contexte);
            }
            return registre;
        }

        /// <summary>The line's signed quantity in the column of its product and colour (grapes, musts, wines; any other derived product apart).</summary>
        private static void RepartirES(RegLigneAgriESXML item, MvtComptaMatDetail ligne, Contexte contexte)
        {
            ParametreCst.ProduitDerive? derive = ProduitDerive(ligne);
            string couleur = Vin(ligne, contexte)?.CouleurId;
            bool rouge = string.Equals(couleur, ParametreCst.CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase);
            bool blanc = string.Equals(couleur, ParametreCst.CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase);
            int signe = Signe(ligne);
            if (derive == ParametreCst.ProduitDerive.Raisin)
            {
                decimal quantite = signe * Convert.ToDecimal(ligne.Quantite);
                item.RaisinsRouge = rouge ? quantite : 0;
                item.RaisinsBlanc = blanc ? quantite : 0;
            }
            else if (derive == ParametreCst.ProduitDerive.Mout)
            {
                item.MoutsRouge = rouge ? signe * ligne.Volume : 0;
                item.MoutsBlanc = blanc ? signe * ligne.Volume : 0;
            }
            else if (derive.HasValue)
            {
                item.AutreProduitId = derive;
                item.AutreProduitDesignation = ligne.ProduitDeriveId;
                item.AutreProduitQuantite = signe * ligne.Quantite;
            }
            else
            {
                item.VinRouge = rouge ? signe * ligne.Volume : 0;
                item.VinBlanc = blanc ? signe * ligne.Volume : 0;
            }
        }

        #endregion

        #region Outils

        private static bool Demande(DeclarationCst.RegistreEspagne registres, DeclarationCst.RegistreEspagne registre)
        {
            return (registres & registre) == registre;
        }

        private static List<MvtComptaMatDetail> Du(IEnumerable<MvtComptaMatDetail> lignes, ParametreCst.Registre registre)
        {
            string code = EnumHelper.GetDataValue(registre);
            return lignes.Where(l => string.Equals((l.RegistreId ?? string.Empty).Trim(), code, StringComparison.OrdinalIgnoreCase))
                .OrderBy(l => l.Dt).ThenBy(l => l.OrdreTri).ToList();
        }

        private static IEnumerable<MvtComptaMatDetail> Avant(IEnumerable<MvtComptaMatDetail> lignes, Contexte contexte)
        {
            return lignes.Where(l => l.Dt.Date < contexte.Debut);
        }

        private static IEnumerable<MvtComptaMatDetail> Periode(IEnumerable<MvtComptaMatDetail> lignes, Contexte contexte)
        {
            return lignes.Where(l => l.Dt.Date >= contexte.Debut && l.Dt.Date <= contexte.Fin);
        }

        private static bool GardeVin(MvtComptaMatDetail ligne, FiltreRegistreEsp filtre)
        {
            return filtre == null || !filtre.EstFiltreAvanceeVinAlc || filtre.ListeVinAlc == null
                || (ligne.VinAlcId.HasValue && filtre.ListeVinAlc.Contains(ligne.VinAlcId.Value));
        }

        /// <summary>Numbers the line and keeps it unless the filter keeps only the other direction.</summary>
        private static void Ajouter<T>(List<T> liste, T item, MvtComptaMatDetail ligne, Contexte contexte) where T : ILigneRegistre
        {
            FiltreRegistreEsp filtre = contexte.Filtre;
            if (filtre != null && filtre.EstEntree != filtre.EstSortie)
            {
                bool entree = Sens(ligne) != ParametreCst.MvtComptaMatSens.Sortie;
                if (entree != filtre.EstEntree)
                {
                    return;
                }
            }
            item.Ordre = liste.Count + 1;
            liste.Add(item);
        }

        private static ParametreCst.MvtComptaMatSens Sens(MvtComptaMatDetail ligne)
        {
            ParametreCst.MvtComptaMatSens sens;
            return EnumHelper.Parse((ligne.MvtComptaMatSensId ?? string.Empty).Trim(), out sens) ? sens : ParametreCst.MvtComptaMatSens.Entree;
        }

        private static int Signe(MvtComptaMatDetail ligne)
        {
            return Sens(ligne) == ParametreCst.MvtComptaMatSens.Sortie ? -1 : 1;
        }

        private static ParametreCst.ProduitDerive? ProduitDerive(MvtComptaMatDetail ligne)
        {
            ParametreCst.ProduitDerive derive;
            return !string.IsNullOrWhiteSpace(ligne.ProduitDeriveId) && EnumHelper.Parse(ligne.ProduitDeriveId.Trim(), out derive) ? derive : (ParametreCst.ProduitDerive?)null;
        }

        private static bool EstRaisin(MvtComptaMatDetail ligne)
        {
            return ProduitDerive(ligne) == ParametreCst.ProduitDerive.Raisin;
        }

        /// <summary>A derived product other than grapes and must (lees, pomace...): a by-product.</summary>
        private static bool EstSousProduit(MvtComptaMatDetail ligne)
        {
            ParametreCst.ProduitDerive? derive = ProduitDerive(ligne);
            return derive.HasValue && derive != ParametreCst.ProduitDerive.Raisin && derive != ParametreCst.ProduitDerive.Mout;
        }

        private static double AlcoolPur(MvtComptaMatDetail ligne)
        {
            return Convert.ToDouble(ligne.Volume) * ligne.Degre;
        }

        private static string TypeMouvement(MvtComptaMatDetail ligne)
        {
            return ligne.TypeMvtRegistreId.HasValue ? EnumHelper.GetResourceString(ligne.TypeMvtRegistreId.Value) : null;
        }

        /// <summary>The wine's grape variety: its label, else its code.</summary>
        private static string Cepage(VinAlc vin)
        {
            return vin?.Cepage == null ? null : vin.Cepage.Libelle ?? vin.Cepage.Code;
        }

        private static VinAlc Vin(MvtComptaMatDetail ligne, Contexte contexte)
        {
            VinAlc vin;
            return ligne.VinAlcId.HasValue && contexte.Vins.TryGetValue(ligne.VinAlcId.Value, out vin) ? vin : null;
        }

        /// <summary>The line's article reference, else its wine's label, else its derived product.</summary>
        private static string Produit(MvtComptaMatDetail ligne, Contexte contexte)
        {
            if (!string.IsNullOrEmpty(ligne.Reference))
            {
                return ligne.Reference;
            }
            return Vin(ligne, contexte)?.Libelle ?? ligne.ProduitDeriveId;
        }

        /// <summary>The code of the line's vintage (its MillesimeId among the vintages).</summary>
        private static string Millesime(MvtComptaMatDetail ligne, Contexte contexte)
        {
            string code;
            return ligne.MillesimeId.HasValue && contexte.Millesimes.TryGetValue(ligne.MillesimeId.Value, out code) ? code : null;
        }

        private static DocumentRegistreEsp Document(MvtComptaMatDetail ligne, Contexte contexte)
        {
            DocumentRegistreEsp document;
            return contexte.Documents.TryGetValue(ligne.MvtComptaMatId, out document) ? document : null;
        }

        private static string DocType(MvtComptaMatDetail ligne, Contexte contexte)
        {
            DocumentRegistreEsp document = Document(ligne, contexte);
            return document == null ? null : DRMEspRules.DonnerTypeDocumentRegistreAgri(document.TypeDocument);
        }

        private static string DocNumero(MvtComptaMatDetail ligne, Contexte contexte)
        {
            return Document(ligne, contexte)?.NrDocument ?? ligne.MvtComptaMat?.PieceReference;
        }

        #endregion
    }
}
