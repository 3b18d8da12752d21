/*
 * Sorts declaration tag codes into movement families by declarant status, and gives the tag list
 * each status may use plus three Helix portal types. ListeBalise sets each status's reference
 * codes: MVR_ for Lanlavik, ADMIN_ for Administrateur, and Ex/Sx and MV_ for MainLevee. The Est…
 * predicates then place a code in a family: capsule entry or exit, Acquitte entry or exit, and
 * Suspendu entry, exit or binary operation. The status-dependent predicates resolve one candidate
 * per row through DonnerBaliseUnitaireRNV. EstVinSortieSuspendu and EstVinEntreeSuspendu take no
 * status and list codes of all three prefixes together. None of these methods reads or writes
 * shared state.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationBourgogneRules
    {
        /// <summary>
        /// Returns true only when the wine has one of four interprofession reserve codes. A null
        /// wine or an empty code gives false, not an exception.
        /// </summary>
        public static bool EstVinDeReserve(VinAlc vinAlc)
        {
            // Checking for null and empty first means the comparisons below only see a real code.
            if (vinAlc != null && !string.IsNullOrEmpty(vinAlc.CodeInterProf))
            {
                // Ordinal comparison ignoring case: "reserveb" and "Reserve_Inf_5500S" match, but
                // a value with extra spaces such as "RESERVEB " does not, because nothing is
                // trimmed.
                if (String.Compare(vinAlc.CodeInterProf, "RESERVEB", StringComparison.OrdinalIgnoreCase) == 0
                   || String.Compare(vinAlc.CodeInterProf, "RESERVES", StringComparison.OrdinalIgnoreCase) == 0
                   || String.Compare(vinAlc.CodeInterProf, "RESERVE_INF_5500B", StringComparison.OrdinalIgnoreCase) == 0
                   || String.Compare(vinAlc.CodeInterProf, "RESERVE_INF_5500S", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }
            // Reached for a null wine, an empty code, or any code other than the four listed.
            return false;
        }

        //#41508
        public static List<ParametreCst.TypeDRMPortailDemat> DonnerListePortailHelix()
        {
            // A new list is built on every call, so a caller may add or remove entries without
            // changing what later calls return.
            List<ParametreCst.TypeDRMPortailDemat> listePortailDemat = new List<ParametreCst.TypeDRMPortailDemat>
            {
                ParametreCst.TypeDRMPortailDemat.Helix_DRM,
                ParametreCst.TypeDRMPortailDemat.Helix_XML_ALIM,
                ParametreCst.TypeDRMPortailDemat.Helix_XML
            };
            return listePortailDemat;
        }
        
        /// <summary>
        /// Builds the reference tag list for one declarant status. The list has no duplicates
        /// within a branch, keeps insertion order and is new on every call. Statuses other than the
        /// three handled here throw instead of returning an empty list.
        /// </summary>
        public static List<CodeBaliseEnum> ListeBalise(ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Starts empty and is filled by exactly one branch below. The else branch throws, so
            // an empty list is never returned.
            List<CodeBaliseEnum> listeBaliseRef = new List<CodeBaliseEnum>();
            // Lanlavik gets only MVR_ codes, Administrateur only ADMIN_ codes, and MainLevee the
            // Ex/Sx and MV_ codes. This matches the slot each status uses in the three-way checks
            // below.
            if (statutDeclarant == ParametreCst.StatutDeclarantEnum.Lanlavik)
            {
                // MVR_7M, 7MbisBis, 7Mbis, 7M2 and 7MA are the Lanlavik codes that
                // EstVinOperationBinaireSuspendu accepts for this status.
                listeBaliseRef.Add(CodeBaliseEnum.MVR_7M);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_7MbisBis);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_7Mbis);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_7M2);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_7MA);
                // MVR_8D, 8A, 8B, 8E, 8C and 8CA are the Lanlavik slots in EstVinEntreeAcquitte.
                // MVR_8D appears there only for Lanlavik and Administrateur, because its MainLevee
                // slot is null.
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8D);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8E);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8C);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8CA);
                // MVR_32 and 34 to 38 are the Lanlavik slots in EstVinSortieAcquitte. MVR_36 and
                // 37 have no Administrateur counterpart there.
                listeBaliseRef.Add(CodeBaliseEnum.MVR_32);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_35);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_36);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_37);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_34);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_38);
                // MVR_7A, the 8xA/8xB/8DD/8F/8FF codes and MVR_11A to 13C are accepted by
                // EstVinEntreeSuspendu. Note that MVR_8AA is an entry Suspendu code while MVR_8A
                // is an entry Acquitte code.
                listeBaliseRef.Add(CodeBaliseEnum.MVR_7A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8AA);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8BA);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8BB);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8CB);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8DA);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8DD);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8F);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_8FF);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_11A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_11B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_11C);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_12A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_12B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_12C);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_13A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_13B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_13C);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_14A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_14B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_14C);
                // MVR_14A to 20C and 22C are the Lanlavik codes accepted by EstVinSortieSuspendu.
                // MVR_19A is the exception in this run: it is listed in EstVinEntreeSuspendu, not
                // in the exit list.
                listeBaliseRef.Add(CodeBaliseEnum.MVR_15A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_15B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_15C);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_16A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_16B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_16C);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_17A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_17B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_17C);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_18A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_18B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_18C);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_19A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_19B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_19C);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_20A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_20B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_20C);
                // MVR_22C is a Suspendu exit code, unlike MVR_22A two lines below, which is a
                // capsule entry code.
                listeBaliseRef.Add(CodeBaliseEnum.MVR_22C);
                // MVR_21A, 22A and 23A are the Lanlavik capsule entry codes in EstEntreeCapsule.
                // MVR_24B, 25B and 26B are the capsule exit codes in EstSortieCapsule.
                listeBaliseRef.Add(CodeBaliseEnum.MVR_21A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_22A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_23A);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_24B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_25B);
                listeBaliseRef.Add(CodeBaliseEnum.MVR_26B);
            }
            else if (statutDeclarant == ParametreCst.StatutDeclarantEnum.Administrateur) //3274
            {
                // ADMIN_5M, 5MbisBis, 5Mbis, 5M2 and 5MA match the Administrateur slots in
                // EstVinOperationBinaireSuspendu.
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_5M);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_5MbisBis);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_5Mbis);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_5M2);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_5MA);
                // ADMIN_6D, 6DA, 6CA, 6C and 6B are the Administrateur Acquitte entry codes.
                // ADMIN_6DA is the only one with no MV_ or MVR_ counterpart.
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6D);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6DA);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6CA);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6C);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6B);
                // ADMIN_5A, 6A, 6AA, 6BA, 6BB, 6CB, 6DD, 6E, 6F and 6FF are the Administrateur
                // codes accepted by EstVinEntreeSuspendu.
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_5A);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6A);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6AA);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6BA);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6BB);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6CB);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6DD);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6E);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6F);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_6FF);
                // ADMIN_38, 32, 36, 33, 37 and 30 are the Administrateur Acquitte exit codes.
                // ADMIN_37 and 38 have null MainLevee and Lanlavik slots in EstVinSortieAcquitte.
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_38);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_32);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_36);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_33);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_37);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_30);
                // ADMIN_9A to 13B are the Administrateur codes listed in EstVinSortieSuspendu.
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_9A);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_9B);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_9C);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_10A);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_10B);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_10C);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_11A);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_11B);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_11C);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_12A);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_12B);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_12C);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_13A);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_13B);
                // ADMIN_19A, 20A and 21A are capsule entry codes, and 22B, 23B and 24B are capsule
                // exit codes, per EstEntreeCapsule and EstSortieCapsule.
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_19A);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_20A);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_21A);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_22B);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_23B);
                listeBaliseRef.Add(CodeBaliseEnum.ADMIN_24B);
            }
            else if (statutDeclarant == ParametreCst.StatutDeclarantEnum.MainLevee)
            {
                // The Ex codes here are all listed in EstVinEntreeSuspendu. The Sx codes that
                // follow are listed in EstVinSortieSuspendu.
                listeBaliseRef.Add(CodeBaliseEnum.ExK);
                listeBaliseRef.Add(CodeBaliseEnum.ExJA);
                listeBaliseRef.Add(CodeBaliseEnum.ExQ);
                listeBaliseRef.Add(CodeBaliseEnum.ExR);
                listeBaliseRef.Add(CodeBaliseEnum.ExF);
                listeBaliseRef.Add(CodeBaliseEnum.ExLU);
                listeBaliseRef.Add(CodeBaliseEnum.ExKA);
                listeBaliseRef.Add(CodeBaliseEnum.ExD);
                listeBaliseRef.Add(CodeBaliseEnum.ExH);
                listeBaliseRef.Add(CodeBaliseEnum.ExG);
                listeBaliseRef.Add(CodeBaliseEnum.ExAP);
                listeBaliseRef.Add(CodeBaliseEnum.ExO);
                listeBaliseRef.Add(CodeBaliseEnum.ExA);
                listeBaliseRef.Add(CodeBaliseEnum.ExJ);
                listeBaliseRef.Add(CodeBaliseEnum.ExI);
                listeBaliseRef.Add(CodeBaliseEnum.ExB);
                listeBaliseRef.Add(CodeBaliseEnum.ExC);
                listeBaliseRef.Add(CodeBaliseEnum.ExE);
                listeBaliseRef.Add(CodeBaliseEnum.SxD);
                listeBaliseRef.Add(CodeBaliseEnum.SxMA);
                listeBaliseRef.Add(CodeBaliseEnum.SxE);
                listeBaliseRef.Add(CodeBaliseEnum.SxM5);
                listeBaliseRef.Add(CodeBaliseEnum.SxC);
                listeBaliseRef.Add(CodeBaliseEnum.SxB);
                listeBaliseRef.Add(CodeBaliseEnum.SxDA);
                listeBaliseRef.Add(CodeBaliseEnum.SxM);
                listeBaliseRef.Add(CodeBaliseEnum.SxAL);
                listeBaliseRef.Add(CodeBaliseEnum.SxF);
                listeBaliseRef.Add(CodeBaliseEnum.SxMA5);
                listeBaliseRef.Add(CodeBaliseEnum.SxM2);
                listeBaliseRef.Add(CodeBaliseEnum.SxM4);
                listeBaliseRef.Add(CodeBaliseEnum.SxMA4);
                listeBaliseRef.Add(CodeBaliseEnum.SxA);
                listeBaliseRef.Add(CodeBaliseEnum.SxAV);
                listeBaliseRef.Add(CodeBaliseEnum.SxAV4);
                listeBaliseRef.Add(CodeBaliseEnum.SxCA);
                listeBaliseRef.Add(CodeBaliseEnum.SxV);
                listeBaliseRef.Add(CodeBaliseEnum.SxV4);
                // MV_13Mbis, 13MbisBis, 13M2, 13MA and 13M are the MainLevee slots in
                // EstVinOperationBinaireSuspendu.
                listeBaliseRef.Add(CodeBaliseEnum.MV_13Mbis);
                listeBaliseRef.Add(CodeBaliseEnum.MV_13MbisBis);
                listeBaliseRef.Add(CodeBaliseEnum.MV_13M2);
                listeBaliseRef.Add(CodeBaliseEnum.MV_13MA);
                listeBaliseRef.Add(CodeBaliseEnum.MV_13M);
                // MV_24A, 25A and 24B are capsule entry codes. MV_26B, 27B and 25B are capsule
                // exit codes.
                listeBaliseRef.Add(CodeBaliseEnum.MV_24A);
                listeBaliseRef.Add(CodeBaliseEnum.MV_26B);
                listeBaliseRef.Add(CodeBaliseEnum.MV_25A);
                listeBaliseRef.Add(CodeBaliseEnum.MV_27B);
                listeBaliseRef.Add(CodeBaliseEnum.MV_24B);
                listeBaliseRef.Add(CodeBaliseEnum.MV_25B);
                // ExQU, ExBB, SxL, ExP, SxAU, ExN and SxM6 are added apart from the main Ex/Sx
                // run. They still appear in the Suspendu entry or exit predicates.
                listeBaliseRef.Add(CodeBaliseEnum.ExQU);
                listeBaliseRef.Add(CodeBaliseEnum.ExBB);
                listeBaliseRef.Add(CodeBaliseEnum.SxL);
                listeBaliseRef.Add(CodeBaliseEnum.ExP);
                // MV_14A, 14B, 14E, 14C and 14CA are the MainLevee Acquitte entry codes. MV_34A to
                // 40A are the Acquitte exit codes, and MV_35A has no counterpart for the other
                // statuses.
                listeBaliseRef.Add(CodeBaliseEnum.MV_14A);
                listeBaliseRef.Add(CodeBaliseEnum.MV_14B);
                listeBaliseRef.Add(CodeBaliseEnum.MV_14E);
                listeBaliseRef.Add(CodeBaliseEnum.MV_14C);
                listeBaliseRef.Add(CodeBaliseEnum.MV_34A);
                listeBaliseRef.Add(CodeBaliseEnum.MV_35A);
                listeBaliseRef.Add(CodeBaliseEnum.MV_36A);
                listeBaliseRef.Add(CodeBaliseEnum.MV_37A);
                listeBaliseRef.Add(CodeBaliseEnum.MV_38A);
                listeBaliseRef.Add(CodeBaliseEnum.MV_39A);
                listeBaliseRef.Add(CodeBaliseEnum.MV_14CA);
                listeBaliseRef.Add(CodeBaliseEnum.MV_40A);
                listeBaliseRef.Add(CodeBaliseEnum.SxAU);
                listeBaliseRef.Add(CodeBaliseEnum.ExN);
                listeBaliseRef.Add(CodeBaliseEnum.SxM6);
            }
            else
            {
                // Any status value other than the three handled above ends here, so callers must
                // pass Lanlavik, Administrateur or MainLevee.
                throw new NotImplementedException("Le statut déclarant de l'EF n'est pas géré");
            }
            return listeBaliseRef;
        }

        /// <summary>
        /// True when the code is either a capsule entry or a capsule exit for this status. The exit
        /// check runs only when the entry check fails.
        /// </summary>
        public static bool EstCapsule(CodeBaliseEnum balise, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            return EstEntreeCapsule(balise, statutDeclarant) || EstSortieCapsule(balise, statutDeclarant);
        }

        /// <summary>
        /// Compares the code against three rows of candidates. A code from another status's column
        /// does not match: for example, MV_24A tested with status Lanlavik is compared only with
        /// MVR_21A and gives false.
        /// </summary>
        public static bool EstEntreeCapsule(CodeBaliseEnum balise, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Each call passes the candidate codes in the order MainLevee (MV_), Lanlavik (MVR_),
            // Administrateur (ADMIN_), and the status picks which one is compared. The trailing
            // labels name the capsule category shared by the three codes on that line.
            return balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_24A, CodeBaliseEnum.MVR_21A, CodeBaliseEnum.ADMIN_19A) // EFFM
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_25A, CodeBaliseEnum.MVR_23A, CodeBaliseEnum.ADMIN_21A) // 4EFFM
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_24B, CodeBaliseEnum.MVR_22A, CodeBaliseEnum.ADMIN_20A); // ESM
        }

        /// <summary>
        /// Works like EstEntreeCapsule with the three capsule exit rows. The two predicates use
        /// disjoint codes, so a code is never both a capsule entry and a capsule exit.
        /// </summary>
        public static bool EstSortieCapsule(CodeBaliseEnum balise, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            return balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_25B, CodeBaliseEnum.MVR_24B, CodeBaliseEnum.ADMIN_22B) // 5ESM
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_27B, CodeBaliseEnum.MVR_26B, CodeBaliseEnum.ADMIN_24B) // 3ESM
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_26B, CodeBaliseEnum.MVR_25B, CodeBaliseEnum.ADMIN_23B); // 4ESM
        }

        /// <summary>
        /// Acquitte exit rows, one candidate per status per row. Rows with a null slot only ever
        /// match for the statuses whose slot holds a code.
        /// </summary>
        public static bool EstVinSortieAcquitte(CodeBaliseEnum balise, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // A null in a slot means that status has no equivalent tag for that line. For example,
            // MV_35A has no Lanlavik or Administrateur counterpart, and ADMIN_37 and ADMIN_38 exist
            // only for Administrateur.
            return balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_34A, CodeBaliseEnum.MVR_32, CodeBaliseEnum.ADMIN_30)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_35A, null, null)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_36A, CodeBaliseEnum.MVR_34, CodeBaliseEnum.ADMIN_32)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_37A, CodeBaliseEnum.MVR_35, CodeBaliseEnum.ADMIN_33)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_38A, CodeBaliseEnum.MVR_36, null)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_39A, CodeBaliseEnum.MVR_37, null)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_40A, CodeBaliseEnum.MVR_38, CodeBaliseEnum.ADMIN_36)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, null, null, CodeBaliseEnum.ADMIN_37)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, null, null, CodeBaliseEnum.ADMIN_38);
        }

        /// <summary>
        /// All five rows have a code in every slot, so each of the three statuses has exactly five
        /// binary operation codes.
        /// </summary>
        public static bool EstVinOperationBinaireSuspendu(CodeBaliseEnum balise, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            return balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_13Mbis, CodeBaliseEnum.MVR_7Mbis, CodeBaliseEnum.ADMIN_5Mbis)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_13MbisBis, CodeBaliseEnum.MVR_7MbisBis, CodeBaliseEnum.ADMIN_5MbisBis)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_13M2, CodeBaliseEnum.MVR_7M2, CodeBaliseEnum.ADMIN_5M2)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_13MA, CodeBaliseEnum.MVR_7MA, CodeBaliseEnum.ADMIN_5MA)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_13M, CodeBaliseEnum.MVR_7M, CodeBaliseEnum.ADMIN_5M);               
        }

        /// <summary>
        /// Acquitte entry rows. MV_14A and MV_14E have Lanlavik counterparts but null
        /// Administrateur slots, while MVR_8D has no MainLevee counterpart.
        /// </summary>
        public static bool EstVinEntreeAcquitte(CodeBaliseEnum balise, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            return balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_14A, CodeBaliseEnum.MVR_8A, null)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_14B, CodeBaliseEnum.MVR_8B, CodeBaliseEnum.ADMIN_6B)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_14E, CodeBaliseEnum.MVR_8E, null)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_14C, CodeBaliseEnum.MVR_8C, CodeBaliseEnum.ADMIN_6C)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.MV_14CA, CodeBaliseEnum.MVR_8CA, CodeBaliseEnum.ADMIN_6CA)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, null, CodeBaliseEnum.MVR_8D, CodeBaliseEnum.ADMIN_6D)
                || balise == DonnerBaliseUnitaireRNV(statutDeclarant, null, null, CodeBaliseEnum.ADMIN_6DA);
        }

        /// <summary>
        /// Covers all Suspendu movements. Only the binary-operation part depends on the status; the
        /// entry and exit lists accept codes of every prefix.
        /// </summary>
        public static bool EstVinSuspendu(CodeBaliseEnum balise, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Evaluated left to right with short-circuit: an exit code returns before the entry
            // list or the DonnerBaliseUnitaireRNV calls are reached.
            return EstVinSortieSuspendu(balise) || EstVinEntreeSuspendu(balise) || EstVinOperationBinaireSuspendu(balise, statutDeclarant);
        }

        /// <summary>
        /// Takes no status: Sx, MVR_ and ADMIN_ codes are listed together. As a result, a code from
        /// another status's reference list still returns true; for example, SxM gives true even
        /// when the caller's status is Lanlavik.
        /// </summary>
        public static bool EstVinSortieSuspendu(CodeBaliseEnum balise)
        {
            // MVR_19A is missing from the MVR_19 group here on purpose: it is in
            // EstVinEntreeSuspendu, while MVR_19B and 19C are exits.
            return balise == CodeBaliseEnum.SxM
                || balise == CodeBaliseEnum.SxA
                || balise == CodeBaliseEnum.SxB
                || balise == CodeBaliseEnum.SxC
                || balise == CodeBaliseEnum.SxMA
                || balise == CodeBaliseEnum.SxCA
                || balise == CodeBaliseEnum.SxD
                || balise == CodeBaliseEnum.SxDA
                || balise == CodeBaliseEnum.SxF
                || balise == CodeBaliseEnum.SxE
                || balise == CodeBaliseEnum.SxM2
                || balise == CodeBaliseEnum.SxV
                || balise == CodeBaliseEnum.SxAV
                || balise == CodeBaliseEnum.SxM4
                || balise == CodeBaliseEnum.SxMA4
                || balise == CodeBaliseEnum.SxV4
                || balise == CodeBaliseEnum.SxAV4
                || balise == CodeBaliseEnum.SxM5
                || balise == CodeBaliseEnum.SxMA5
                || balise == CodeBaliseEnum.SxL
                || balise == CodeBaliseEnum.SxAU
                || balise == CodeBaliseEnum.SxAL
                || balise == CodeBaliseEnum.SxM6
                || balise == CodeBaliseEnum.MVR_14A
                || balise == CodeBaliseEnum.MVR_14B
                || balise == CodeBaliseEnum.MVR_14C
                || balise == CodeBaliseEnum.MVR_15A
                || balise == CodeBaliseEnum.MVR_15B
                || balise == CodeBaliseEnum.MVR_15C
                || balise == CodeBaliseEnum.MVR_16A
                || balise == CodeBaliseEnum.MVR_16B
                || balise == CodeBaliseEnum.MVR_16C
                || balise == CodeBaliseEnum.MVR_17A
                || balise == CodeBaliseEnum.MVR_17B
                || balise == CodeBaliseEnum.MVR_17C
                || balise == CodeBaliseEnum.MVR_18A
                || balise == CodeBaliseEnum.MVR_18B
                || balise == CodeBaliseEnum.MVR_18C
                || balise == CodeBaliseEnum.MVR_19B
                || balise == CodeBaliseEnum.MVR_19C
                || balise == CodeBaliseEnum.MVR_20A
                || balise == CodeBaliseEnum.MVR_20B
                || balise == CodeBaliseEnum.MVR_20C
                || balise == CodeBaliseEnum.MVR_22C
                || balise == CodeBaliseEnum.ADMIN_9A
                || balise == CodeBaliseEnum.ADMIN_9B
                || balise == CodeBaliseEnum.ADMIN_9C
                || balise == CodeBaliseEnum.ADMIN_10A
                || balise == CodeBaliseEnum.ADMIN_10B
                || balise == CodeBaliseEnum.ADMIN_10C
                || balise == CodeBaliseEnum.ADMIN_11A
                || balise == CodeBaliseEnum.ADMIN_11B
                || balise == CodeBaliseEnum.ADMIN_11C
                || balise == CodeBaliseEnum.ADMIN_12A
                || balise == CodeBaliseEnum.ADMIN_12B
                || balise == CodeBaliseEnum.ADMIN_12C
                || balise == CodeBaliseEnum.ADMIN_13A
                || balise == CodeBaliseEnum.ADMIN_13B;
        }

        /// <summary>
        /// The entry counterpart of EstVinSortieSuspendu. It is likewise status-independent and
        /// mixes Ex, MVR_ and ADMIN_ codes.
        /// </summary>
        public static bool EstVinEntreeSuspendu(CodeBaliseEnum balise)
        {
            // The Ex group is kept disjoint from the Sx exit list, so no code counts as both a
            // Suspendu entry and a Suspendu exit.
            return balise == CodeBaliseEnum.ExAP
                || balise == CodeBaliseEnum.ExQ
                || balise == CodeBaliseEnum.ExR
                || balise == CodeBaliseEnum.ExO
                || balise == CodeBaliseEnum.ExJ
                || balise == CodeBaliseEnum.ExK
                || balise == CodeBaliseEnum.ExH
                || balise == CodeBaliseEnum.ExF
                || balise == CodeBaliseEnum.ExLU
                || balise == CodeBaliseEnum.ExJA
                || balise == CodeBaliseEnum.ExKA
                || balise == CodeBaliseEnum.ExB
                || balise == CodeBaliseEnum.ExA
                || balise == CodeBaliseEnum.ExD
                || balise == CodeBaliseEnum.ExC
                || balise == CodeBaliseEnum.ExI
                || balise == CodeBaliseEnum.ExE
                || balise == CodeBaliseEnum.ExG
                || balise == CodeBaliseEnum.ExQU
                || balise == CodeBaliseEnum.ExBB
                || balise == CodeBaliseEnum.ExP
                || balise == CodeBaliseEnum.ExN
                || balise == CodeBaliseEnum.MVR_7A
                || balise == CodeBaliseEnum.MVR_8AA
                || balise == CodeBaliseEnum.MVR_8BA
                || balise == CodeBaliseEnum.MVR_8BB
                || balise == CodeBaliseEnum.MVR_8CB
                || balise == CodeBaliseEnum.MVR_8DA
                || balise == CodeBaliseEnum.MVR_8DD
                || balise == CodeBaliseEnum.MVR_8F
                || balise == CodeBaliseEnum.MVR_8FF
                || balise == CodeBaliseEnum.MVR_11A
                || balise == CodeBaliseEnum.MVR_11B
                || balise == CodeBaliseEnum.MVR_11C
                || balise == CodeBaliseEnum.MVR_12A
                || balise == CodeBaliseEnum.MVR_12B
                || balise == CodeBaliseEnum.MVR_12C
                || balise == CodeBaliseEnum.MVR_13A
                || balise == CodeBaliseEnum.MVR_13B
                || balise == CodeBaliseEnum.MVR_13C
                || balise == CodeBaliseEnum.MVR_19A
                || balise == CodeBaliseEnum.ADMIN_5A
                || balise == CodeBaliseEnum.ADMIN_6A
                || balise == CodeBaliseEnum.ADMIN_6AA
                || balise == CodeBaliseEnum.ADMIN_6BA
                || balise == CodeBaliseEnum.ADMIN_6BB
                || balise == CodeBaliseEnum.ADMIN_6CB
                || balise == CodeBaliseEnum.ADMIN_6DD
                || balise == CodeBaliseEnum.ADMIN_6E
                || balise == CodeBaliseEnum.ADMIN_6F
                || balise == CodeBaliseEnum.ADMIN_6FF;
        }
    }
}
