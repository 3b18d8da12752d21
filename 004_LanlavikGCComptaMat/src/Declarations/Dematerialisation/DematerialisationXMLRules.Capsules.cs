using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// The members shared by the customs, CIEL Viti and Bordeaux XML formats that their callers
    /// name: capsule accounts, accompanying documents and non-discharge lines (written from them).
    /// </summary>
    internal static partial class DematerialisationXMLRules
    {
        /// <summary>
        /// Capsule tags of each XML format, in the order purchases, returns, excesses (entries),
        /// uses, destructions, shortfalls (exits).
        /// </summary>
        private static readonly Dictionary<ParametreCst.TypeDRMPortailDemat, CodeBaliseEnum[]> _balisesCapsules = new Dictionary<ParametreCst.TypeDRMPortailDemat, CodeBaliseEnum[]>
        {
            { ParametreCst.TypeDRMPortailDemat.PRODO, new[] { CodeBaliseEnum.Douanes_AchatsCapsules, CodeBaliseEnum.Douanes_RetoursCapsules, CodeBaliseEnum.Douanes_ExcedentsCapsules,
                CodeBaliseEnum.Douanes_UtilisationsCapsules, CodeBaliseEnum.Douanes_DestructionsCapsules, CodeBaliseEnum.Douanes_ManquantsCapsules } },
            { ParametreCst.TypeDRMPortailDemat.BORDE, new[] { CodeBaliseEnum.Bordeaux_AchatsCapsules, CodeBaliseEnum.Bordeaux_RetoursCapsules, CodeBaliseEnum.Bordeaux_ExcedentsCapsules,
                CodeBaliseEnum.Bordeaux_UtilisationsCapsules, CodeBaliseEnum.Bordeaux_DestructionsCapsules, CodeBaliseEnum.Bordeaux_ManquantsCapsules } },
            { ParametreCst.TypeDRMPortailDemat.PROCV, new[] { CodeBaliseEnum.CielViti_CapsuleAchat, CodeBaliseEnum.CielViti_CapsuleRetour, CodeBaliseEnum.CielViti_CapsuleExcedent,
                CodeBaliseEnum.CielViti_CapsuleUtilisation, CodeBaliseEnum.CielViti_CapsuleDestruction, CodeBaliseEnum.CielViti_CapsuleManquant } },
        };

        /// <summary>
        /// Adds a capsule line to the account's line of its size (created on first use: a listed
        /// size, else AUTRE with the size as personalised volume; bag-in-box sizes are flagged).
        /// A stock line adds to the opening and closing stocks; a movement line adds to the entry
        /// or exit that its tag names for the format, moves the closing stock by its direction and
        /// goes through the tag checks.
        /// </summary>
        internal static void AjouterCentilisation(CompteCRD compteCrd, DRMBalanceIterationCAPSUDemat iteration,
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> dicBalisesIterationsCAPSUDemat,
            ParametreCst.TypeDRMPortailDemat portail, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            Requires.NotNull(compteCrd, "compteCrd");
            Requires.NotNull(iteration, "iteration");

            bool estBib = iteration.TypeConditionnement == TypeConditionnementEnum.BagInBox;
            CentilisationEnum volume;
            string nomVolume = (estBib ? "BIB_" : "CL_") + (iteration.Centilisation * 100).ToString("0.#", CultureInfo.InvariantCulture).Replace('.', '_');
            bool estVolumeListe = Enum.TryParse(nomVolume, out volume) && volume != CentilisationEnum.AUTRE;
            CompteCRDCentilisation centilisation = compteCrd.Centilisation.FirstOrDefault(c => c.EstBib == estBib
                && (estVolumeListe ? c.VolumeSpecified && c.Volume == volume : c.VolumePersonnaliseSpecified && c.VolumePersonnalise == iteration.Centilisation));
            if (centilisation == null)
            {
                centilisation = new CompteCRDCentilisation
                {
                    EstBib = estBib,
                    EstBibSpecified = estBib,
                    Volume = estVolumeListe ? volume : CentilisationEnum.AUTRE,
                    VolumeSpecified = estVolumeListe,
                    VolumePersonnalise = estVolumeListe ? 0 : iteration.Centilisation,
                    VolumePersonnaliseSpecified = !estVolumeListe,
                    EntreesCapsules = new Entreescapsules(),
                    SortiesCapsules = new Sortiescapsules(),
                };
                compteCrd.Centilisation.Add(centilisation);
            }

            if (iteration.NatureLigne == DeclarationCst.NatureLigneItérationCAPSUDematEnum.Stock)
            {
                centilisation.StockDebutPeriode += iteration.Quantite;
                centilisation.StockFinPeriode += iteration.Quantite;
                return;
            }

            CodeBaliseEnum[] balises;
            int position = _balisesCapsules.TryGetValue(portail, out balises) ? Array.IndexOf(balises, iteration.CodeBalise) : -1;
            switch (position)
            {
                case 0: centilisation.EntreesCapsules.Achats += iteration.Quantite; break;
                case 1: centilisation.EntreesCapsules.Retours += iteration.Quantite; break;
                case 2: centilisation.EntreesCapsules.Excedents += iteration.Quantite; break;
                case 3: centilisation.SortiesCapsules.Utilisations += iteration.Quantite; break;
                case 4: centilisation.SortiesCapsules.Destructions += iteration.Quantite; break;
                case 5: centilisation.SortiesCapsules.Manquants += iteration.Quantite; break;
            }
            centilisation.StockFinPeriode += iteration.Sens == ParametreCst.MvtComptaMatSens.Entree ? iteration.Quantite : -iteration.Quantite;

            DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterationsCAPSUDemat, iteration, rapportErreur, estControleParametres);
        }

        /// <summary>
        /// The accompanying-document ranges of the period (first and last number, count), by the
        /// warehouse's title validation system: every title is an imprint under a stamping
        /// machine; with pre-validated forms, DAA titles make the DAA-DCA range and DSA or untyped
        /// titles the DSA-DSAC range. No range, no document.
        /// </summary>
        internal static List<DocumentAccompagnement> AjouterDocumentAccompagnement(List<DRMListeTitreIterationTITREMVT> listeIterationsTitreMouvement,
            EntrFisc entrFisc, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            Requires.NotNull(listeIterationsTitreMouvement, "listeIterationsTitreMouvement");
            Requires.NotNull(entrFisc, "entrFisc");

            var document = new DocumentAccompagnement();
            if (entrFisc.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.MachineATimbrer)
            {
                document.NumeroEmpreintes = DonnerDebutFinDocument(listeIterationsTitreMouvement);
            }
            else if (entrFisc.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.PreValide)
            {
                document.DAADCA = DonnerDebutFinDocument(listeIterationsTitreMouvement.Where(t => t.TitreType.IsDataValueEqual(ParametreCst.TypeTitreMvtEnum.DAA)));
                document.DSADSAC = DonnerDebutFinDocument(listeIterationsTitreMouvement.Where(t => t.TitreType.IsDataValueEqual(ParametreCst.TypeTitreMvtEnum.DSA)
                    || t.TitreType.IsDataValueEqual(ParametreCst.TypeTitreMvtEnum.Aucun)));
            }

            var documents = new List<DocumentAccompagnement>();
            if (document.NumeroEmpreintes != null || document.DAADCA != null || document.DSADSAC != null)
            {
                documents.Add(document);
            }
            return documents;
        }

        private static DebutFinDocument DonnerDebutFinDocument(IEnumerable<DRMListeTitreIterationTITREMVT> titres)
        {
            List<string> numeros = titres.Select(t => t.TitreNum).Where(n => !string.IsNullOrWhiteSpace(n))
                .OrderBy(n => n.Length).ThenBy(n => n, StringComparer.Ordinal).ToList();
            if (numeros.Count == 0)
            {
                return null;
            }
            return new DebutFinDocument { DebutPeriode = numeros.First(), FinPeriode = numeros.Last(), NombreDocumentEmpreinte = numeros.Count, NombreDocumentEmpreinteSpecified = true };
        }

        /// <summary>One non-discharge line per undischarged title: its number, dispatch date and consignee's excise number.</summary>
        internal static List<ReleveNonApurement> AjouterReleverNonApurement(List<DRMBalanceIterationNAPUR> listeIterationsNAPUR,
            RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            Requires.NotNull(listeIterationsNAPUR, "listeIterationsNAPUR");
            return listeIterationsNAPUR.Select(n => new ReleveNonApurement { NumeroDAADACDAE = n.NrTitre, DateExpedition = n.DtEnlev, NumeroAcciseDestinataire = n.NrAccise }).ToList();
        }

        /// <summary>Label of a capsule account line in the error report: capsule type, fiscal category and size.</summary>
        internal static string ConstruireLibelleCapsule(CompteCRD compteCrd, CompteCRDCentilisation centilisation)
        {
            Requires.NotNull(compteCrd, "compteCrd");
            Requires.NotNull(centilisation, "centilisation");
            return DematerialisationRules.ConstruireLibelleCapsule(compteCrd.TypeCapsule.ToString(), compteCrd.CategorieFiscaleCapsules.ToString(),
                centilisation.VolumePersonnaliseSpecified ? centilisation.VolumePersonnalise.ToString(CultureInfo.CurrentCulture) : centilisation.Volume.ToString(), string.Empty);
        }
    }
}
