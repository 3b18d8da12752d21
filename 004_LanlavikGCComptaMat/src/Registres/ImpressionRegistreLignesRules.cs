// Missing from the first commit, written from its callers (part 014's ImpressionRegistreStreamingService, for part 005's
// register print and the e-declaration's VCI register) and from what the print and the first commit's rules read of the
// lines: the lines of a register over a period are the warehouse's movement lines of that period
// (DRMBalanceCalculRules.ConstruireLignesRegistrePeriode: the lines dated in the period, after the opening-stock lines of
// nature "ST" that the print keeps first), in the unit the request asks (ImpressionRegistreRules.ConvertionVolume).
// - Entries/exits: every line, with the opening stocks (of the products without movement too when SelectionArtsNonMvt),
//   kept to the duty statuses ticked (acquitted "A", suspended "S"; a line without status stays), to the selected
//   wines/alcohols (VinAlcId), capsule colours (CouleurCapsuleId) and derived products (ProduitDeriveId) when selected.
// - Bottling: the lines of the bottling natures (MvtComptaMatNature.MiseBT, EmbouteillageCidre); the draw registers
//   (Tirage, RegistreTirage) those of TirageLiqueur; kept to the selected wines/alcohols.
// - Others: the holding register the capsule lines with their opening stocks; the VSI register the natures EntreeVSI and
//   DestructionVSI; the VCI register EntreeVCI, LiberationVCI, DestructionVCIQualitatif and DestructionVCIEcheance; the
//   blending register Assemblage; the draw liquid register TirageLiqueur; the shipping sugar registers TirageMCR. The other
//   registers (handling, charcoal, acidity, bulk export, miscellaneous tax states, small bottles, second-degree wines,
//   sugar annex) have no nature or line kind any file ties them to: refused, saying so.
// Chosen where no file shows it: "movements waiting" are the lines not yet declared in a DRM (DRMId null), "movements
// written" the lines declared; the opening-stock lines belong to both.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Registres
{
    public static class ImpressionRegistreLignesRules
    {
        /// <summary>The message of a register that no file ties to movement lines.</summary>
        public const string RegistreSansLignes = "ComptaMat.Registres.Erreur.ImpressionRegistre.RegistreSansLignes";

        /// <summary>The entries/exits register's lines.</summary>
        public static List<ImpressionMvtComptaMatDetail> ConstruireLignesRegistreES(IEnumerable<MvtComptaMatDetail> lignes, ImpressionRegistreES demande)
        {
            return ConstruireLignesRegistreES<ImpressionMvtComptaMatDetail>(lignes, demande);
        }

        /// <summary>The entries/exits register's lines, as lines of type T (the DRM help reads them as AideDRMDematDetail).</summary>
        public static List<ImpressionMvtComptaMatDetail> ConstruireLignesRegistreES<T>(IEnumerable<MvtComptaMatDetail> lignes, ImpressionRegistreES demande)
            where T : ImpressionMvtComptaMatDetail, new()
        {
            Requires.NotNull(demande, "demande");
            ImpressionRegistreCommun commun = demande.ImpressionRegistreCommun;
            IEnumerable<ImpressionMvtComptaMatDetail> resultat = DRMBalanceCalculRules.ConstruireLignesPeriode<T>(lignes, commun.DateDebut, commun.DateFin, demande.SelectionArtsNonMvt).Cast<ImpressionMvtComptaMatDetail>()
                .Where(l => GarderEtatInscription(l, commun))
                .Where(l => l.DetentionDroitId == null
                    || (demande.ArticlesAcquites && string.Equals(l.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                    || (demande.ArticlesSuspendus && string.Equals(l.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)));
            if (demande.SelectionAvanceeVinAlc)
            {
                List<Guid> vinAlcs = demande.ListeVinAlcId ?? new List<Guid>();
                resultat = resultat.Where(l => !EstType(l, ParametreCst.MvtComptaMatType.VinAlc) || (l.VinAlcId.HasValue && vinAlcs.Contains(l.VinAlcId.Value)));
            }
            if (demande.SelectionAvanceeCapsule)
            {
                List<string> couleurs = demande.ListeCapsule ?? new List<string>();
                resultat = resultat.Where(l => !EstType(l, ParametreCst.MvtComptaMatType.Capsule) || couleurs.Contains(l.CouleurCapsuleId, StringComparer.OrdinalIgnoreCase));
            }
            if (demande.SelectionAvanceePdtDervive)
            {
                List<string> produitsDerives = demande.ListePDtDerives ?? new List<string>();
                resultat = resultat.Where(l => !EstType(l, ParametreCst.MvtComptaMatType.ProduitDerive) || produitsDerives.Contains(l.ProduitDeriveId, StringComparer.OrdinalIgnoreCase));
            }
            return Convertir(resultat, commun);
        }

        /// <summary>The bottling register's lines.</summary>
        public static List<ImpressionMvtComptaMatDetail> ConstruireLignesRegistreEmbout(IEnumerable<MvtComptaMatDetail> lignes, ImpressionRegistreEmbout demande)
        {
            Requires.NotNull(demande, "demande");
            bool tirage = demande.TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.Tirage || demande.TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.RegistreTirage;
            ParametreCst.MvtComptaMatNature[] natures = tirage
                ? new[] { ParametreCst.MvtComptaMatNature.TirageLiqueur }
                : new[] { ParametreCst.MvtComptaMatNature.MiseBT, ParametreCst.MvtComptaMatNature.EmbouteillageCidre };
            IEnumerable<ImpressionMvtComptaMatDetail> resultat = LignesDesNatures(lignes, demande.ImpressionRegistreCommun, natures);
            if (demande.SelectionAvanceeVinAlc)
            {
                List<Guid> vinAlcs = demande.ListVinAlc ?? new List<Guid>();
                resultat = resultat.Where(l => l.VinAlcId.HasValue && vinAlcs.Contains(l.VinAlcId.Value));
            }
            return Convertir(resultat, demande.ImpressionRegistreCommun);
        }

        /// <summary>The lines of one of the other registers; an error for a register no file ties to movement lines.</summary>
        public static BusinessResult<List<ImpressionMvtComptaMatDetail>> ConstruireLignesRegistreAutre(IEnumerable<MvtComptaMatDetail> lignes, ImpressionRegistreAutre demande)
        {
            Requires.NotNull(demande, "demande");
            var resultat = new BusinessResult<List<ImpressionMvtComptaMatDetail>> { Value = new List<ImpressionMvtComptaMatDetail>() };
            ImpressionRegistreCommun commun = demande.ImpressionRegistreCommun;
            switch (demande.TypeRegistreAutre)
            {
                case RegistreCst.TypeRegistreAutre.Detention:
                    resultat.Value = Convertir(DRMBalanceCalculRules.ConstruireLignesRegistrePeriode(lignes, commun.DateDebut, commun.DateFin, true)
                        .Where(l => EstType(l, ParametreCst.MvtComptaMatType.Capsule) && GarderEtatInscription(l, commun)), commun);
                    break;
                case RegistreCst.TypeRegistreAutre.VSI:
                    resultat.Value = Convertir(LignesDesNatures(lignes, commun, ParametreCst.MvtComptaMatNature.EntreeVSI, ParametreCst.MvtComptaMatNature.DestructionVSI), commun);
                    break;
                case RegistreCst.TypeRegistreAutre.VCI:
                    resultat.Value = Convertir(LignesDesNatures(lignes, commun, ParametreCst.MvtComptaMatNature.EntreeVCI, ParametreCst.MvtComptaMatNature.LiberationVCI,
                        ParametreCst.MvtComptaMatNature.DestructionVCIQualitatif, ParametreCst.MvtComptaMatNature.DestructionVCIEcheance), commun);
                    break;
                case RegistreCst.TypeRegistreAutre.Coupage:
                    resultat.Value = Convertir(LignesDesNatures(lignes, commun, ParametreCst.MvtComptaMatNature.Assemblage), commun);
                    break;
                case RegistreCst.TypeRegistreAutre.Tirage:
                    resultat.Value = Convertir(LignesDesNatures(lignes, commun, ParametreCst.MvtComptaMatNature.TirageLiqueur), commun);
                    break;
                case RegistreCst.TypeRegistreAutre.SucreLiqueurMCR:
                case RegistreCst.TypeRegistreAutre.RegistreUtilisationSucreRegistreLiqueurMCRGrandeContenance:
                    resultat.Value = Convertir(LignesDesNatures(lignes, commun, ParametreCst.MvtComptaMatNature.TirageMCR), commun);
                    break;
                default:
                    resultat.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, RegistreSansLignes, demande.TypeRegistreAutre);
                    break;
            }
            return resultat;
        }

        private static IEnumerable<ImpressionMvtComptaMatDetail> LignesDesNatures(IEnumerable<MvtComptaMatDetail> lignes, ImpressionRegistreCommun commun, params ParametreCst.MvtComptaMatNature[] natures)
        {
            var codes = new HashSet<string>(natures.Select(n => n.GetDataValue()), StringComparer.OrdinalIgnoreCase);
            return DRMBalanceCalculRules.ConstruireLignesRegistrePeriode(lignes, commun.DateDebut, commun.DateFin, false)
                .Where(l => !DRMBalanceCalculRules.EstLigneStock(l) && l.MvtComptaMatNatureId != null && codes.Contains(l.MvtComptaMatNatureId) && GarderEtatInscription(l, commun));
        }

        private static bool GarderEtatInscription(ImpressionMvtComptaMatDetail ligne, ImpressionRegistreCommun commun)
        {
            if (DRMBalanceCalculRules.EstLigneStock(ligne))
            {
                return true;
            }
            return ligne.DRMId.HasValue ? commun.MouvementsInscrits : commun.MouvementsEnAttente;
        }

        private static bool EstType(MvtComptaMatDetail ligne, ParametreCst.MvtComptaMatType type)
        {
            return string.Equals(ligne.TypeMvtId, type.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        private static List<ImpressionMvtComptaMatDetail> Convertir(IEnumerable<ImpressionMvtComptaMatDetail> lignes, ImpressionRegistreCommun commun)
        {
            List<ImpressionMvtComptaMatDetail> liste = lignes.ToList();
            foreach (ImpressionMvtComptaMatDetail ligne in liste)
            {
                ligne.Volume = ImpressionRegistreRules.ConvertionVolume(commun.Volumes, ligne.Volume);
            }
            return liste;
        }
    }
}
