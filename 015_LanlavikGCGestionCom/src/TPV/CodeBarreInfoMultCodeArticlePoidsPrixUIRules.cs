/*
 * Sets defaults on, and validates, a UI entity that describes where an article code, a weight and
 * a price sit inside a barcode of length LongueurCodeBarre. Initialiser gives the entity and its
 * three description ids fresh Guids, clears EstImportNorme and empties the prefix. Controler
 * checks each of the three position ranges in turn and adds every problem it finds to the
 * BusinessResult passed in, without stopping at the first. The checks are: both bounds given,
 * start not after end, a maximum width for weight and price, inside the barcode, and past the
 * prefix. It then requires at least one range, and for each pair of filled ranges asks
 * IntervalleRules whether they overlap; AssocierErreurSelonResultatChevauchement turns that answer
 * into errors on the bounds. The class is static with no fields, so all state lives in the entity
 * and the BusinessResult handed to each call.
 */
using System;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Classe des règles sur les entités UI CodeBarreInfoMultCodeArticlePoidsPrixUI
    /// </summary>
    public static class CodeBarreInfoMultCodeArticlePoidsPrixUIRules
    {
        /// <summary>
        /// Initialise les propriétés par défaut d'une entité CodeBarreInfoMultCodeArticlePoidsPrixUI
        /// </summary>
        /// <param name="codeBarreInfoMultCodeArticlePoidsPrixUIAInitialiser">L'entité CodeBarreInfoMultCodeArticlePoidsPrixUI</param>
        /// <remarks>CodeBarreInfoMult exisite en entité classique, mais le modèle UI est différent.
        /// Par valeurs par défaut : Les id des descriptions sont Guid.Empty. En UI, on veut mettre des Guid.NewGuid() pour être sût 
        /// de bien désigner une nouvelle entité à insérer et non pas qui ait l'air d'une existante
        /// Par cohérence avec ces id on n'efface pas la valeur des descriptions</remarks>
        public static void Initialiser(CodeBarreInfoMultCodeArticlePoidsPrixUI codeBarreInfoMultCodeArticlePoidsPrixUIAInitialiser)
        {
            // There is no null check on the argument, so a null entity throws
            // NullReferenceException on this first assignment, before any property is set.
            codeBarreInfoMultCodeArticlePoidsPrixUIAInitialiser.Id = Guid.NewGuid();
            codeBarreInfoMultCodeArticlePoidsPrixUIAInitialiser.DescriptionCodeArticleId = Guid.NewGuid();
            codeBarreInfoMultCodeArticlePoidsPrixUIAInitialiser.DescriptionPoidsId = Guid.NewGuid();
            codeBarreInfoMultCodeArticlePoidsPrixUIAInitialiser.DescriptionPrixId = Guid.NewGuid();
            // The range bounds, LongueurCodeBarre and CodeDevisePrix are not touched here, so they
            // keep whatever values the entity already held.
            codeBarreInfoMultCodeArticlePoidsPrixUIAInitialiser.EstImportNorme = false;
            // An empty prefix makes Controler take nbCarPrefixe = 0, so any range starting at
            // position 1 or later passes the prefix-overlap checks.
            codeBarreInfoMultCodeArticlePoidsPrixUIAInitialiser.Prefixe = string.Empty;
        }

        /// <summary>
        /// Controle l'entité <see cref="CodeBarreInfoMultCodeArticlePoidsPrixUI"/>.
        /// </summary>
        /// <param name="codeBarreInfoMultCodeArticlePoidsPrixUIAControler">l'entité à contrôler.</param>
        /// <param name="longueurMaxPoidsPrix">longueur max du poids ou du prix</param>
        /// <param name="br">résultat métier</param>
        /// <remarks>Si prefixe null ou empty il n'y a pas de prefixe à prendre et on économise le test de la longueur de la chaine</remarks>
        public static void Controler(CodeBarreInfoMultCodeArticlePoidsPrixUI codeBarreInfoMultCodeArticlePoidsPrixUIAControler,
                                int longueurMaxPoidsPrix, BusinessResult br)
        {
            // Number of leading barcode positions taken by the prefix. Every range check below
            // flags a bound that is less than or equal to it, which treats positions as counted
            // from 1.
            int nbCarPrefixe;

            // These flags record that the user filled at least one bound of a range, even when
            // that range then fails its own checks. The final at-least-one rule and the pairwise
            // overlap checks rely on them.
            bool estRenseigneCodeArticle = false;
            bool estRenseigneCodeBarrePoids = false;
            bool estRenseigneCodeBarrePrix = false;

            // Null and empty are handled the same way: there is no prefix, and the length
            // comparison against the barcode is skipped.
            if (string.IsNullOrEmpty(codeBarreInfoMultCodeArticlePoidsPrixUIAControler.Prefixe))
            {
                nbCarPrefixe = 0;
            }
            else
            {
                // A prefix as long as LongueurCodeBarre passes; only a strictly longer one raises
                // PrefixeTropLong. Validation goes on either way, and the full prefix length is
                // still used by the zone checks below.
                nbCarPrefixe = codeBarreInfoMultCodeArticlePoidsPrixUIAControler.Prefixe.Length;

                //contrôle de cohérence le préfixe ne doit pas dépasser le nombre de caractères du codebarre du codebarre lu
                if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.LongueurCodeBarre < nbCarPrefixe)
                {
                    //'Prefixe' trop long, le préfixe doit être inférieur à la longueur du code barre
                    br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.Prefixe,
                        BusinessErrorKindsGestionCom.CodeBarreInfoMult.PrefixeTropLong,
                        BusinessErrorResGestionCom.CodeBarreInfoMult.PrefixeTropLong);
                }
            }

            // A range counts as filled as soon as either bound has a value. The other checks then
            // run in order, and each failing step stops the later steps for this range.
            if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleDe.HasValue ||
                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleA.HasValue)
            {
                estRenseigneCodeArticle = true;

                // When exactly one bound is missing, DeuxBornesADefinir is attached to that
                // missing bound. The start bound is tested first, so only one of the two errors
                // can be added.
                if (!codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleDe.HasValue)
                {
                    br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleDe,
                        BusinessErrorKindsGestionCom.CodeBarreInfoMult.DeuxBornesADefinir,
                        BusinessErrorResGestionCom.CodeBarreInfoMult.DeuxBornesADefinir);
                }
                else if (!codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleA.HasValue)
                {
                    br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleA,
                        BusinessErrorKindsGestionCom.CodeBarreInfoMult.DeuxBornesADefinir,
                        BusinessErrorResGestionCom.CodeBarreInfoMult.DeuxBornesADefinir);
                }
                else
                {
                    // Both bounds have values here, so the lifted comparison behaves like a plain
                    // one. For example, De 8 and A 5 gives BorneDeSupBorneA on the start bound,
                    // and the barcode and prefix checks are skipped.
                    if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleDe > codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleA)
                    {
                        br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleDe,
                            BusinessErrorKindsGestionCom.CodeBarreInfoMult.BorneDeSupBorneA,
                            BusinessErrorResGestionCom.CodeBarreInfoMult.BorneDeSupBorneA);
                    }
                    else
                    {
                        // Each bound is checked on its own against the barcode length, so both can
                        // get an error. With LongueurCodeBarre 13, De 10 and A 14, only A is
                        // flagged; a bound equal to 13 is accepted.
                        if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleDe.Value > codeBarreInfoMultCodeArticlePoidsPrixUIAControler.LongueurCodeBarre)
                        {
                            br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleDe,
                                BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre,
                                BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre);
                        }
                        if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleA.Value > codeBarreInfoMultCodeArticlePoidsPrixUIAControler.LongueurCodeBarre)
                        {
                            br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleA,
                                BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre,
                                BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre);
                        }

                        //contrôle de cohérence le préfixe ne doit pas dépasser le nombre de caractères du codebarre du codebarre lu
                        if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleDe.Value <= nbCarPrefixe)
                        {
                            //la zone chevauche le préfixe
                            br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleDe,
                                BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe,
                                BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe);
                        }
                        // With prefix "20", nbCarPrefixe is 2: range 1..6 flags only its start,
                        // and range 2..2 flags both bounds. Because De <= A already holds, an end
                        // inside the prefix always comes with a start inside it too.
                        if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleA.Value <= nbCarPrefixe)
                        {
                            //la zone chevauche le préfixe
                            br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleA,
                                BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe,
                                BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe);
                        }
                    }
                }
            }

            // The weight range follows the same pattern as the article-code range, with an extra
            // maximum-width check before the position checks.
            if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe.HasValue ||
                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA.HasValue)
            {
                estRenseigneCodeBarrePoids = true;
                if (!codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe.HasValue)
                {
                    br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe,
                        BusinessErrorKindsGestionCom.CodeBarreInfoMult.DeuxBornesADefinir,
                        BusinessErrorResGestionCom.CodeBarreInfoMult.DeuxBornesADefinir);
                }
                else if (!codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA.HasValue)
                {
                    br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA,
                        BusinessErrorKindsGestionCom.CodeBarreInfoMult.DeuxBornesADefinir,
                        BusinessErrorResGestionCom.CodeBarreInfoMult.DeuxBornesADefinir);
                }
                else
                {
                    if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe > codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA)
                    {
                        br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe,
                            BusinessErrorKindsGestionCom.CodeBarreInfoMult.BorneDeSupBorneA,
                            BusinessErrorResGestionCom.CodeBarreInfoMult.BorneDeSupBorneA);
                    }
                    else
                    {
                        //contrôle longueur maxi interdite (rien si -1)
                        bool estPoidsTropLong = false;

                        // A negative longueurMaxPoidsPrix, such as -1, turns the width limit off.
                        // A value of 0 rejects every range, because an ordered range is at least
                        // one character wide.
                        if (longueurMaxPoidsPrix >= 0)
                        {
                            // The width counts both ends. De 8 and A 12 gives 12 - 8 + 1 = 5,
                            // which passes with a maximum of 5; with a maximum of 4 it raises
                            // PoidsQteTropLong on A, with the limit passed as the message
                            // parameter.
                            var longueurChampSaisi = (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA - codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe + 1);
                            if (longueurChampSaisi > longueurMaxPoidsPrix)
                            {
                                // Poids en quantité trop long
                                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA,
                                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.PoidsQteTropLong,
                                    BusinessErrorResGestionCom.CodeBarreInfoMult.PoidsQteTropLong,
                                    longueurMaxPoidsPrix.ToString());
                                // Setting this flag skips the barcode and prefix checks below, so
                                // a range that is too wide reports only its width error.
                                estPoidsTropLong = true;
                            }
                        }

                        if (!estPoidsTropLong)
                        {
                            // These are the same independent in-barcode checks as for the article
                            // code, run only once the width is accepted.
                            if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe.Value > codeBarreInfoMultCodeArticlePoidsPrixUIAControler.LongueurCodeBarre)
                            {
                                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe,
                                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre,
                                    BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre);
                            }
                            if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA.Value > codeBarreInfoMultCodeArticlePoidsPrixUIAControler.LongueurCodeBarre)
                            {
                                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA,
                                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre,
                                    BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre);
                            }

                            //contrôle de cohérence le préfixe ne doit pas dépasser le nombre de caractères du codebarre du codebarre lu
                            if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe.Value <= nbCarPrefixe)
                            {
                                //la zone chevauche le préfixe
                                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe,
                                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe,
                                    BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe);
                            }
                            // This is the same prefix rule as for the article code: a bound at or
                            // before the last prefix position gets ZoneChevauchePrefixe.
                            if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA.Value <= nbCarPrefixe)
                            {
                                //la zone chevauche le préfixe
                                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA,
                                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe,
                                    BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe);
                            }
                        }
                    }
                }
            }

            // The price range repeats the weight rules but raises MontantTTCTropLong for the
            // width, and it also requires a currency.
            if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe.HasValue ||
                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA.HasValue)
            {
                estRenseigneCodeBarrePrix = true;
                if (!codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe.HasValue)
                {
                    br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe,
                        BusinessErrorKindsGestionCom.CodeBarreInfoMult.DeuxBornesADefinir,
                        BusinessErrorResGestionCom.CodeBarreInfoMult.DeuxBornesADefinir);
                }
                else if (!codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA.HasValue)
                {
                    br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA,
                        BusinessErrorKindsGestionCom.CodeBarreInfoMult.DeuxBornesADefinir,
                        BusinessErrorResGestionCom.CodeBarreInfoMult.DeuxBornesADefinir);
                }
                else
                {
                    if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe > codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA)
                    {
                        br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe,
                            BusinessErrorKindsGestionCom.CodeBarreInfoMult.BorneDeSupBorneA,
                            BusinessErrorResGestionCom.CodeBarreInfoMult.BorneDeSupBorneA);
                    }
                    else
                    {
                        //contrôle longueur maxi interdite (rien si -1)
                        bool estPrixTropLong = false;

                        if (longueurMaxPoidsPrix >= 0)
                        {
                            // This is the same inclusive width as for weight: PrixDe 3 and PrixA 7
                            // makes 5 characters, compared with the same longueurMaxPoidsPrix.
                            var longueurChampSaisi = (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA - codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe + 1);
                            if (longueurChampSaisi > longueurMaxPoidsPrix)
                            {
                                // Montant TTC trop long
                                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA,
                                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.MontantTTCTropLong,
                                    BusinessErrorResGestionCom.CodeBarreInfoMult.MontantTTCTropLong,
                                    longueurMaxPoidsPrix.ToString());
                                // As for weight, a price range that is too wide skips every check
                                // that follows, including the currency check.
                                estPrixTropLong = true;
                            }
                        }

                        // The position, prefix and currency checks run only here. A price range
                        // that is half-filled, inverted or too wide therefore never reports a
                        // missing CodeDevisePrix.
                        if (!estPrixTropLong)
                        {
                            if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe.Value > codeBarreInfoMultCodeArticlePoidsPrixUIAControler.LongueurCodeBarre)
                            {
                                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe,
                                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre,
                                    BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre);
                            }
                            if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA.Value > codeBarreInfoMultCodeArticlePoidsPrixUIAControler.LongueurCodeBarre)
                            {
                                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA,
                                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre,
                                    BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneHorsCodeBarre);
                            }

                            //contrôle de cohérence le préfixe ne doit pas dépasser le nombre de caractères du codebarre du codebarre lu
                            if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe.Value <= nbCarPrefixe)
                            {
                                //la zone chevauche le préfixe
                                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe,
                                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe,
                                    BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe);
                            }
                            // After the prefix rule, CodeDevisePrix is required: null or empty
                            // raises MonnaieObligatoire on that property.
                            if (codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA.Value <= nbCarPrefixe)
                            {
                                //la zone chevauche le préfixe
                                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA,
                                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe,
                                    BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneChevauchePrefixe);
                            }

                            //contrôle code devise obligatoire
                            if (string.IsNullOrEmpty(codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeDevisePrix))
                            {
                                // Devise obligatoire
                                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeDevisePrix,
                                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.MonnaieObligatoire,
                                    BusinessErrorResGestionCom.CodeBarreInfoMult.MonnaieObligatoire);
                            }
                        }
                    }
                }
            }

            // The flags are set even for ranges that failed their own checks, so a range with a
            // single bound still counts as filled. When none is filled, ObligationAuMoinsUn is
            // attached to the entity itself rather than to one property.
            if (!(estRenseigneCodeArticle || estRenseigneCodeBarrePoids || estRenseigneCodeBarrePrix))
            {
                //'Champ identifiant' : Au moins l'une des parties du champ code barre doit être renseignée
                br.AddError(() => codeBarreInfoMultCodeArticlePoidsPrixUIAControler,
                    BusinessErrorKindsGestionCom.CodeBarreInfoMult.ObligationAuMoinsUn,
                    BusinessErrorResGestionCom.CodeBarreInfoMult.ObligationAuMoinsUn);
            }
            else
            {
                // Each pair of filled ranges is compared for overlap. The flags may be true for a
                // half-filled range, so IntervalleRules can receive a missing bound here.
                if (estRenseigneCodeArticle && estRenseigneCodeBarrePoids)
                {
                    // The weight range is passed first and the article-code range second. Any
                    // overlap errors therefore land on the weight bounds, never on the
                    // article-code bounds.
                    var chevauchement = IntervalleRules.ControlerChevauchement(codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe,
                                                                                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA,
                                                                                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleDe,
                                                                                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleA);
                    AssocierErreurSelonResultatChevauchement(br, () => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe,
                                                                 () => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA,
                                                                 chevauchement);
                }
                // The price range is passed first, so a clash with the article code is reported on
                // the price bounds.
                if (estRenseigneCodeArticle && estRenseigneCodeBarrePrix)
                {
                    var chevauchement = IntervalleRules.ControlerChevauchement(codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe,
                                                                                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA,
                                                                                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleDe,
                                                                                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.CodeArticleA);
                    AssocierErreurSelonResultatChevauchement(br, () => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe,
                                                                 () => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA,
                                                                 chevauchement);
                }
                // Price again comes first, so a price bound can collect two ZoneChevauchement
                // errors: one from the article-code comparison and one from this weight
                // comparison.
                if (estRenseigneCodeBarrePoids && estRenseigneCodeBarrePrix)
                {

                    // A clash between weight and price is reported only on the price bounds, even
                    // though the weight range may also be flagged against the article code above.
                    var chevauchement = IntervalleRules.ControlerChevauchement(codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe,
                                                                                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA,
                                                                                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsDe,
                                                                                codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PoidsA);
                    AssocierErreurSelonResultatChevauchement(br, () => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixDe,
                                                                 () => codeBarreInfoMultCodeArticlePoidsPrixUIAControler.PrixA,
                                                                 chevauchement);
                }
            }
        }

        /// <summary>
        /// Turns the overlap result from IntervalleRules into errors on the first range passed in:
        /// the left-overlap flag marks its start bound and the right-overlap flag marks its end
        /// bound. The generic parameter lets the same helper take property expressions of whatever
        /// type the bounds have.
        /// </summary>
        private static void AssocierErreurSelonResultatChevauchement<TPropertyType>(BusinessResult br,
                                                                                    Expression<Func<TPropertyType>> proprieteDebutIntervalle,
                                                                                    Expression<Func<TPropertyType>> proprieteFinIntervalle,
                                                                                    IntervalleModeChevauchementEnum chevauchement)
        {
            // With no overlap there is nothing to report, so the flag tests are skipped.
            if (chevauchement == IntervalleModeChevauchementEnum.PasChevauchement)
            {
                return;
            }

            // Each flag is tested with a bitwise AND against the combined value, so a result
            // carrying both flags raises one error on each bound.
            if ((chevauchement & IntervalleModeChevauchementEnum.IntervalleGaucheChevauche) != IntervalleModeChevauchementEnum.PasChevauchement)
            {
                br.AddError(proprieteDebutIntervalle, BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneChevauchement, BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneChevauchement);
            }
            // This test runs independently of the previous one, not as an else-if, so the start
            // and end errors can both be added for the same comparison.
            if ((chevauchement & IntervalleModeChevauchementEnum.IntervalleDroitChevauche) != IntervalleModeChevauchementEnum.PasChevauchement)
            {
                br.AddError(proprieteFinIntervalle, BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneChevauchement, BusinessErrorResGestionCom.CodeBarreInfoMult.ZoneChevauchement);
            }
        }
    }
}
