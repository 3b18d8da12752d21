/*
 * Holds fixed dotted key strings for business errors and messages in the ComptaMat module, grouped
 * into nested static classes by subject. Nothing here is computed or called: a caller reads a
 * field such as VinAlc.CepageObligatoire and passes the string on, so there is no shared state and
 * no required call order. Most keys follow the pattern ComptaMat, then Parametre or Declarations,
 * then Erreur, then the group, then the name, but several groups and fields depart from it, as
 * noted where they occur. The fields are static readonly rather than const, so their values are
 * read at run time and are not copied into callers' compiled code.
 */
namespace Lanlavik.GC.ComptaMat
{
    /// <summary>
    /// A static container with no instance members, so it cannot be instantiated. Its nested
    /// classes work as namespaces that keep repeated field names apart: ModificationImpossible, for
    /// example, exists in both VinAlc and DRM with different keys, and callers must always qualify
    /// the field with its group.
    /// </summary>
    public static class BusinessErrorResComptaMat
    {
        /// <summary>
        /// Keys shared across subjects. Its only key sits under the Parametre area even though the
        /// group is not tied to one parameter type.
        /// </summary>
        public static class ErreursCommunes
        {                   
            /// <summary>
            /// This key is not the same string as Campagne.HorsCampagne, whose key lies under the
            /// Campagne segment, so choosing one field or the other changes which entry is looked
            /// up.
            /// </summary>
            public static readonly string HorsCampagneEnCours = "ComptaMat.Parametre.Erreur.ErreursCommunes.HorsCampagneEnCours";
        } 

        /// <summary>
        /// Unlike most groups, these keys skip the area segment and start directly with
        /// ComptaMat.Erreur. The segment after that is the plural MessagesDonneeUtilisee while the
        /// class name is singular, so a text search on the class name alone does not find the keys.
        /// </summary>
        public static class MessageDonneeUtilisee
        {
            /// <summary>
            /// The names EntrFisc, VinAlc and Millesime here repeat the names of sibling nested
            /// classes. Inside this class the simple name resolves to the field, and from outside
            /// MessageDonneeUtilisee.VinAlc gives this string while
            /// BusinessErrorResComptaMat.VinAlc gives the class.
            /// </summary>
            public static readonly string EntrFisc = "ComptaMat.Erreur.MessagesDonneeUtilisee.EntrFisc";
            public static readonly string TitreMvt = "ComptaMat.Erreur.MessagesDonneeUtilisee.TitreMvt";
            public static readonly string VinAlc = "ComptaMat.Erreur.MessagesDonneeUtilisee.VinAlc";
            public static readonly string Millesime = "ComptaMat.Erreur.MessagesDonneeUtilisee.Millesime";
            public static readonly string TaxeDouane = "ComptaMat.Erreur.MessagesDonneeUtilisee.TaxeDouane";
        }

        /// <summary>
        /// Mirrors MessageDonneeUtilisee: it uses the same ComptaMat.Erreur prefix with a plural
        /// segment. EntrFisc and VinAlc appear in both groups with different paths, so the group a
        /// caller picks decides which entry is used.
        /// </summary>
        public static class MessageDonneeReference
        {
            public static readonly string EntrFisc = "ComptaMat.Erreur.MessagesDonneeReference.EntrFisc";
            /// <summary>
            /// The only key in the two message groups named after a detail entity. Its name matches
            /// the nested class MvtComptaMatDetail further down, which holds an unrelated set of
            /// keys under Declarations.
            /// </summary>
            public static readonly string MvtComptaMatDetail = "ComptaMat.Erreur.MessagesDonneeReference.MvtComptaMatDetail";
            public static readonly string VinAlc = "ComptaMat.Erreur.MessagesDonneeReference.VinAlc";
        }

        /// <summary>
        /// The largest group. Each key is the text held in VINALCRESX followed by the field name,
        /// with the exceptions noted below.
        /// </summary>
        public static class VinAlc
        {
            #region RESX

            /// <summary>
            /// Private by default, since it has no access modifier. The fields below write out
            /// their whole key instead of joining this prefix, so changing it alters none of them,
            /// and a change of prefix has to be made in every field.
            /// </summary>
            const string VINALCRESX = "ComptaMat.Parametre.Erreur.VinAlc.";

            #endregion

            /// <summary>
            /// Each field here is compared by callers as an exact string. A key's spelling must
            /// therefore stay identical to the entry it names, even where it differs from the field
            /// name.
            /// </summary>
            public static readonly string CouleurObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.CouleurObligatoire";
            public static readonly string VinAlcNonCompatible = "ComptaMat.Parametre.Erreur.VinAlc.VinAlcNonCompatible";
            public static readonly string VinAlcInexistant = "ComptaMat.Parametre.Erreur.VinAlc.VinAlcInexistant";
            public static readonly string TypeVinAlcObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.TypeVinAlcObligatoire";
            public static readonly string QualiteAlcObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.QualiteAlcObligatoire";
            public static readonly string DateLiberationObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.DateLiberationObligatoire";
            /// <summary>
            /// JourMoisIncorrect, JourEntre1Et31 and MoisEntre1Et12 are three separate keys. The
            /// ranges written into the last two names exist only as text here; this class checks no
            /// value against them.
            /// </summary>
            public static readonly string JourMoisIncorrect = "ComptaMat.Parametre.Erreur.VinAlc.JourMoisIncorrect";
            public static readonly string CepageObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.CepageObligatoire";
            public static readonly string JourEntre1Et31 = "ComptaMat.Parametre.Erreur.VinAlc.JourEntre1Et31";
            public static readonly string MoisEntre1Et12 = "ComptaMat.Parametre.Erreur.VinAlc.MoisEntre1Et12";
            public static readonly string DenominationINAOObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.DenominationINAOObligatoire";
            public static readonly string ProduitINAOObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.ProduitINAOObligatoire";
            public static readonly string TauxPerteDAIIncorrect = "ComptaMat.Parametre.Erreur.VinAlc.TauxPerteDAIIncorrect";
            /// <summary>
            /// Not the same key as DRM.ModificationImpossible; only the group segment differs, so
            /// the qualifier a caller writes picks the entry.
            /// </summary>
            public static readonly string ModificationImpossible = "ComptaMat.Parametre.Erreur.VinAlc.ModificationImpossible";
            public static readonly string ModificationNonEffectiveTaxe = "ComptaMat.Parametre.Erreur.VinAlc.ModificationNonEffectiveTaxe";
            public static readonly string ModifImpossibeProduitAssocieMillesime = "ComptaMat.Parametre.Erreur.VinAlc.ModifImpossibeProduitAssocieMillesime";
            /// <summary>
            /// The field name and the last segment of its key differ here: the name has Impossibe,
            /// while the key has ModifImpossible. The field on the previous line uses Impossibe in
            /// both places, so neither form can be inferred from the other.
            /// </summary>
            public static readonly string ModifImpossibeProduitAssocieNonMillesime = "ComptaMat.Parametre.Erreur.VinAlc.ModifImpossibleProduitAssocieNonMillesime";
            public static readonly string ModifImpossibleArticCapsuleCptAr = "ComptaMat.Parametre.Erreur.VinAlc.ModifImpossibleArticCapsuleCptAr";
            public static readonly string PaiementMiseBtIncompatibleSansCapsule = "ComptaMat.Parametre.Erreur.VinAlc.PaiementMiseBtIncompatibleSansCapsule";
            public static readonly string PaiementMiseBtIncompatibleTypeVinAlc = "ComptaMat.Parametre.Erreur.VinAlc.PaiementMiseBtIncompatibleTypeVinAlc";
            /// <summary>
            /// DtFinProductionDoubblonEntrFisc and DtFinProductionEntrFiscObligatoire are two keys
            /// for the same subject, with different endings. Their spelling must stay exactly as
            /// written to keep matching their entries.
            /// </summary>
            public static readonly string DtFinProductionDoubblonEntrFisc = "ComptaMat.Parametre.Erreur.VinAlc.DtFinProductionDoubblonEntrFisc";
            public static readonly string DtFinProductionEntrFiscObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.DtFinProductionEntrFiscObligatoire";
            public static readonly string LibelleFiscalObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.LibelleFiscalObligatoire";
            public static readonly string LibelleCielObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.LibelleCielObligatoire";
            public static readonly string CodeINAOObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.CodeINAOObligatoire";
            public static readonly string CodeINAOCodeInterprofObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.CodeINAOCodeInterprofObligatoire";
            /// <summary>
            /// Three degree-related keys. The Intervalle variant and the plain one on the previous
            /// line are separate strings, and DegreArticleFiscalIncorrect uses the singular
            /// Article, so callers pick the one whose wording fits the check they made.
            /// </summary>
            public static readonly string DegreArticlesIncorrectPourLibelleFiscal = "ComptaMat.Parametre.Erreur.VinAlc.DegreArticlesIncorrectPourLibelleFiscal";
            public static readonly string DegreArticlesIncorrectPourLibelleFiscalIntervalle = "ComptaMat.Parametre.Erreur.VinAlc.DegreArticlesIncorrectPourLibelleFiscalIntervalle";
            public static readonly string DegreArticleFiscalIncorrect = "ComptaMat.Parametre.Erreur.VinAlc.DegreArticleFiscalIncorrect";
            /// <summary>
            /// The name starts with Avertissement, but the key sits in the same Erreur path as
            /// every other key in this group. This class records no severity for any key.
            /// </summary>
            public static readonly string AvertissementCodeINAO = "ComptaMat.Parametre.Erreur.VinAlc.AvertissementCodeINAO";
            public static readonly string CodeINAOInexistant = "ComptaMat.Parametre.Erreur.VinAlc.CodeINAOInexistant";
            public static readonly string CodeINAOSupprime = "ComptaMat.Parametre.Erreur.VinAlc.CodeINAOSupprime";
            public static readonly string LibelleFiscalNonAutorise = "ComptaMat.Parametre.Erreur.VinAlc.LibelleFiscalNonAutorise";
            /// <summary>
            /// Four keys about UniquementAcquitte: one for deactivation and three for activation.
            /// The last two add the suffixes DroitsTaxes and StockComptaMat, so each activation
            /// case has its own entry.
            /// </summary>
            public static readonly string DesactivationUniquementAcquitteImpossible = "ComptaMat.Parametre.Erreur.VinAlc.DesactivationUniquementAcquitteImpossible";
            public static readonly string ActivationUniquementAcquitteImpossible = "ComptaMat.Parametre.Erreur.VinAlc.ActivationUniquementAcquitteImpossible";
            public static readonly string ActivationUniquementAcquitteImpossibleDroitsTaxes = "ComptaMat.Parametre.Erreur.VinAlc.ActivationUniquementAcquitteImpossibleDroitsTaxes";
            public static readonly string ActivationUniquementAcquitteImpossibleStockComptaMat = "ComptaMat.Parametre.Erreur.VinAlc.ActivationUniquementAcquitteImpossibleStockComptaMat";
            /// <summary>
            /// LibelleVCINonAutorise, CodeINAOVCIDejaUtilise and AncienneFamilleVCINonAutorise
            /// share the VCI token. CodeFamilleVinAlcEtVCIIdentique, a few lines down, shares it as
            /// well but is listed apart from them.
            /// </summary>
            public static readonly string LibelleVCINonAutorise = "ComptaMat.Parametre.Erreur.VinAlc.LibelleVCINonAutorise";
            public static readonly string CodeINAOVCIDejaUtilise = "ComptaMat.Parametre.Erreur.VinAlc.CodeINAOVCIDejaUtilise";
            public static readonly string AncienneFamilleVCINonAutorise = "ComptaMat.Parametre.Erreur.VinAlc.AncienneFamilleVCINonAutorise";
            public static readonly string CodeINAOInterloireInexistant = "ComptaMat.Parametre.Erreur.VinAlc.CodeINAOInterloireInexistant";
            public static readonly string FamilleBiereDetentionDroitAcquitte = "ComptaMat.Parametre.Erreur.VinAlc.FamilleBiereDetentionDroitAcquitte";
            public static readonly string CodeFamilleVinAlcEtVCIIdentique = "ComptaMat.Parametre.Erreur.VinAlc.CodeFamilleVinAlcEtVCIIdentique";
            public static readonly string AssociationImpossibleCodeInterproLibFiscal = "ComptaMat.Parametre.Erreur.VinAlc.AssociationImpossibleCodeInterproLibFiscal";
            public static readonly string PresenceProduitLoge = "ComptaMat.Parametre.Erreur.VinAlc.PresenceProduitLoge";
            public static readonly string GestionStockLotsAutomatiqueInterdite = "ComptaMat.Parametre.Erreur.VinAlc.GestionStockLotsAutomatiqueInterdite";
            public static readonly string DetailStockLotsObligatoire = "ComptaMat.Parametre.Erreur.VinAlc.DetailStockLotsObligatoire";
            public static readonly string FamilleReserveDoitEtreMillesimee = "ComptaMat.Parametre.Erreur.VinAlc.FamilleReserveDoitEtreMillesimee";
            public static readonly string CouleurIncompatible = "ComptaMat.Parametre.Erreur.VinAlc.CouleurIncompatible";
            /// <summary>
            /// These four keys pair a condition with an appellation or a code
            /// (CodeINAOCodeInterproSimultaneImpossible, then Qualite, TypeFamille and Couleur
            /// IncompatibleAvecAppellation). Each is a separate entry, and CouleurIncompatible
            /// further up is a different key from CouleurIncompatibleAvecAppellation.
            /// </summary>
            public static readonly string CodeINAOCodeInterproSimultaneImpossible = "ComptaMat.Parametre.Erreur.VinAlc.CodeINAOCodeInterproSimultaneImpossible";
            public static readonly string QualiteIncompatibleAvecAppellation = "ComptaMat.Parametre.Erreur.VinAlc.QualiteIncompatibleAvecAppellation";
            public static readonly string TypeFamilleIncompatibleAvecAppellation = "ComptaMat.Parametre.Erreur.VinAlc.TypeFamilleIncompatibleAvecAppellation";
            public static readonly string CouleurIncompatibleAvecAppellation = "ComptaMat.Parametre.Erreur.VinAlc.CouleurIncompatibleAvecAppellation";
            /// <summary>
            /// The two Champagne keys end the subject-specific part of the group. The second ends
            /// in Fmt, a suffix also found in MvtComptaMat and other groups, yet its value, like
            /// every value here, is a plain key with no placeholders.
            /// </summary>
            public static readonly string ChampagneVracInterdit = "ComptaMat.Parametre.Erreur.VinAlc.ChampagneVracInterdit";
            public static readonly string ChampagneNbMoisCommercialisationNObligatoireFmt = "ComptaMat.Parametre.Erreur.VinAlc.ChampagneNbMoisCommercialisationNObligatoireFmt";
            /// <summary>
            /// Introuvable names no subject itself; the VinAlc qualifier supplies it, so callers
            /// reference it as VinAlc.Introuvable.
            /// </summary>
            public static readonly string Introuvable = "ComptaMat.Parametre.Erreur.VinAlc.Introuvable";
            public static readonly string UniquementAcquitteIncompatibleSansCapsule = "ComptaMat.Parametre.Erreur.VinAlc.UniquementAcquitteIncompatibleSansCapsule";
        }
                
        /// <summary>
        /// Keys for this group use the segment ParametrageRegional, not the class name. Five of
        /// them lie under another segment, SaisieParametresRegionauxForm, with no Erreur segment at
        /// all.
        /// </summary>
        public static class ParamRegion
        {
            public static readonly string ContextePaieAppoInterdit = "ComptaMat.Parametre.Erreur.ParametrageRegional.ContextePaieAppoInterdit";
            public static readonly string ParamRegionNonTrouve = "ComptaMat.Parametre.Erreur.ParametrageRegional.ParamRegionNonTrouve";
            public static readonly string TauxNegatif = "ComptaMat.Parametre.Erreur.ParametrageRegional.TauxNegatif";
            public static readonly string ModificationImpossibleModePaieCaps = "ComptaMat.Parametre.Erreur.ParametrageRegional.ModificationImpossibleModePaieCaps";
            public static readonly string AbandonEnregistrement = "ComptaMat.Parametre.Erreur.ParametrageRegional.AbandonEnregistrement";
            public static readonly string DonneesObligatoireDematNonRenseignees = "ComptaMat.Parametre.Erreur.ParametrageRegional.DonneesObligatoireDematNonRenseignees";
            /// <summary>
            /// The field name FormDeclOuDouaneObligatoire does not match its key's last segment,
            /// BalanceDeclObligatoire. Code and resource searches have to use the key string, not
            /// the field name.
            /// </summary>
            public static readonly string FormDeclOuDouaneObligatoire = "ComptaMat.Parametre.SaisieParametresRegionauxForm.BalanceDeclObligatoire";
            /// <summary>
            /// NumeroAcciseInvalide also exists in DRMDematerialisee with a key under Declarations;
            /// the two are different strings and cannot be swapped.
            /// </summary>
            public static readonly string NumeroAcciseInvalide = "ComptaMat.Parametre.SaisieParametresRegionauxForm.NumeroAcciseInvalide";
            public static readonly string LibelleFiscalIncompatible = "ComptaMat.Parametre.SaisieParametresRegionauxForm.LibelleFiscalIncompatible";
            public static readonly string ManqueInventairePourDematAlcool = "ComptaMat.Parametre.SaisieParametresRegionauxForm.ManqueInventairePourDematAlcool";
            public static readonly string MvtRegulPasIsole = "ComptaMat.Parametre.SaisieParametresRegionauxForm.MvtRegulPasIsole";
            /// <summary>
            /// EnregistrezParamRegion returns to the ParametrageRegional segment after the run of
            /// SaisieParametresRegionauxForm keys above, so the segment cannot be inferred from a
            /// field's position.
            /// </summary>
            public static readonly string EnregistrezParamRegion = "ComptaMat.Parametre.Erreur.ParametrageRegional.EnregistrezParamRegion";
            public static readonly string DesactivationDematImpossibleInvDouane = "ComptaMat.Parametre.Erreur.ParametrageRegional.DesactivationDematImpossibleInvDouane";
            /// <summary>
            /// The field name adds DRMCloture, but the key ends in DesactivationDematImpossible
            /// with nothing after it. The previous field, by contrast, ends in InvDouane in both
            /// its name and its key.
            /// </summary>
            public static readonly string DesactivationDematImpossibleDRMCloture = "ComptaMat.Parametre.Erreur.ParametrageRegional.DesactivationDematImpossible";

        }


        /// <summary>
        /// A group with one key under the usual Parametre.Erreur path, with segment ParamDomaine.
        /// </summary>
        public static class ParamDomaine
        {
            public static readonly string ParamDomaineNonTrouve = "ComptaMat.Parametre.Erreur.ParamDomaine.ParamDomaineNonTrouve";
        }

        /// <summary>
        /// SupprImpossibleVinAlc mentions the VinAlc subject but lives in this group, under the
        /// DroitTaxeDouane segment, and not in the VinAlc group.
        /// </summary>
        public static class DroitTaxeDouane
        {
            public static readonly string DroitTaxeSupprime = "ComptaMat.Parametre.Erreur.DroitTaxeDouane.DroitTaxeSupprime";
            /// <summary>
            /// CategTypeDejaExistant ends with trailing spaces after the semicolon; this affects
            /// formatting only and has no effect on the value.
            /// </summary>
            public static readonly string CategTypeDejaExistant = "ComptaMat.Parametre.Erreur.DroitTaxeDouane.CategTypeDejaExistant";            
            public static readonly string SupprImpossibleVinAlc = "ComptaMat.Parametre.Erreur.DroitTaxeDouane.SupprImpossibleVinAlc";
            public static readonly string MontantInferieurZero = "ComptaMat.Parametre.Erreur.DroitTaxeDouane.MontantInferieurZero";
            public static readonly string BaseCalculObligatoire = "ComptaMat.Parametre.Erreur.DroitTaxeDouane.BaseCalculObligatoire";
        }

        /// <summary>
        /// Like DroitTaxeDouaneType below, this group's single field repeats the class name plus
        /// Obligatoire, so a full reference reads CategPdtImposable.CategPdtImposableObligatoire.
        /// </summary>
        public static class CategPdtImposable
        {
            public static readonly string CategPdtImposableObligatoire = "ComptaMat.Parametre.Erreur.CategPdtImposable.CategPdtImposableObligatoire";
        }

        /// <summary>
        /// Kept apart from the DroitTaxeDouane group above: the key's segment is
        /// DroitTaxeDouaneType, not DroitTaxeDouane.
        /// </summary>
        public static class DroitTaxeDouaneType
        {
            public static readonly string DroitTaxeDouaneTypeObligatoire = "ComptaMat.Parametre.Erreur.DroitTaxeDouaneType.DroitTaxeDouaneTypeObligatoire";
        }

        /// <summary>
        /// MillesimeObligatoire here lies under Parametre, while MvtComptaMat.MillesimeObligatoire
        /// lies under Declarations. They are different entries, chosen by the group a caller names.
        /// </summary>
        public static class Millesime
        {
            public static readonly string MillesimeObligatoire = "ComptaMat.Parametre.Erreur.Millesime.MillesimeObligatoire";
            public static readonly string MillesimeInexistant = "ComptaMat.Parametre.Erreur.Millesime.MillesimeInexistant";
            public static readonly string MillesimeMouvementeEnComptaMatiere = "ComptaMat.Parametre.Erreur.Millesime.MillesimeMouvementeEnComptaMatiere";
            /// <summary>
            /// MillesimeSur4Chiffres names a four-digit rule that this class does not check; only
            /// the key is held here.
            /// </summary>
            public static readonly string MillesimeSur4Chiffres = "ComptaMat.Parametre.Erreur.Millesime.MillesimeSur4Chiffres";
        }

        /// <summary>
        /// A single-key group under the usual Parametre.Erreur path.
        /// </summary>
        public static class CompteAge
        {
            public static readonly string CompteAgeInexistant = "ComptaMat.Parametre.Erreur.CompteAge.CompteAgeInexistant";
        }

        /// <summary>
        /// Two keys for the same subject, one ending Inexistant and one ending Obligatoire,
        /// following the same path pattern as the groups around it.
        /// </summary>
        public static class EtatFiscalLoge
        {
            public static readonly string EtatFiscalLogeInexistant = "ComptaMat.Parametre.Erreur.EtatFiscalLoge.EtatFiscalLogeInexistant";
            public static readonly string EtatFiscalLogeObligatoire = "ComptaMat.Parametre.Erreur.EtatFiscalLoge.EtatFiscalLogeObligatoire";
        }

        /// <summary>
        /// A single-key group whose field follows the name-plus-Obligatoire pattern also used by
        /// CategPdtImposable.
        /// </summary>
        public static class DetentionDroit
        {
            public static readonly string DetentionDroitObligatoire = "ComptaMat.Parametre.Erreur.DetentionDroit.DetentionDroitObligatoire";
        }
        
        /// <summary>
        /// This class shares its name with fields in both message groups. From outside,
        /// BusinessErrorResComptaMat.EntrFisc is this class, while MessageDonneeUtilisee.EntrFisc
        /// and MessageDonneeReference.EntrFisc are strings.
        /// </summary>
        public static class EntrFisc
        {

            #region resx
            /// <summary>
            /// A private prefix like VINALCRESX. The keys below repeat it in full, so changing it
            /// has no effect on their values.
            /// </summary>
            private const string resx = "ComptaMat.Parametre.Erreur.EntrFisc.";
            #endregion
            public static readonly string EntrFiscAssocieSocieteDepot = "ComptaMat.Parametre.Erreur.EntrFisc.EntrFiscAssocieSocieteDepot";
            public static readonly string EntrFiscNrAcciseExisteDeja = "ComptaMat.Parametre.Erreur.EntrFisc.EntrFiscNrAcciseExisteDeja";
            public static readonly string EntrFiscInexistant = "ComptaMat.Parametre.Erreur.EntrFisc.EntrFiscInexistant";
            public static readonly string NumeroCautionNonRenseigne = "ComptaMat.Parametre.Erreur.EntrFisc.NumeroCautionNonRenseigne";
            public static readonly string RaisonSocialeCautionNonRenseignee = "ComptaMat.Parametre.Erreur.EntrFisc.RaisonSocialeCautionNonRenseignee";
            public static readonly string StatutDeclarantNonModifiable = "ComptaMat.Parametre.Erreur.EntrFisc.StatutDeclarantNonModifiable";
            public static readonly string ModificationImpossibleUtilisationCaps = "ComptaMat.Parametre.Erreur.EntrFisc.ModificationImpossibleUtilisationCaps";
            /// <summary>
            /// This key and SeulUnStatutRecoltantEstAutoriseEnRCA at the end of the group both
            /// concern the declarant status. They are separate entries and are not interchangeable.
            /// </summary>
            public static readonly string StatutDeclarantNonRecoltantInterdit = "ComptaMat.Parametre.Erreur.EntrFisc.StatutDeclarantNonRecoltantInterdit";
            public static readonly string MoisDebutCampagneObligatoire = "ComptaMat.Parametre.Erreur.EntrFisc.MoisDebutCampagneObligatoire";
            public static readonly string CorrespondanceIIEE = "ComptaMat.Parametre.Erreur.EntrFisc.CorrespondanceIIEE";
            public static readonly string SuppressionCampagneImpossible = "ComptaMat.Parametre.Erreur.EntrFisc.SuppressionCampagneImpossible";
            public static readonly string AucunDepotAssocie = "ComptaMat.Parametre.Erreur.EntrFisc.AucunDepotAssocie";
            public static readonly string SeulUnStatutRecoltantEstAutoriseEnRCA = "ComptaMat.Parametre.Erreur.EntrFisc.SeulUnStatutRecoltantEstAutoriseEnRCA";
        }
        
        /// <summary>
        /// Campaign keys under the Parametre.Erreur.Campagne path. HorsCampagne here differs from
        /// ErreursCommunes.HorsCampagneEnCours and from MvtComptaMat.DateSaisieHorsCampagne, so
        /// three distinct entries cover similar wording.
        /// </summary>
        public static class Campagne
        {
            public static readonly string CampagneNonOuverte = "ComptaMat.Parametre.Erreur.Campagne.CampagneNonOuverte";
            public static readonly string CampagneCloturee = "ComptaMat.Parametre.Erreur.Campagne.CampagneCloturee";
            public static readonly string LimiteCampagneOuverte = "ComptaMat.Parametre.Erreur.Campagne.LimiteCampagneOuverte";
            public static readonly string OuvertureCampagneImpossible = "ComptaMat.Parametre.Erreur.Campagne.OuvertureCampagneImpossible";
            public static readonly string MoisCloture="ComptaMat.Parametre.Erreur.Campagne.MoisCloture";            
            public static readonly string HorsCampagne = "ComptaMat.Parametre.Erreur.Campagne.HorsCampagne";
            public static readonly string CampagneInexistante = "ComptaMat.Parametre.Erreur.Campagne.CampagneInexistante";
            public static readonly string ExerciceInexistant = "ComptaMat.Parametre.Erreur.Campagne.ExerciceInexistant";
            /// <summary>
            /// RecalculChevauchementCampagne and RecalculExerciceNon12Mois both start with Recalcul
            /// but are independent keys. ExerciceInexistant and CampagneInexistante likewise differ
            /// in both subject and gender ending.
            /// </summary>
            public static readonly string RecalculChevauchementCampagne = "ComptaMat.Parametre.Erreur.Campagne.RecalculChevauchementCampagne";
            public static readonly string ClotureAutomatique = "ComptaMat.Parametre.Erreur.Campagne.ClotureAutomatique";
            public static readonly string RecalculExerciceNon12Mois = "ComptaMat.Parametre.Erreur.Campagne.RecalculExerciceNon12Mois";
            public static readonly string PeriodeSurPlusieursCampagnes = "ComptaMat.Parametre.Erreur.Campagne.PeriodeSurPlusieursCampagnes";
        }

        /// <summary>
        /// From here on the keys use the Declarations area instead of Parametre, with the group
        /// name as the segment after Erreur.
        /// </summary>
        public static class ImpressionDRM
        {
            /// <summary>
            /// Three DtFin keys share one prefix and differ only in the word after Hors, so a
            /// caller picks the one that matches the period it compared against.
            /// </summary>
            public static readonly string DtFinHorsMoisDeclaration = "ComptaMat.Declarations.Erreur.ImpressionDRM.DtFinHorsMoisDeclaration";
            public static readonly string DtFinHorsTrimestreDeclaration = "ComptaMat.Declarations.Erreur.ImpressionDRM.DtFinHorsTrimestreDeclaration";
            public static readonly string DtFinHorsAnneeDeclaration = "ComptaMat.Declarations.Erreur.ImpressionDRM.DtFinHorsAnneeDeclaration";
            public static readonly string EcritureClotureModifiee = "ComptaMat.Declarations.Erreur.ImpressionDRM.EcritureClotureModifiee";
            public static readonly string BaseTaxeNonGeree = "ComptaMat.Declarations.Erreur.ImpressionDRM.BaseTaxeNonGeree";
            public static readonly string DAICampagneNonOuverte = "ComptaMat.Declarations.Erreur.ImpressionDRM.DAICampagneNonOuverte";
            public static readonly string RegistreInventaireFinCpgInclus = "ComptaMat.Declarations.Erreur.ImpressionDRM.RegistreInventaireFinCpgInclus";
            /// <summary>
            /// This is not the same key as ImpressionStock.TropDeDonneesAImprimerDRM, which lies
            /// under a different module prefix altogether.
            /// </summary>
            public static readonly string TropDeDonneesAImprimer = "ComptaMat.Declarations.Erreur.ImpressionDRM.TropDeDonneesAImprimer";
            /// <summary>
            /// ManqueInventaireFinCampagne comes in three forms in this group: with the suffix
            /// SuspAcq here, plain, and with CRD near the end. Each is its own key.
            /// </summary>
            public static readonly string ManqueInventaireFinCampagneSuspAcq = "ComptaMat.Declarations.Erreur.ImpressionDRM.ManqueInventaireFinCampagneSuspAcq";
            public static readonly string BaseTaxeSucreNonGeree = "ComptaMat.Declarations.Erreur.ImpressionDRM.BaseTaxeSucreNonGeree";
            public static readonly string ManqueInfoCheminSauvegarde = "ComptaMat.Declarations.Erreur.ImpressionDRM.ManqueInfoCheminSauvegarde";
            public static readonly string ManqueInfoRegistre = "ComptaMat.Declarations.Erreur.ImpressionDRM.ManqueInfoRegistre";
            public static readonly string ProduitConcerneSelectionne = "ComptaMat.Declarations.Erreur.ImpressionDRM.ProduitConcerneSelectionne";
            public static readonly string BourgogneNePasValiderDematVin = "ComptaMat.Declarations.Erreur.ImpressionDRM.BourgogneNePasValiderDematVin";
            public static readonly string PortailObligatoireEditionDemat = "ComptaMat.Declarations.Erreur.ImpressionDRM.PortailObligatoireEditionDemat";
            public static readonly string EditionImpossibleMEBAlcoolFort = "ComptaMat.Declarations.Erreur.ImpressionDRM.EditionImpossibleMEBAlcoolFort";
            public static readonly string ManqueInventaireFinCampagne = "ComptaMat.Declarations.Erreur.ImpressionDRM.ManqueInventaireFinCampagne";
            public static readonly string ManqueInventaireFinCampagneCRD = "ComptaMat.Declarations.Erreur.ImpressionDRM.ManqueInventaireFinCampagneCRD";
        }
        /// <summary>
        /// Keys about movement entries under Declarations. Only some names here end in Fmt, unlike
        /// MvtComptaMatDetail where all of them do.
        /// </summary>
        public static class MvtComptaMat
        {
            public static readonly string EntrFiscCampagneDifferent = "ComptaMat.Declarations.Erreur.MvtComptaMat.EntrFiscCampagneDifferent";
            public static readonly string DtObligatoire = "ComptaMat.Declarations.Erreur.MvtComptaMat.DtObligatoire";
            public static readonly string CentilisationObligatoire = "ComptaMat.Declarations.Erreur.MvtComptaMat.CentilisationObligatoire";
            public static readonly string InfoCapsuleObligatoire = "ComptaMat.Declarations.Erreur.MvtComptaMat.InfoCapsuleObligatoire";
            public static readonly string VinAlcObligatoire = "ComptaMat.Declarations.Erreur.MvtComptaMat.VinAlcObligatoire";
            public static readonly string ProduitDeriveObligatoire = "ComptaMat.Declarations.Erreur.MvtComptaMat.ProduitDeriveObligatoire";
            public static readonly string VolEtQteIncoherent = "ComptaMat.Declarations.Erreur.MvtComptaMat.VolEtQteIncoherent";
            public static readonly string ProduitObligatoire = "ComptaMat.Declarations.Erreur.MvtComptaMat.ProduitObligatoire";
            public static readonly string MillesimeObligatoire = "ComptaMat.Declarations.Erreur.MvtComptaMat.MillesimeObligatoire";
            public static readonly string RegistreESCapsule = "ComptaMat.Declarations.Erreur.MvtComptaMat.RegistreESCapsule";
            public static readonly string DegreObligatoire = "ComptaMat.Declarations.Erreur.MvtComptaMat.DegreObligatoire";
            /// <summary>
            /// The suffix Fmt on EntrFiscObligatoireFmt and VCILogeInterditFmt is part of the field
            /// and key name only. The value is still a plain key, and anything the suffix stands
            /// for is handled outside this class.
            /// </summary>
            public static readonly string EntrFiscObligatoireFmt = "ComptaMat.Declarations.Erreur.MvtComptaMat.EntrFiscObligatoireFmt";
            public static readonly string EtatFiscalCRDVinSansCRD = "ComptaMat.Declarations.Erreur.MvtComptaMat.EtatFiscalCRDVinSansCRD";
            public static readonly string MouvementComptaMatDepotNonFiscal = "ComptaMat.Declarations.Erreur.MvtComptaMat.MouvementComptaMatDepotNonFiscal";
            public static readonly string VolumeOuQuantiteNegatif = "ComptaMat.Declarations.Erreur.MvtComptaMat.VolumeOuQuantiteNegatif";
            public static readonly string DateMouvementDRMCloture = "ComptaMat.Declarations.Erreur.MvtComptaMat.DateMouvementDRMCloture";
            public static readonly string TypeConditionnementObligatoire = "ComptaMat.Declarations.Erreur.MvtComptaMat.TypeConditionnementObligatoire";
            public static readonly string DetentionIncoherente = "ComptaMat.Declarations.Erreur.MvtComptaMat.DetentionIncoherente";
            public static readonly string VenteAcquitteNonCRD = "ComptaMat.Declarations.Erreur.MvtComptaMat.VenteAcquitteNonCRD";
            public static readonly string PdtOenoObligatoire = "ComptaMat.Declarations.Erreur.MvtComptaMat.PdtOenoObligatoire";
            public static readonly string VCILogeInterditFmt = "ComptaMat.Declarations.Erreur.MvtComptaMat.VCILogeInterditFmt";
            public static readonly string QuantiteDecimaleInterdite = "ComptaMat.Declarations.Erreur.MvtComptaMat.QuantiteDecimaleInterdite";
            /// <summary>
            /// DateSaisieHorsCampagne and DateSaisieHorsDRM differ only in their last word.
            /// DateMouvementDRMCloture above is a third, separate key about dates.
            /// </summary>
            public static readonly string DateSaisieHorsCampagne = "ComptaMat.Declarations.Erreur.MvtComptaMat.DateSaisieHorsCampagne";
            public static readonly string DateSaisieHorsDRM = "ComptaMat.Declarations.Erreur.MvtComptaMat.DateSaisieHorsDRM";
            public static readonly string SuspenduCRDTiersInterdit = "ComptaMat.Declarations.Erreur.MvtComptaMat.SuspenduCRDTiersInterdit";
            public static readonly string NegociantBanacInterdit = "ComptaMat.Declarations.Erreur.MvtComptaMat.NegociantBanacInterdit";
        }
        /// <summary>
        /// Every key in this group ends in Fmt, and every one sits under the MvtComptaMatDetail
        /// segment.
        /// </summary>
        public static class MvtComptaMatDetail
        {
            public static readonly string EcritureParenteInexistanteFmt = "ComptaMat.Declarations.Erreur.MvtComptaMatDetail.EcritureParenteInexistanteFmt";
            public static readonly string DtFinProductionIncompatibleFmt = "ComptaMat.Declarations.Erreur.MvtComptaMatDetail.DtFinProductionIncompatibleFmt";
            public static readonly string DtFinUtilisationDepasseeFmt = "ComptaMat.Declarations.Erreur.MvtComptaMatDetail.DtFinUtilisationDepasseeFmt";
            public static readonly string VenteVracAlcoolTaxableInterditFmt = "ComptaMat.Declarations.Erreur.MvtComptaMatDetail.VenteVracAlcoolTaxableInterditFmt";
            /// <summary>
            /// Two lot keys that differ only by DejaInscrit versus PasEncoreInscrit; swapping the
            /// fields gives the opposite entry.
            /// </summary>
            public static readonly string LotNonCommercialisableDejaInscritComptaMatFmt = "ComptaMat.Declarations.Erreur.MvtComptaMatDetail.LotNonCommercialisableDejaInscritComptaMatFmt";
            public static readonly string LotNonCommercialisablePasEncoreInscritComptaMatFmt = "ComptaMat.Declarations.Erreur.MvtComptaMatDetail.LotNonCommercialisablePasEncoreInscritComptaMatFmt";
            public static readonly string EcritureNonCommercialisableSansLotFmt = "ComptaMat.Declarations.Erreur.MvtComptaMatDetail.EcritureNonCommercialisableSansLotFmt";
            public static readonly string ModifImpossibleLotInscritEnComptaMatFmt = "ComptaMat.Declarations.Erreur.MvtComptaMatDetail.ModifImpossibleLotInscritEnComptaMatFmt";
        }
        
        /// <summary>
        /// Keys come in Sucre and Vin pairs: two PremierMois...ReportImpossible keys, and
        /// AucuneLigneSucre and AucuneLigneVin beside a general AucuneLigne, each its own string.
        /// </summary>
        public static class DRMLiquidation
        {
            public static readonly string PremierMoisTaxeSucreReportImpossible = "ComptaMat.Declarations.Erreur.DRMLiquidation.PremierMoisTaxeSucreReportImpossible";
            public static readonly string PremierMoisTaxeVinReportImpossible = "ComptaMat.Declarations.Erreur.DRMLiquidation.PremierMoisTaxeVinReportImpossible";
            public static readonly string TaxeExistante = "ComptaMat.Declarations.Erreur.DRMLiquidation.TaxeExistante";
            public static readonly string TaxeNonAnnualisee = "ComptaMat.Declarations.Erreur.DRMLiquidation.TaxeNonAnnualisee";
            public static readonly string AucuneLigne = "ComptaMat.Declarations.Erreur.DRMLiquidation.AucuneLigne";
            public static readonly string AucuneLigneSucre = "ComptaMat.Declarations.Erreur.DRMLiquidation.AucuneLigneSucre";
            public static readonly string AucuneLigneVin = "ComptaMat.Declarations.Erreur.DRMLiquidation.AucuneLigneVin";
            public static readonly string TaxeSucreInterdite = "ComptaMat.Declarations.Erreur.DRMLiquidation.TaxeSucreInterdite";
        }

        /// <summary>
        /// ModificationImpossible here is separate from VinAlc.ModificationImpossible; the group
        /// segment DRM in the key tells them apart.
        /// </summary>
        public static class DRM
        {
            public static readonly string JourIncorrect = "ComptaMat.Declarations.Erreur.DRM.JourIncorrect";
            /// <summary>
            /// Three MultiUtilisateur keys with near-identical names (MoisCloture, MoisDeCloture
            /// and MoisDeClotureImpossible) are separate strings, so a one-word slip selects a
            /// different entry.
            /// </summary>
            public static readonly string MoisClotureMultiUtilisateur = "ComptaMat.Declarations.Erreur.DRM.MoisClotureMultiUtilisateur";
            public static readonly string MoisDeClotureMultiUtilisateur = "ComptaMat.Declarations.Erreur.DRM.MoisDeClotureMultiUtilisateur";
            public static readonly string MoisDeClotureImpossibleMultiUtilisateur = "ComptaMat.Declarations.Erreur.DRM.MoisDeClotureImpossibleMultiUtilisateur";
            public static readonly string RisqueHistoriqueIncoherent = "ComptaMat.Declarations.Erreur.DRM.RisqueHistoriqueIncoherent";
            public static readonly string DeclotureImpossible = "ComptaMat.Declarations.Erreur.DRM.DeclotureImpossible";
            public static readonly string SuppressionImpossible = "ComptaMat.Declarations.Erreur.DRM.SuppressionImpossible";
            public static readonly string ModificationImpossible = "ComptaMat.Declarations.Erreur.DRM.ModificationImpossible";
            /// <summary>
            /// The only Fmt key in this group; like all the others, its value is a plain key.
            /// </summary>
            public static readonly string UtilisationVinAlcArretCommercialisationFmt = "ComptaMat.Declarations.Erreur.DRM.UtilisationVinAlcArretCommercialisationFmt";
            public static readonly string MiseEnBtNonSynchronisee = "ComptaMat.Declarations.Erreur.DRM.MiseEnBtNonSynchronisee";
        }

        /// <summary>
        /// NumeroAcciseInvalide here is not the same string as ParamRegion.NumeroAcciseInvalide,
        /// whose key lies under a form segment in Parametre.
        /// </summary>
        public static class DRMDematerialisee
        {
            public static readonly string DateManquante = "ComptaMat.Declarations.Erreur.DRMDematerialisee.DateManquante";
            public static readonly string NumeroAcciseInvalide = "ComptaMat.Declarations.Erreur.DRMDematerialisee.NumeroAcciseInvalide";
            public static readonly string NumeroCVIInvalide = "ComptaMat.Declarations.Erreur.DRMDematerialisee.NumeroCVIInvalide";
            public static readonly string VersionNonTrouvee = "ComptaMat.Declarations.Erreur.DRMDematerialisee.VersionNonTrouvee";
            public static readonly string DematerialisationImpossible = "ComptaMat.Declarations.Erreur.DRMDematerialisee.DematerialisationImpossible";
            public static readonly string NumeroSIRETObligatoire="ComptaMat.Declarations.Erreur.DRMDematerialisee.NumeroSIRETObligatoire";
            /// <summary>
            /// Two keys that differ only by the suffix EtNegocVini; callers pick the one whose
            /// wording matches the case they detected.
            /// </summary>
            public static readonly string InterdireImpressionDRMNegociant = "ComptaMat.Declarations.Erreur.DRMDematerialisee.InterdireImpressionDRMNegociant";
            public static readonly string InterdireImpressionDRMNegociantEtNegocVini = "ComptaMat.Declarations.Erreur.DRMDematerialisee.InterdireImpressionDRMNegociantEtNegocVini";
            public static readonly string NrInterProfObligatoire = "ComptaMat.Declarations.Erreur.DRMDematerialisee.NrInterProfObligatoire";
            public static readonly string ObservationObligatoire = "ComptaMat.Declarations.Erreur.DRMDematerialisee.ObservationObligatoire";
            public static readonly string LibFiscalRhumDomTomInterditFmt = "ComptaMat.Declarations.Erreur.DRMDematerialisee.LibFiscalRhumDomTomInterditFmt";
            /// <summary>
            /// ErreurImportDRMWS and ErrAppelWebService are distinct keys despite their overlapping
            /// names.
            /// </summary>
            public static readonly string ErreurImportDRMWS = "ComptaMat.Declarations.Erreur.DRMDematerialisee.ErreurImportDRMWS";
            public static readonly string ErrAppelWebService = "ComptaMat.Declarations.Erreur.DRMDematerialisee.ErrAppelWebService";
        }

        /// <summary>
        /// All four keys in this group end in Fmt and differ only in the word before it.
        /// </summary>
        public static class ImpressionRegistre
        {
            public static readonly string FamilleDifferenteFmt = "ComptaMat.Declarations.Erreur.ImpressionRegistre.FamilleDifferenteFmt";
            public static readonly string PlusieursLignesVracFmt = "ComptaMat.Declarations.Erreur.ImpressionRegistre.PlusieursLignesVracFmt";
            public static readonly string MillesimeDifferentFmt = "ComptaMat.Declarations.Erreur.ImpressionRegistre.MillesimeDifferentFmt";
            public static readonly string ObtenuDifferentFmt = "ComptaMat.Declarations.Erreur.ImpressionRegistre.ObtenuDifferentFmt";
        }

        /// <summary>
        /// Keys under the ExportBeaujolaisEDI segment of Declarations. DonneeNonOptionel,
        /// DonneeVide and DonneesManquantes are three separate entries about data presence.
        /// </summary>
        public static class ExportBeaujolaisEDI
        {
            public static readonly string DonneeNonOptionel = "ComptaMat.Declarations.Erreur.ExportBeaujolaisEDI.DonneeNonOptionel";
            public static readonly string DonneeVide = "ComptaMat.Declarations.Erreur.ExportBeaujolaisEDI.DonneeVide";
            public static readonly string DateNonConforme = "ComptaMat.Declarations.Erreur.ExportBeaujolaisEDI.DateNonConforme";
            public static readonly string FormatInconnu = "ComptaMat.Declarations.Erreur.ExportBeaujolaisEDI.FormatInconnu";
            public static readonly string ConversionErreur = "ComptaMat.Declarations.Erreur.ExportBeaujolaisEDI.ConversionErreur";
            public static readonly string SortieNonNumerique = "ComptaMat.Declarations.Erreur.ExportBeaujolaisEDI.SortieNonNumerique";
            public static readonly string DonneesManquantes = "ComptaMat.Declarations.Erreur.ExportBeaujolaisEDI.DonneesManquantes";
            public static readonly string DepassementNombreDeLignes = "ComptaMat.Declarations.Erreur.ExportBeaujolaisEDI.DepassementNombreDeLignes";
        }

        /// <summary>
        /// The only key outside the ComptaMat prefix: it points into GestionCom.Stock, and its
        /// field name adds DRM while the key's last segment does not. Changes made under the
        /// ComptaMat prefix do not touch it.
        /// </summary>
        public static class ImpressionStock
        {
            public static readonly string TropDeDonneesAImprimerDRM = "GestionCom.Stock.Erreur.ImpressionStock.TropDeDonneesAImprimer";
        }

        /// <summary>
        /// LibelleFiscalObligatoire here is the Declarations key; VinAlc.LibelleFiscalObligatoire
        /// is a different entry under Parametre.
        /// </summary>
        public static class DRMLibCiel
        {
            public static readonly string LibelleCielSurPortailObligatoire = "ComptaMat.Declarations.Erreur.DRMLibCiel.LibelleCielSurPortailObligatoire";
            public static readonly string StockFinMoisPrecedentObligatoire = "ComptaMat.Declarations.Erreur.DRMLibCiel.StockFinMoisPrecedentObligatoire";
            public static readonly string LibelleFiscalObligatoire = "ComptaMat.Declarations.Erreur.DRMLibCiel.LibelleFiscalObligatoire";
        }

        /// <summary>
        /// Declarations keys for the Champagne variant of the dematerialised declaration, kept
        /// apart from DRMDematerialisee under their own segment.
        /// </summary>
        public static class DRMDematerialiseeChampagne
        {
            #region Attributs

            /// <summary>
            /// A private prefix like the other two. Each key below writes out the same text in
            /// full, so editing this constant changes none of them.
            /// </summary>
            private const string resxErreur = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.";
                
            #endregion

            public static readonly string TypeMvtInconnuFmt = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.TypeMvtInconnuFmt";
            public static readonly string ErreurGenerationCodeProduit = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.ErreurGenerationCodeProduit";
            public static readonly string ErreurGenerationCodeCapsule = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.ErreurGenerationCodeCapsule";
            public static readonly string VinAlcNonGere = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.VinAlcNonGere";
            public static readonly string OperationInconnue = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.OperationInconnue";
            /// <summary>
            /// NrInterProfIncorrect here and DRMDematerialisee.NrInterProfObligatoire are separate
            /// keys in separate groups.
            /// </summary>
            public static readonly string NrInterProfIncorrect = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.NrInterProfIncorrect";
            /// <summary>
            /// Four Negatif keys, one each for StockDebut, Sortie, Entree and StockFin, all ending
            /// in Fmt.
            /// </summary>
            public static readonly string StockDebutNegatifFmt = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.StockDebutNegatifFmt";
            public static readonly string SortieNegativeFmt = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.SortieNegativeFmt";
            public static readonly string EntreeNegativeFmt = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.EntreeNegativeFmt";
            public static readonly string StockFinNegatifFmt = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.StockFinNegatifFmt";
            public static readonly string LibelleFiscalNonRenseigneFmt = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.LibelleFiscalNonRenseigneFmt";
            public static readonly string DateAcquittementNonRenseignee = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.DateAcquittementNonRenseignee";
            /// <summary>
            /// The last two keys both end in NonGereCivc and differ only by NonCRD versus CRDBanac,
            /// so picking the wrong field gives the other entry.
            /// </summary>
            public static readonly string CompensationNonCRDNonGereCivc = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.CompensationNonCRDNonGereCivc";
            public static readonly string CompensationCRDBanacNonGereCivc = "ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.CompensationCRDBanacNonGereCivc";
        }

    }
}
