using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contact;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using GCM = Lanlavik.GC.ComptaMat;
using GCMRes = Lanlavik.GC.ComptaMat.Resources;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe manager de dématérialisation FranceLink
    /// </summary>
    public abstract class DematerialisationFranceLinkManager : DematerialisationXMLManager, IDematerialisationFranceLink
    {
        /// <summary>
        /// Each subclass gives the tags for one duty status and direction; the sorting below relies
        /// on each tag sitting in one list only.
        /// </summary>
        internal abstract List<CodeBaliseEnum> DonnerListeCodeBaliseEntreesSuspendus();

        internal abstract List<CodeBaliseEnum> DonnerListeCodeBaliseEntreesAcquittes();

        internal abstract List<CodeBaliseEnum> DonnerListeCodeBaliseSortiesSuspendus();

        internal abstract List<CodeBaliseEnum> DonnerListeCodeBaliseSortiesAcquittes();


        ///<summary>
        ///Vérifie si la gestion des code INAO est active ou non
        ///</summary>
        public override bool EstGestionCodeINAO { get { return true; } }

        ///<summary>
        ///Vérifie si la gestion des codes Interpro est activé ou non
        ///</summary>
        public override bool EstGestionCodeInterpro { get { return false; } }

        ///<summary>
        ///Vérifie si les volumes générés dans le fichier XML sont en litre ou non
        ///</summary>
        public override bool EstVolumeEnLitre { get { return false; } }

        ///<summary>
        ///Précise le nombre de décimales TAV à utiliser suivant les informations communiqué par la dematerialisation (et surcharge pour certaines dématérialisations si besoin)
        ///</summary>
        internal override int NbDecimalesTav { get { return 2; } }

        ///<summary>
        ///Précise le nombre de décimales des volumes à utiliser suivant les informations communiqué par la dematerialisation (et surcharge pour certaines dématérialisations si besoin)
        ///</summary>
        internal override int NbDecimalesVolumes { get { return 5; } }

        /// <summary>
        /// Vérifie si la gestion du libellé ciel est activé ou non
        /// </summary>
        public override bool EstGereLibelleCiel()
        {
            return true;
        }

        /// <summary>
        /// Stock declarations are refused for declarants with the merchant status; every other
        /// status passes.
        /// </summary>
        public override BusinessResult ControlerStatutEntrepotFiscal(EntrFisc entrFisc)
        {
            Requires.NotNull(entrFisc, "entrFisc");
            BusinessResult result = new BusinessResult();

            if (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Negociant)
            {
                result.AddError(GCM.BusinessErrorKindsComptaMat.DRMDematerialisee.DematerialisationImpossible, "ComptaMat.Declarations.Erreur.DRMDematerialisee.InterdireDRMNegociant");
            }

            return result;
        }

        /// <summary>
        /// The INAO code is only required when the fiscal label demands it; vinAlc is not
        /// null-checked.
        /// </summary>
        public override BusinessResult ControlerVinAlcPourPourSpecificitePortail(GCM.Parametre.VinAlc vinAlc)
        {
            var result = new BusinessResult();

            if (string.IsNullOrWhiteSpace(vinAlc.DematCodeINAO) && DematerialisationRules.EstCodeINAOObligatoire(vinAlc.DematLibelleFiscal))
            {
                result.AddError(() => vinAlc.DematCodeINAO, GCM.BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire, GCM.BusinessErrorResComptaMat.VinAlc.CodeINAOObligatoire);
            }

            return result;
        }

        /// <summary>
        /// The flags combine freely: with both statuses and both directions, the result lists
        /// suspended entries, paid entries, suspended exits, then paid exits. Duplicates are kept.
        /// </summary>
        public override List<CodeBaliseEnum> DonnerListeCodeBalise(bool acquittes, bool suspendus, bool entree, bool sortie)
        {
            var result = new List<CodeBaliseEnum>();

            if (entree)
            {
                if (suspendus)
                {
                    result.AddRange(DonnerListeCodeBaliseEntreesSuspendus());
                }
                if (acquittes)
                {
                    result.AddRange(DonnerListeCodeBaliseEntreesAcquittes());
                }
            }

            if (sortie)
            {
                if (suspendus)
                {
                    result.AddRange(DonnerListeCodeBaliseSortiesSuspendus());
                }
                if (acquittes)
                {
                    result.AddRange(DonnerListeCodeBaliseSortiesAcquittes());
                }
            }
            return result;
        }

        /// <summary>
        /// The order of the tests decides the bucket for a tag found in more than one list: paid
        /// entries first, then suspended entries, paid exits, suspended exits. Tags found in no
        /// list are dropped.
        /// </summary>
        public override List<string> TrierCodesBalise(List<CodeBaliseEnum> listeATrier)
        {
            #region Requires
            Requires.NotNull(listeATrier, "listeATrier");
            #endregion

            List<string> listeCodesBaliseAcquittesEntrees = new List<string>();
            List<string> listeCodesBaliseSuspendusEntrees = new List<string>();
            List<string> listeCodesBaliseAcquittesSorties = new List<string>();
            List<string> listeCodesBaliseSuspendusSorties = new List<string>();

            foreach (CodeBaliseEnum codeBalise in listeATrier)
            {
                if (VerifierAcquittesEntrees(codeBalise))
                {
                    // The stored text is the tag's resource string, not its enum name.
                    listeCodesBaliseAcquittesEntrees.Add(EnumHelper.GetResourceString(codeBalise));
                }
                else if (VerifierSuspendusEntrees(codeBalise))
                {
                    listeCodesBaliseSuspendusEntrees.Add(EnumHelper.GetResourceString(codeBalise));
                }
                else if (VerifierAcquittesSorties(codeBalise))
                {
                    listeCodesBaliseAcquittesSorties.Add(EnumHelper.GetResourceString(codeBalise));
                }
                else if (VerifierSuspendusSorties(codeBalise))
                {
                    listeCodesBaliseSuspendusSorties.Add(EnumHelper.GetResourceString(codeBalise));
                }
            }

            // The buckets are handed over in the order paid entries, paid exits, suspended
            // entries, suspended exits, which is not the order they were filled.
            return DematerialisationRules.CreerListeAAfficherCodeBalises(listeCodesBaliseAcquittesEntrees, listeCodesBaliseAcquittesSorties, listeCodesBaliseSuspendusEntrees, listeCodesBaliseSuspendusSorties);
        }

        /// <summary>
        /// Vérifie que la balise est bien une balise suspendu sortie.
        /// </summary>
        /// <param name="codeBalise">Code de la balise.</param>
        /// <returns>Renvoi vrai si c'est bien une balise suspendu sortie, sinon renvoi faux.</returns>
        internal bool VerifierSuspendusSorties(CodeBaliseEnum codeBalise)
        {
            // Each check rebuilds the subclass list, so sorting n tags can call the providers up
            // to four times per tag.
            return DonnerListeCodeBaliseSortiesSuspendus().Contains(codeBalise);
        }

        /// <summary>
        /// Vérifie que la balise est bien une balise acquittée sortie.
        /// </summary>
        /// <param name="codeBalise">Code de la balise.</param>
        /// <returns>Renvoi vrai si c'est bien une balise acquittée sortie, sinon renvoi faux.</returns>
        internal bool VerifierAcquittesSorties(CodeBaliseEnum codeBalise)
        {
            return DonnerListeCodeBaliseSortiesAcquittes().Contains(codeBalise);
        }

        /// <summary>
        /// Vérifie que la balise est bien une balise suspendu entrée.
        /// </summary>
        /// <param name="codeBalise">Code de la balise.</param>
        /// <returns>Renvoi vrai si c'est bien une balise suspendu entrée, sinon renvoi faux.</returns>
        internal bool VerifierSuspendusEntrees(CodeBaliseEnum codeBalise)
        {
            return DonnerListeCodeBaliseEntreesSuspendus().Contains(codeBalise);
        }

        /// <summary>
        /// Vérifie que la balise est bien une balise acquittée entrée.
        /// </summary>
        /// <param name="codeBalise">Code de la balise.</param>
        /// <returns>Renvoi vrai si c'est bien une balise acquittée entrée, sinon renvoi faux.</returns>
        internal bool VerifierAcquittesEntrees(CodeBaliseEnum codeBalise)
        {
            return DonnerListeCodeBaliseEntreesAcquittes().Contains(codeBalise);
        }

        /// <summary>
        /// Génère le fichier dématérialisé en xml.
        /// </summary>
        /// <param name="type">Type de la racine du fichier.</param>
        /// <param name="drm">DRM.</param>
        /// <param name="doitGenererFichier">Détermine si le fichier doit être généré ou non.</param>
        /// <param name="fournisseurDonnees">Permet d'accéder aux données nécessaions a la création du fichier (fichier XSD, les informations rattachées à une variante INAO, les informations rattachées à un code interpro, la liste des libellés fiscaux). </param>
        /// <returns>Résultat avec le tableau d'octet du fichier XML en cas de succès.</returns>
        internal BusinessResult<byte[]> GenererFichierDematerialise(Type type, object drm, bool doitGenererFichier, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // An empty success is returned when no file is asked for or the XSD cannot be found,
            // so a caller cannot tell these cases apart from the result alone.
            BusinessResult<byte[]> result = new BusinessResult<byte[]>();

            if (doitGenererFichier)
            {
                // The XSD stream is disposed once the XML has been built, so CreerXml must not
                // keep it.
                using (System.IO.MemoryStream xsd = new System.IO.MemoryStream())
                {
                    if (fournisseurDonnees.DonnerFichierXsd(NomFichierXsd, xsd))
                    {
                        result = CreerXml(type, drm, xsd, fournisseurDonnees);
                    }
                }
            }
            return result;
        }
    }
}
