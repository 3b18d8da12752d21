using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.Common;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
    /// <summary>
    /// Gère l'affichage de message sur l'afficheur.
    /// </summary>
    public class ManagerAfficheur : IManagerAfficheur, IDisposable
    {
        /// <summary>
        /// Le protocole d'émulation de l'afficheur.
        /// </summary>
        private IProtocoleAfficheur _emulation;

        /// <summary>
        /// Largeur standard de l'afficheur en caractère.
        /// </summary>
        private const int _largeurAfficheur = 20;

        /// <summary>
        /// le matériel afficheur, null signifie que déconnecté
        /// </summary>
        private MaterielAfficheurBase _materielAfficheur;

        /// <summary>
        /// L'id Du site courant.
        /// </summary>
        private Guid _siteId;

        #region Properties

        /// <summary>
        /// Obtient ou définit Emulation.
        /// </summary>
        internal IProtocoleAfficheur Emulation
        {
            // Created lazily and cached only once a protocol is chosen. If the display is not
            // connected or its protocol is neither AEDEX nor Epson, this stays null and detection
            // runs again on the next access. Callers use ?. so they then pass null commands to the
            // support.
            get
            {
                if (_emulation == null)
                {
                    var bussinessResult = new BusinessResult();
                    BusinessResult<bool> busBoolResult = this.MaterielAfficheur.EstConnecte();
                    bussinessResult.Merge(busBoolResult);

                    if (busBoolResult.Value)
                    {
                        switch (this.MaterielAfficheur.ProtcoleEmulation)
                        {
                            case ProtocoleAfficheurEnum.AEDEX:
                                _emulation = new ProtocoleAEDEX();
                                break;
                            case ProtocoleAfficheurEnum.Epson:
                                _emulation = new ProtocoleEscPos(_largeurAfficheur);
                                // The code page switch is sent once, right after the ESC/POS
                                // protocol is created. Accented labels are sent afterwards
                                // assuming CP1252.
                                bussinessResult.Merge(this.SupportCommunication.EnvoyerCommande(_emulation.ChangerCodepageEnCp1252(this.MaterielAfficheur)));
                                break;
                        }
                    }
                }

                return _emulation;
            }

            set
            {
                _emulation = value;
            }
        }

        /// <summary>
        /// Obtient ou définit SupportCommunication.
        /// </summary>
        internal ISupportCommunication SupportCommunication { get; set; }

        /// <summary>
        /// Obtient ou définit MaterielAfficheur.
        /// </summary>
        internal MaterielAfficheurBase MaterielAfficheur
        {
            get
            {
                // Detection runs only while no hardware is cached. Any result is kept, including
                // AfficheurInconnu and AfficheurDeconnecte, so a later plug-in is not seen unless
                // this property is reset to null.
                if (_materielAfficheur == null)
                {
                    MaterielAfficheurBase materiel;
                    BusinessResult<bool> resultat;

                    // Order matters: the first model that reports itself connected wins. Pioneer
                    // is tried first and is the only probe whose IsSuccess is checked.
                    materiel = new AfficheurPioneer(this.SupportCommunication);
                    resultat = materiel.EstConnecte();
                    // continuer les test si le matériel n'est pas connecté, ou erreur de déclaration ou connexion interrompue - réessayer
                    if (resultat.IsSuccess)
                    {
                        if (resultat.Value)
                        {
                            _materielAfficheur = materiel;
                            return _materielAfficheur;
                        }

                        // From here only Value is tested. A failing probe counts as "not this
                        // model" and detection moves to the next one.
                        materiel = new AfficheurFECXP2025(this.SupportCommunication);
                        resultat = materiel.EstConnecte();
                        if (resultat.Value)
                        {
                            _materielAfficheur = materiel;
                            return _materielAfficheur;
                        }

                        materiel = new AfficheurBixolonBCD2000(this.SupportCommunication);
                        resultat = materiel.EstConnecte();
                        if (resultat.Value)
                        {
                            _materielAfficheur = materiel;
                            return _materielAfficheur;
                        }

                        // A port that answered, but to none of the known models, ends as
                        // AfficheurInconnu.
                        _materielAfficheur = new AfficheurInconnu(this.SupportCommunication);
                    }
                    else
                    {
                        // A failure on the first probe skips the other models entirely.
                        _materielAfficheur = new AfficheurDeconnecte();
                    }
                }

                return _materielAfficheur;
            }

            set
            {
                _materielAfficheur = value;
            }
        }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si l'envoi de commandes est désactivé.
        /// </summary>
        public bool EstEnvoiCommandeDesactive
        {
            get
            {
                // With no support, sending counts as disabled.
                return this.SupportCommunication == null || this.SupportCommunication.EstEnvoiCommandeDesactive;
            }

            set
            {
                // With no support, the value is silently dropped and the getter keeps returning
                // true.
                if (this.SupportCommunication != null)
                {
                    this.SupportCommunication.EstEnvoiCommandeDesactive = value;
                }
            }
        }

        /// <summary>
        /// Nom du support communication actif
        /// </summary>
        public string NomSupportCommunication
        {
            get
            {
                return this.SupportCommunication?.NomSupport;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Détecte si un afficheur est connecté.
        /// </summary>
        public bool EstAfficheurConnecte()
        {
            // Each call probes the hardware again through EstConnecte. Only the model choice is
            // cached.
            return this.MaterielAfficheur != null && this.MaterielAfficheur.EstConnecte().Value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerAfficheur"/> class.
        /// </summary>
        /// <param name="nomPortCom">Le nom du port com de l'afficheur.</param>
        /// <param name="siteId">Site courant</param>
        public ManagerAfficheur(string nomPortCom, Guid siteId)
        {
            this.EstEnvoiCommandeDesactive = false;
            // The serial support must be set before MaterielAfficheur or Emulation is first read,
            // because the hardware probes are built on it.
            this.SupportCommunication = new SupportSerie(nomPortCom);
            _siteId = siteId;
        }

        /// <summary>
        /// Aligner à droite.
        /// </summary>
        /// <param name="sbLigne">Chaine de la ligne.</param>
        /// <param name="index">Index de la fin de la chaine.</param>
        private static void AlignerADroite(StringBuilder sbLigne, int index)
        {
            // The length is read once, so exactly 20 minus the starting length spaces are inserted
            // at index. A line already 20 chars or longer is left unchanged.
            for (int longueurChaine = sbLigne.Length, i = 0; i < _largeurAfficheur - longueurChaine; i++)
            {
                sbLigne.Insert(index, " ");
            }
        }

        /// <summary>
        /// Retourne le libellé TPV correspondant à l'idProduit. Si idProduit vide retourne libellé passé en paramètre
        /// </summary>
        /// <param name="libelle">le libellé du produit ou dégrèvement.</param>
        /// <param name="idProduit">Id du produit.</param>
        /// <param name="description">le description provider.</param>
        /// <returns>le libellé à partir du produit.</returns>
        private BusinessResult<string> DonnerLibelleTPVProduit(string libelle, Guid? idProduit, IObjectProvider description)
        {
            var busResult = new BusinessResult<string>() { Value = libelle };

            // A null or empty id keeps the caller's label without any lookup.
            if (GuidHelper.IsNullOrEmpty(idProduit))
            {
                return busResult;
            }

            BusinessResult<ParamGenCaisse> busParamGen = description.InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription).DonnerElementParSiteId(_siteId);
            busResult.Merge(busParamGen);
            // The preferred product is keyed by product id plus the site's till parameters id.
            // Without till parameters for the site, the caller's label is kept.
            if (busResult.IsSuccess && (busParamGen.Value != null))
            {
                var produitPrefEntity = new ProduitPreferentiel { ProduitId = (Guid)idProduit, ParamGenCaisseId = busParamGen.Value.Id };

                BusinessResult<ProduitPreferentiel> busResultProduitPref = description.InstanceFor<ProduitPreferentielUIService>(ProduitPreferentielUIService.DefaultDescription).DonnerElement(EntityKey.Create(produitPrefEntity));
                busResult.Merge(busResultProduitPref);

                // The TPV label replaces the caller's label only when it is non-empty. Any failed
                // lookup keeps the caller's label and carries the failure in the result.
                if (busResult.IsSuccess && (busResultProduitPref.Value != null) && !EnumerableHelper.IsNullOrEmpty(busResultProduitPref.Value.LibelleTPV))
                {
                    busResult.Value = busResultProduitPref.Value.LibelleTPV;
                }
            }

            return busResult;
        }

        /// <summary>
        /// Retourne gratuité associé à l'id donné en paramètre.
        /// </summary>
        /// <param name="gratuiteId">id de la gratuité.</param>
        /// <param name="description">description provider.</param>
        /// <returns>La gratuité associée</returns>
        private static BusinessResult<Gratuite> DonnerGratuiteParId(Guid? gratuiteId, IObjectProvider description)
        {
            var busResult = new BusinessResult<Gratuite>();
            if (!GuidHelper.IsNullOrEmpty(gratuiteId))
            {
                busResult = description.InstanceFor<GratuiteUIService>(GratuiteUIService.DefaultDescription).DonnerElement((Guid)gratuiteId);
            }

            return busResult;
        }

        /// <summary>
        /// Envoyer une commande d'affichage d'une ligne vide.
        /// </summary>
        /// <returns>BusinessResult de contrôle de rgide métier</returns>
        public BusinessResult ViderLigneInf()
        {
            // A single space rather than an empty string, so the protocol is given something to
            // write over the previous bottom line.
            var commandeVide = this.Emulation?.AfficherLigneInf(" ");
            return this.SupportCommunication.EnvoyerCommande(commandeVide);
        }

        /// <summary>
        /// Envoyer un message sur le afficheur de ligne:<br/>
        /// 1 ligne : affiche libelle article et prix a payer<br/>
        /// 2 lignes : affiche qantité pesée et prix
        /// </summary>
        /// <param name="libelle">Le libelle de l'article</param>
        /// <param name="idProduit">Id du produit pour back office afficheur</param>
        /// <param name="prixUnitaire">Le prix de l'article</param>
        /// <param name="quantite">La quantite de l'article</param>
        /// <param name="montantTTC">Le montant total de la ligne TTC</param>
        /// <param name="uniteVenteCode">L'unité de vente de la ligne</param>
        /// <param name="devise">La devise du client</param>
        /// <param name="description">Le Descriptor.</param>
        /// <param name="gratuiteId">la gratuité utilisée pour la ligne.</param> 
        /// <param name="estPeseeManuelle">Vrai si pesée manuelle pour affichage crochets</param>
        /// <returns>BusinessResult de contrôle de rgide métier</returns>
        public BusinessResult RafraichirLigneCourante(string libelle, Guid idProduit, decimal? prixUnitaire, string quantite, decimal? montantTTC, string uniteVenteCode, Devise devise, IObjectProvider description, Guid? gratuiteId, bool estPeseeManuelle)
        {
            BusinessResult bussinessResult = new BusinessResult();

            BusinessResult<string> busString = this.DonnerLibelleTPVProduit(libelle, idProduit, description);
            bussinessResult.Merge(busString);
            string libelleFormatLigneSup = AfficheurRules.FormaterArticlePrixUnitaire(busString.Value, prixUnitaire, uniteVenteCode, devise, _largeurAfficheur);

            BusinessResult<Gratuite> busGratuite = DonnerGratuiteParId(gratuiteId, description);
            bussinessResult.Merge(busGratuite);
            bussinessResult.ShowViolations(false);

            var libelleFormatLigneInf = AfficheurRules.FormaterQuantitePrix(quantite, montantTTC, uniteVenteCode, devise, busGratuite.Value, estPeseeManuelle, _largeurAfficheur);

            bussinessResult.Merge(this.AfficherLignes(libelleFormatLigneSup, libelleFormatLigneInf));

            return bussinessResult;
        }

        /// <summary>
        /// Envoyer un message sur le afficheur de ligne:<br/>
        /// 1 ligne : affiche libelle article et prix a payer<br/>
        /// 2 lignes : affiche qantité pesée et prix
        /// </summary>
        /// <param name="ligneSup">la ligne du haut.</param>
        /// <param name="ligneInf">la  ligne du bas.</param>
        /// <returns>BusinessResult de contrôle de rgide métier</returns>
        public BusinessResult AfficherLignes(string ligneSup, string ligneInf)
        {
            BusinessResult bussinessResult = new BusinessResult();

            var commandesList = new List<byte[]>(2);
            // The top line is queued before the bottom line, and both go out in one
            // EnvoyerCommandes call.
            commandesList.Add(this.Emulation?.AfficherLigneSup(ligneSup));
            commandesList.Add(this.Emulation?.AfficherLigneInf(ligneInf));

            bussinessResult.Merge(this.SupportCommunication.EnvoyerCommandes(commandesList));
            return bussinessResult;
        }

        /// <summary>
        /// permet de fermer le support de communication (port serie) utilisé par l'afficheur
        /// </summary>
        public void FermerSupportCommunication()
        {
            this.SupportCommunication?.FermerCommunication();
        }

        /// <summary>
        /// Envoyer un message sur l'afficheur de ligne pour le livre:<br/>
        /// 1 ligne : affiche Libele Total Moyen de reglement et montant totla TTC<br/>
        /// 2 lignes : affiche rendu monnaie si reglement en espece
        /// </summary>
        /// <param name="montantTTCTicket">Le montant TTC du ticket</param>
        /// <param name="renduMonnaie">rendue de monnaie pour l'affichage.</param>
        /// <param name="devise">la devise du ticket</param>
        /// <param name="codeReglement">le libelle du règlement</param>
        /// <param name="modeReglementEspece">le moyen de reglement espece</param>
        /// <returns>BusinessResult avec le résultat de l'opération</returns>
        public BusinessResult AfficherTotal(decimal? montantTTCTicket, decimal renduMonnaie, Devise devise, string codeReglement, string modeReglementEspece)
        {
            Lanlavik.Requires.NotNull(devise, "devise");
            BusinessResult bussinessResult = new BusinessResult();

            byte[] commandeLigneSup;
            byte[] commandeLigneInf;

            // Ligne du haut (libellé + total montant)
            System.Text.StringBuilder sbLigneSup = new System.Text.StringBuilder();
            sbLigneSup.Append(ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.Total"));
            sbLigneSup.Append(' ');

            // Libelle moyen de paiement
            if (!string.IsNullOrEmpty(codeReglement) && !string.Equals(codeReglement, ReglementCst.ModeReglementCode.Aucun, StringComparison.Ordinal))
            {
                // The payment code is skipped when it is empty or equals the Aucun code. The
                // spaces on both sides are still appended, giving two blanks in a row.
                sbLigneSup.Append(codeReglement);
            }

            sbLigneSup.Append(' ');

            // montant et devise
            string montantChaine = montantTTCTicket.Value.ToString(StringFormatHelperGC.FormatTextMonetaire(devise, false), CultureInfo.CurrentCulture);
            // montantTTCTicket must have a value, because .Value above throws
            // InvalidOperationException on null. The alignment below assumes the currency symbol
            // is one char.
            sbLigneSup.Append(montantChaine);
            sbLigneSup.Append(devise.Symbole);

            // Example of the padding branch: "Total CB 12,50€" is 15 chars and the amount starts
            // at 15 - (5 + 1) = 9. Five spaces are inserted there, giving 20 chars with the amount
            // flush right.
            int longueurChaine = sbLigneSup.Length;

            // Example of the trimming branch: 24 chars with a 7-char amount gives start 19 - (7 +
            // 4) = 8. Four chars are removed at indices 8 to 11, so the amount and symbol stay at
            // the end of a 20-char line. At exactly 20 chars, zero chars are removed.
            if (sbLigneSup.Length < _largeurAfficheur)
            {
                // maximum 20 chars
                AlignerADroite(sbLigneSup, longueurChaine - (montantChaine.Length + 1));
            }
            else
            {
                // supprimer X char avant "montant devise" pour éviter de trouer l'affichage, garder 1 blanc à droite
                sbLigneSup.Remove((_largeurAfficheur - 1) - (montantChaine.Length + (longueurChaine - _largeurAfficheur)), longueurChaine - _largeurAfficheur);
            }

            commandeLigneSup = this.Emulation?.AfficherLigneSup(sbLigneSup.ToString());

            // Ligne du bas avec la monnaie à rendre (seulement pour les règlements en espèces)
            System.Text.StringBuilder sbLigneInf = new System.Text.StringBuilder();

            // The change line appears only when the payment code matches the cash mode code
            // exactly (ordinal, case-sensitive).
            if (!string.IsNullOrEmpty(codeReglement) && string.Equals(codeReglement, modeReglementEspece, StringComparison.Ordinal))
            {
                sbLigneInf.Append(ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.Rendu"));
                string renduChaine = renduMonnaie.ToString(StringFormatHelperGC.FormatTextMonetaire(devise, true), CultureInfo.CurrentCulture);
                sbLigneInf.Append(renduChaine);

                // i is the length before padding. Every space goes at the same index, just before
                // the change amount, so the amount ends up flush right in 20 chars.
                for (int i = sbLigneInf.Length, j = 0; j < _largeurAfficheur - i; j++)
                {
                    sbLigneInf.Insert(i - renduChaine.Length, " ");
                }
            }
            else
            {
                sbLigneInf.Append(' '); // à afficher même si pas de règlements espèces car sinon affichage montant TTC
            }

            commandeLigneInf = this.Emulation?.AfficherLigneInf(sbLigneInf.ToString());

            var commandeList = new List<byte[]>(2);
            commandeList.Add(commandeLigneSup);
            commandeList.Add(commandeLigneInf);
            bussinessResult.Merge(this.SupportCommunication.EnvoyerCommandes(commandeList));
            return bussinessResult;
        }

        /// <summary>
        /// Afficher message d'attente.
        /// </summary>
        /// <returns>BusinessResult de contrôle de rgide métier</returns>
        public BusinessResult AfficherMessageAttente()
        {
            BusinessResult bussinessResult = new BusinessResult();
            var commande = this.Emulation?.AfficherDeuxLignes(ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.Bienvenue"));
            bussinessResult.Merge(this.SupportCommunication.EnvoyerCommande(commande));
            return bussinessResult;
        }

        /// <summary>
        /// Afficher un message de test
        /// </summary>
        /// <returns>BusinessResult de contrôle de rgide métier</returns>
        public BusinessResult AfficherMessageTest()
        {
            BusinessResult bussinessResult = new BusinessResult();
            var commande = this.Emulation?.AfficherDeuxLignes(ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.Test"));
            bussinessResult.Merge(this.SupportCommunication.EnvoyerCommandeTest(commande));
            return bussinessResult;
        }

        /// <summary>
        /// Affiche dans la zone haute du afficheur le libellé de l'article et dans la zone basse le montant total de l'article
        /// </summary>
        /// <param name="libelle">Le libellé de l'article</param>
        /// <param name="idProduit">lelmLigne.IdProduit.</param>
        /// <param name="montantTTC">Le montant total de l'article TTC</param>
        /// <param name="devise">La devise.</param>
        /// <param name="gratuiteId">la gratuité utilisée pour la ligne.</param>
        /// <param name="estPeseeManuelle">Vrai si pesée manuelle pour affichage crochets</param>
        /// <param name="description">Le descriptor</param>
        /// <returns>BusinessResult de contrôle de rgide métier</returns>
        public BusinessResult AfficherResumeLigne(string libelle, Guid idProduit, decimal? montantTTC, Devise devise, Guid? gratuiteId, bool estPeseeManuelle, IObjectProvider description)
        {
            BusinessResult bussinessResult = new BusinessResult();

            BusinessResult<string> busString = this.DonnerLibelleTPVProduit(libelle, idProduit, description);
            bussinessResult.Merge(busString);
            // The label is upper-cased with the invariant culture so the result does not depend on
            // the till's locale. PadRight only widens: labels longer than 20 chars are sent whole.
            // A null label with no TPV label throws here.
            var libelleFormatLigneSup = busString.Value.ToUpper(CultureInfo.InvariantCulture).PadRight(_largeurAfficheur, ' ');

            BusinessResult<Gratuite> busGratuite = DonnerGratuiteParId(gratuiteId, description);
            bussinessResult.Merge(busGratuite);

            bussinessResult.ShowViolations(false);

            // Quantity and sale unit are passed empty, so only the amount and the free-item info
            // reach the formatting.
            var libelleFormatLigneInf = AfficheurRules.FormaterQuantitePrix(string.Empty, montantTTC, string.Empty, devise, busGratuite.Value, estPeseeManuelle, _largeurAfficheur);

            bussinessResult.Merge(this.AfficherLignes(libelleFormatLigneSup, libelleFormatLigneInf));
            return bussinessResult;
        }

        /// <summary>
        /// Afficher remise en pied
        /// </summary>
        /// <param name="pourcentageRemise">le pourcentage de remise à afficher.</param>
        /// <returns>BusinessResult de retour</returns>
        public BusinessResult AfficherRemisePied(double pourcentageRemise)
        {
            // Both lines are centred to the 20-char width.
            return this.AfficherLignes(
                StringHelperGc.CentrerTexte(ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.RemiseGlobale"), _largeurAfficheur),
                StringHelperGc.CentrerTexte(AfficheurRules.FormaterRemisePied(pourcentageRemise), _largeurAfficheur));
        }

        /// <summary>
        /// Afficher remise en ligne
        /// </summary>
        /// <param name="libelle">Libelle si non présent dans les produits préférentiels</param>
        /// <param name="idProduit">lelmLigne.IdProduit.</param>
        /// <param name="pourcentageRemise">le pourcentage de remise à afficher.</param>
        /// <param name="description">Le descriptor</param>
        /// <returns>BusinessResult de retour</returns>
        public BusinessResult AfficherRemiseLigne(string libelle, Guid idProduit, double pourcentageRemise, IObjectProvider description)
        {
            BusinessResult bussinessResult = new BusinessResult();

            BusinessResult<string> busString = this.DonnerLibelleTPVProduit(libelle, idProduit, description);
            bussinessResult.Merge(busString);

            // Unlike AfficherResumeLigne, the label is not upper-cased here.
            bussinessResult.Merge(this.AfficherLignes(
                busString.Value.PadRight(_largeurAfficheur, ' '),
                StringHelperGc.CentrerTexte(AfficheurRules.FormaterRemiseLigne(pourcentageRemise), _largeurAfficheur)));

            return bussinessResult;
        }

        /// <summary>
        /// Afficher suppression de ligne
        /// </summary>
        /// <param name="libelle">Libelle si non présent dans les produits préférentiels</param>
        /// <param name="idProduit">lelmLigne.IdProduit.</param>
        /// <param name="quantiteSupprime">la quantité de produit à supprimer à afficher.</param>
        /// <param name="uniteVente"> Unité de vente de la ligne courante.</param>
        /// <param name="description">Le descriptor</param>
        /// <returns>BusinessResult de retour</returns>
        public BusinessResult AfficherSuppressionLigne(string libelle, Guid? idProduit, string quantiteSupprime, string uniteVente, IObjectProvider description)
        {
            BusinessResult bussinessResult = new BusinessResult();

            BusinessResult<string> busString = this.DonnerLibelleTPVProduit(libelle, idProduit, description);
            bussinessResult.Merge(busString);

            bussinessResult.ShowViolations(false);

            // The deleted item's label and quantity share the bottom line, under a centred
            // heading.
            var libelleFormaterLigneInf = AfficheurRules.FormaterQuantiteArticle(busString.Value, quantiteSupprime, uniteVente, _largeurAfficheur);

            bussinessResult.Merge(this.AfficherLignes(
                StringHelperGc.CentrerTexte(ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.Suppression"), _largeurAfficheur), libelleFormaterLigneInf));
            return bussinessResult;
        }

        /// <summary>
        /// Afficher pesée en cours
        /// </summary>
        /// <returns>BusinessResult de retour</returns>
        public BusinessResult AfficherPeseeEnCours() => this.AfficherLignes(
                StringHelperGc.CentrerTexte(ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.PeseeEnCours"), _largeurAfficheur), string.Empty);

        /// <summary>
        /// After disposal SupportCommunication is null. EstEnvoiCommandeDesactive then reads true,
        /// but the display methods dereference the support directly and will throw.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                (this.SupportCommunication as IDisposable)?.Dispose();
                // Cleared so the support cannot be disposed twice through this manager.
                this.SupportCommunication = null;
            }
        }

        #endregion Methods
    }
}
