using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Parametre
{
    /// <summary>
    /// Rules for vintage characteristics: validation, conversion to product characteristics and
    /// accounting vintages, merging, and code derivation.
    /// </summary>
    public static class MillesimeCaracRules
    {
        /// <summary>
        /// Contrôle les violations.
        /// </summary>
        /// <param name="unMillesimeCarac">Millésime à contrôlé</param>
        /// <param name="gestionnaireErreur">Gestionnaire d'erreur</param>
        public static void Controler(MillesimeCarac unMillesimeCarac, BusinessResult gestionnaireErreur)
        {
            // Only the characteristic code is required. An empty code adds an error on that
            // property.
            if (string.IsNullOrEmpty(unMillesimeCarac.CodeCaracteristique))
            {
                gestionnaireErreur.EntitiesRef[unMillesimeCarac]
                    .PropertiesRef["CodeCaracteristique"]
                    .Violations.Add(
                        BusinessErrorKindsGestionCom.MillesimeCarac.CodeCaracteristiqueObligatoire,
                        BusinessViolationLevel.Error,
                        BusinessErrorResGestionCom.MillesimeCarac.CodeCaracteristiqueObligatoire);
            }
        }

        /// <summary>
        /// Vérifie l'unicité du code caractéristique avec une liste existante de caractéristiques
        /// </summary>
        /// <param name="unMillesimeCarac">Caractéristique millésime à contrôler</param>
        /// <param name="listeMillesimeCarac">Liste des caractéristiques existantes</param>
        /// <param name="gestionnaireErreur">Gestionnaire d'erreur</param>
        public static void ControlerUniciteCodeCarac(MillesimeCarac unMillesimeCarac,
                                                     IList<MillesimeCarac> listeMillesimeCarac,
                                                     BusinessResult gestionnaireErreur)
        {
            // Matching ignores case under the current culture, so "AB" and "ab" collide. The
            // caller must leave the checked item out of the list, or it will match itself.
            if (!string.IsNullOrEmpty(unMillesimeCarac.CodeCaracteristique)
                && listeMillesimeCarac != null)
            {
                MillesimeCarac lMillesimeExistant =
                    listeMillesimeCarac
                    .Where(unMillesimeCaracExistant =>
                        string.Compare(unMillesimeCaracExistant.CodeCaracteristique,
                                       unMillesimeCarac.CodeCaracteristique,
                                       StringComparison.CurrentCultureIgnoreCase) == 0)
                    .FirstOrDefault();
                if (lMillesimeExistant != null)
                {
                    // Si on trouve le code carac dans la liste donnée
                    gestionnaireErreur.EntitiesRef[unMillesimeCarac]
                        .PropertiesRef["CodeCaracteristique"]
                        .Violations.Add(
                            BusinessErrorKindsGestionCom.MillesimeCarac.CodeCaracteristiqueExistant,
                            BusinessViolationLevel.Error,
                            BusinessErrorResGestionCom.MillesimeCarac.CodeCaracteristiqueExistant,
                            lMillesimeExistant.CodeCaracteristique);
                }
            }

        }

        /// <summary>
        /// Transforme une liste de millesime en liste de caractéristiques produits
        /// </summary>
        /// <param name="uneListeMillesime">La liste de millesime</param>
        /// <param name="uneListeProduitCarac">La liste de caractéristiques produits</param>
        public static void TransformerListeMillesimeVersListeProduitCarac(IList<MillesimeCarac> uneListeMillesime, IList<ProduitCarac> uneListeProduitCarac)
        {
            // When either list is null, nothing happens, silently. The product characteristic
            // takes the vintage Id as its own Id.
            if (uneListeMillesime != null && uneListeProduitCarac != null)
            {
                foreach (MillesimeCarac unMillesimeCarac in uneListeMillesime)
                {
                    uneListeProduitCarac.Add(new ProduitCarac()
                    {
                        Objet = ProduitCst.CompoCodeNotion.Produit,
                        Code = unMillesimeCarac.CodeCaracteristique,
                        Libelle = unMillesimeCarac.LibelleCaracteristique,
                        Id = unMillesimeCarac.Millesime.Id
                    });
                }
            }
        }

        /// <summary>
        /// Transforme une liste de millesime caractéristiques en liste de millesime comptamat
        /// </summary>
        /// <param name="uneListeMillesimeCarac">La liste de millesime caractéristiques</param>
        /// <param name="uneListeMillesime">La liste de millesime comptamat</param>
        public static void TransformerListeMillesimeCaracVersListeMillesimeCptaMat(IList<MillesimeCarac> uneListeMillesimeCarac,
                                                                                   IList<Millesime> uneListeMillesime)
        {
            // Each item's Millesime must be non-null, or this throws.
            if (uneListeMillesimeCarac != null && uneListeMillesime != null)
            {
                foreach(MillesimeCarac unMillesimeCarac in uneListeMillesimeCarac)
                {
                    uneListeMillesime.Add(new Millesime()
                    {
                        Code = unMillesimeCarac.Millesime.Code,
                        Id = unMillesimeCarac.Millesime.Id,
                        Visibilite = unMillesimeCarac.Millesime.Visibilite
                    });
                }
            }
        }

        /// <summary>
        /// Ajoute un millesime carac dans une liste de millesime Comptamat
        /// </summary>
        /// <param name="unMillesimeCarac">Le millesime caractéristique à ajouter à la liste</param>
        /// <param name="uneListeMillesimeCptaMat">La liste de millesime Comptamat</param>
        public static void AjouterMillesimeCaracDansListeMillesimeCptaMat(MillesimeCarac unMillesimeCarac,
                                                                          List<Millesime> uneListeMillesimeCptaMat)
        {
            if (unMillesimeCarac != null && uneListeMillesimeCptaMat != null)
            {
                uneListeMillesimeCptaMat.Add(new Millesime()
                {
                    Code = unMillesimeCarac.Millesime.Code,
                    Id = unMillesimeCarac.Millesime.Id,
                    Visibilite = unMillesimeCarac.Millesime.Visibilite
                });
            }
        }

        /// <summary>
        /// Recopie tous les champs éditables dans les millesimes caractéristiques
        /// </summary>
        /// <param name="uneListeMillesime">Liste des millesimes comptamat</param>
        /// <param name="uneListeCaracteristiqueMillesime">Liste des millesimes caractéristiques</param>
        /// <returns>La liste des millesimes caractéristiques</returns>
        public static List<MillesimeCarac> FusionnerListeMillesimeEtListeCaracteristique(IList<Millesime> uneListeMillesime,
                                                                                         IList<ProduitCarac> uneListeCaracteristiqueMillesime)
        {
            List<MillesimeCarac> uneListeMillesimeCarac = new List<MillesimeCarac>();
            MillesimeCarac unMillesimeCarac = null;
            // One characteristic is produced for each product characteristic, in order. The
            // vintage is linked by Id, and a missing or empty Id gives a new vintage with an empty
            // code, an empty Guid and visible set to true.
            foreach(ProduitCarac unProduitCarac in uneListeCaracteristiqueMillesime)
            {
                Millesime millComptaMatExistant = null;
                Millesime MillesimeCaracSortant = null;
                unMillesimeCarac = new MillesimeCarac()
                {
                    CodeCaracteristique = unProduitCarac.Code,
                    LibelleCaracteristique = unProduitCarac.Libelle
                };

                if (!GuidHelper.IsNullOrEmpty(unProduitCarac.Id))
                {
                    millComptaMatExistant = uneListeMillesime.Where(unMillesimeExistant => GuidHelper.IsEqual(unMillesimeExistant.Id, unProduitCarac.Id)).FirstOrDefault();
                }

                // On crée le millesime sortant qui est recopié depuis le millesime entrant
                MillesimeCaracSortant = new Millesime() { Code = string.Empty,
                                                          Id = Guid.Empty,
                                                          Visibilite = true };
                if (millComptaMatExistant != null)
                {
                    // The fields are copied into a new object, so changes to the result do not
                    // touch the source vintage.
                    MillesimeCaracSortant.Code = millComptaMatExistant.Code;
                    MillesimeCaracSortant.Id = millComptaMatExistant.Id;
                    MillesimeCaracSortant.Visibilite = millComptaMatExistant.Visibilite;
                }

                unMillesimeCarac.Millesime = MillesimeCaracSortant;
                uneListeMillesimeCarac.Add(unMillesimeCarac);
            }
             
            return uneListeMillesimeCarac;
        }

        /// <summary>
        /// Permet d'affecter un nouvel id et un nouveau millésime en masse à une liste de millesimes caractéristiques
        /// </summary>
        /// <param name="uneListeMillesimeCarac">Liste des millesimes caractéristiques</param>
        /// <param name="codeMillesime">Code du millesime</param>
        /// <param name="nouvelIdMillesime">Id du millesime</param>
        public static void AffecterIdMillesimeDefinitif(IList<MillesimeCarac> uneListeMillesimeCarac, 
                                                        string codeMillesime,
                                                        Guid nouvelIdMillesime)
        {
            // A null list throws here. An empty code matches vintages with no code yet, meaning
            // new ones not yet saved.
            if (uneListeMillesimeCarac.Count > 0)
            {
                List<MillesimeCarac> listeMillesimesCaracMaj;
                if(string.IsNullOrEmpty(codeMillesime))
                {
                    listeMillesimesCaracMaj = uneListeMillesimeCarac.Where(unMillesimeCarac => 
                        string.IsNullOrEmpty(unMillesimeCarac.Millesime.Code)).ToList();
                }
                else
                {
                    // The code matches ignoring case, as in the uniqueness check. All matching
                    // items receive the same new Id.
                    listeMillesimesCaracMaj = uneListeMillesimeCarac.Where(unMillesimeCarac => 
                        string.Compare(unMillesimeCarac.Millesime.Code, 
                                       codeMillesime, 
                                       StringComparison.CurrentCultureIgnoreCase) == 0).ToList();
                }
                foreach(MillesimeCarac millesimeCarac in listeMillesimesCaracMaj)
                {
                    if (!GuidHelper.IsEqual(millesimeCarac.Millesime.Id, nouvelIdMillesime))
                    {
                        millesimeCarac.Millesime.Id = nouvelIdMillesime;
                    }
                }
            }
        }

        /// <summary>
        /// Obtenir le millésime caractéristique depuis une année en paramétre.
        /// </summary>
        /// <param name="annee">Année.</param>
        /// <returns>Retourne le millésime caractéristique.</returns>
        public static MillesimeCarac ObtenirMillesimeCaracDepuisAnnee(string annee)
        {
            // The characteristic code drops the first two characters, so "2015" gives "15". An
            // input shorter than two characters throws.
            MillesimeCarac millesimeCaracMillesime = new MillesimeCarac
            {
                CodeCaracteristique = annee.Substring(2),
                LibelleCaracteristique = annee,
                Millesime = new Millesime { Id = Guid.NewGuid(), Code = annee, Visibilite = true }
            };

            return millesimeCaracMillesime;
        }

        /// <summary>
        /// Permet de créer un code caractéristique à partir d'une compo code éléments (généralement Millésime).
        /// </summary>
        /// <param name="codeMillesime">Code millésime.</param>
        /// <param name="millesimeCompoCodeElement">Compo code éléments</param>
        /// <returns>Retourne le code caractéristique depui les infos données en paramètres.</returns>
        public static string CreerCodeCaracteristiqueAPartirCompoCodeElement(string codeMillesime, CompoCodeElement millesimeCompoCodeElement)
        {
            var code = String.Empty;

            if (millesimeCompoCodeElement != null)
            {
                // The code keeps the last NbCar characters. For example, "2015" with NbCar 2 gives
                // "15". A code shorter than NbCar is kept whole. A negative NbCar makes Substring
                // throw.
                if (millesimeCompoCodeElement.NbCar <= codeMillesime.Length)
                {
                    code = codeMillesime.Substring(codeMillesime.Length - millesimeCompoCodeElement.NbCar, millesimeCompoCodeElement.NbCar);
                }
                else
                {
                    code = codeMillesime;
                }
            }
            else
            {
                code = codeMillesime;
            }

            return code;
        }

        /// <summary>
        /// Permet de créer un millesime caractéristique depuis une année.
        /// </summary>
        /// <param name="annee">Année.</param>
        /// <param name="compoCodeElement">Compo code élement.</param>
        /// <returns>Retourne le millésime carctéristqiue généré.</returns>
        public static MillesimeCarac CreerMillesimeCaracAPartirDeMillesime(int annee, CompoCodeElement compoCodeElement)
        {
            var millesimeCarac = new MillesimeCarac();
            var millesime = MillesimeRules.CreerMillesime(annee);

            millesimeCarac.Millesime = millesime;
            // The characteristic code and label come from the created vintage's code, not directly
            // from the year.
            millesimeCarac.CodeCaracteristique = CreerCodeCaracteristiqueAPartirCompoCodeElement(millesime.Code, compoCodeElement);
            millesimeCarac.LibelleCaracteristique = millesime.Code;

            return millesimeCarac;
        }
    }
}
