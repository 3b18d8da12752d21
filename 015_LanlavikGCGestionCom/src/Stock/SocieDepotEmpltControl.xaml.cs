/*
 * Code behind a WPF user control that lets the user pick a company, a depot and a storage
 * location, either as single keys in Initial and Stock modes (SocieteId, DepotId, EmplacementId)
 * or as key lists in Filtre mode (SocietesId, DepotsId, EmplacementsId). The constructor pairs the
 * twelve lookups with these dependency properties and routes their Initialize events so each
 * lookup filter receives the current mode and the upstream company or depot. Visibility and right
 * properties are computed on every read from the visibility concept services, the access flags and
 * data from the FournisseurDonnees manager, and several of these getters also write SocieteId,
 * DepotId or EmplacementId. The DepotId and DepotsId callbacks and the Commited handlers call
 * NotififierChangementDroits, which raises PropertyChanged for every right property so bindings
 * read them again. The manager caches are initialised on the first Loaded, and until then the
 * depot-company list used by the rights is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.Windows.Lookups;

#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Contrôle de sélection d'entreprise/dépot/emplacement
    /// </summary>
    public partial class SocieDepotEmpltControl : UIControl, INotifyPropertyChanged
    {
        #region Variables privées
        // Pour eviter une double notification lors du chargement initial du composant
        private bool _estLoadedInitialisationContexteEffectuee = false;

        // Pour eviter un recursivité des changement de propriétés et des notifications de ces changements.
        private bool _notificationEnCours = false;

        // Booléen pour afficher l'entreprise / la combo entreprise en fonction du paramétrage du multi-sociétés
        private bool uneSeuleSocieteDansDossier = false;

        // Booléen pour afficher le Depot / la combo dépot en fonction du paramétrage du menu "Edition/Préférences/Gestion de la Vigne et des Vins/Gérer les dépôts"
        private bool unSeulDepotDansDossier = false;
        #endregion

        #region Propriétés
        /// <summary>
        /// Verifie si le Fournisseur de Données a été renseigné et est réccupérable. Evite de réccupérer cette valeur dans chaque propriété du composant.
        /// </summary>
        /// <value>true : le fournisseur de données n'est pas null. false si non.</value>
        protected bool ExisteFournisseurDonnees
        {
            // The DepotId and DepotsId callbacks do nothing while this is false, not even the
            // rights notification.
            get
            {
                return FournisseurDonnees != null;
            }
        }

        /// <summary>
        /// Donne la visibilité de la partie relative à la société
        /// </summary>
        public Visibility VisibiliteComposantSociete
        {
            // Visible only when the company concept is active and VisibiliteSociete is true. When
            // the concept is inactive the getter has side effects: it marks the dossier as
            // single-company, which stops DepotIdPropertyChanged from deriving a company, and,
            // when a manager is set, writes the dossier's first company into SocieteId. Reading
            // this property, directly or through ComposantSocieteDroit, can therefore change
            // SocieteId.
            get
            {
                // Si le concept multi-societe est actif
                if (VisibiliteCommunUIService.EstVisibleConcept(VisibiliteCommunEnum.Societe))
                {
                    // Si le paramètre VisibiliteSociete du composant est vrai
                    if (VisibiliteSociete)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    // Initialiser la société pour le cas où le composant n'est pas visible
                    uneSeuleSocieteDansDossier = true;
                    // Without a manager SocieteId keeps its current value, but the single-company
                    // flag is still set.
                    if (this.ExisteFournisseurDonnees)
                    {
                        // This assignment runs SocieteIdPropertyChanged; because
                        // unSeulDepotDansDossier is not touched here, that callback can still
                        // clear DepotId in Filtre mode once loading is over.
                        SocieteId = FournisseurDonnees.DonnerIdPremiereSocieteDuDossier();
                    }
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Donne la visibilité de la partie relative au dépôt
        /// </summary>
        public Visibility VisibiliteComposantDepot
        {
            // Same pattern as the company getter, for the depot concept and VisibiliteDepot.
            get
            {
                if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Depot))
                {
                    if (VisibiliteDepot)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    // When the depot concept is inactive, DepotId is overwritten on every read:
                    // with the dossier's first depot when a manager exists, otherwise with
                    // Guid.Empty.
                    Guid idDepot = Guid.Empty;
                    // This flag makes SocieteIdPropertyChanged leave DepotId alone when the
                    // company changes, so the forced depot is not cleared.
                    unSeulDepotDansDossier = true;
                    if (this.FournisseurDonnees != null)
                    {
                        idDepot = this.FournisseurDonnees.DonnererIdPremierDepotDuDossier();
                    }
                    // Writing DepotId from a getter runs DepotIdPropertyChanged, which calls
                    // NotififierChangementDroits; if a notification pass is already running,
                    // _notificationEnCours makes that nested call return at once.
                    DepotId = idDepot;
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Gère les droits relatif à la partie société/entreprise de la valeur
        /// </summary>
        public RightType ComposantSocieteDroit
        {
            // Starts from the right derived from VisibiliteComposantSociete and changes it only
            // when that right is Enabled; Hidden or disabled results pass through untouched.
            get
            {
                // Reading VisibiliteComposantSociete here can itself set SocieteId when the
                // company concept is inactive.
                RightType _droitComposant = RightTypeHelper.VisibilityToRightType(VisibiliteComposantSociete);

                // Si le droit du composant est en full enabled
                if (_droitComposant == RightType.Enabled)
                {
                    // en mode filtre, le choix de la société reste toujours possible
                    if (ModeFonct == CommonCst.ModeSocieDepotEmpltEnum.Filtre)
                    {
                        // In Filtre mode the company choice stays open whatever AccesSociete says
                        // and however many companies the depot has.
                        _droitComposant = RightType.Enabled;
                    }
                    else
                    {
                        // si l'accès à la société n'est pas possible
                        if (!AccesSociete)
                        {
                            // The user has no company access: the company lookup is shown but
                            // cannot be changed.
                            _droitComposant = RightType.DisabledAndReadonly;
                        }
                        else
                        {
                            // si le jeu de dépots est constitué d'un seul dépot
                            // on vérifie que le dépot lié à la société est en lecture seule
                            List<DepotSociete> lstDepSoc = DonnerListeDepotSocieSuivantDepot(this);
                            // Example: in Initial mode with DepotId = D and a single depot-company
                            // row for D, the count is 1 and the company field is locked, since
                            // only one value is valid. With no depot chosen the list holds every
                            // row, so the field locks only if the dossier has a single pair.
                            // Before the first Loaded the list is empty, the count is 0 and the
                            // field stays Enabled.
                            if (lstDepSoc.Count == 1)
                            {
                                _droitComposant = RightType.DisabledAndReadonly;
                            }
                            else
                            {
                                //si plusieurs entités on laisse le choix
                                _droitComposant = RightType.Enabled;
                            }
                        }
                    }
                }

                return _droitComposant;
            }
        }

        /// <summary>
        /// Gère les droits relatif à la partie dépôt de la valeur
        /// </summary>
        public RightType ComposantDepotDroit
        {
            // Only AccesDepot narrows the right here; the mode and the selected company play no
            // part.
            get
            {
                RightType _droitComposant = RightTypeHelper.VisibilityToRightType(VisibiliteComposantDepot);

                if (_droitComposant == RightType.Enabled)
                {
                    //s'il n'y a pas de droit d'accès à un seul dépot, alors on le met en read_only/disabled
                    if (!AccesDepot)
                    {
                        _droitComposant = RightType.DisabledAndReadonly;
                    }
                }
                return _droitComposant;
            }
        }

        /// <summary>
        /// Gère les droits relatif à la partie emplacement de la valeur
        /// </summary>
        public RightType ComposantEmpltDroit
        {
            // Returns NotVisible straight away when the location part is hidden; otherwise chooses
            // between Enabled and DisabledAndReadonly from the locations actually available, with
            // one rule for Filtre and another for Initial and Stock.
            get
            {
                // Reading VisibiliteComposantEmplt may reset EmplacementId to null as a side
                // effect.
                RightType _droitComposant = RightTypeHelper.VisibilityToRightType(VisibiliteComposantEmplt);

                if (_droitComposant == RightType.NotVisible)
                {
                    return _droitComposant;
                }
                else
                {
                    // Initial and Stock: the manager's location list decides the right.
                    if (ModeFonct != CommonCst.ModeSocieDepotEmpltEnum.Filtre)
                    {
                        if (this.FournisseurDonnees != null)
                        {
                            // on vérifie qu'il n'y a pas d'employacement sur le dépot
                            // on vérifie que l'utilisateur peut voir les emplacements suivant le drapeau cocher
                            // Si liste vide :  l'utilisateur ne peut pas voir les emplacements du dépot -> droit readonly  
                            BusinessResult<IEnumerable<Emplacement>> resEmplt = this.FournisseurDonnees.DonnerListEmplacement();
                            // Violations are displayed with false as second argument, and the
                            // decision below runs whatever they contain.
                            UIBusinessResultHelper.ShowViolations(resEmplt, false);

                            // Only a successful but empty list disables the field; a failed call
                            // falls to the else branch and leaves it Enabled.
                            if (resEmplt.IsSuccess && !resEmplt.Value.Any())
                            {
                                _droitComposant = RightType.DisabledAndReadonly;
                            }
                            else
                            {
                                _droitComposant = RightType.Enabled;
                            }
                        }
                        else
                        {
                            // Without a manager there is nothing to check, so the field stays
                            // Enabled.
                            _droitComposant = RightType.Enabled;
                        }
                    }
                    else
                    {
                        // Filtre: the location field is usable only when exactly one depot is
                        // effectively selected and locations exist; a null DepotsId locks it.
                        if (DepotsId != null)
                        {
                            // Copies the selected depot ids so the count and the first id can be
                            // read below.
                            List<Guid> lstDepotsId = new List<Guid>();

                            foreach (Guid idDepot in DepotsId)
                            {
                                lstDepotsId.Add(idDepot);
                            }

                            // Exactly one depot in the filter: it is also pushed into DepotId,
                            // which feeds the single-depot lookup filters and runs the DepotId
                            // callback.
                            if (lstDepotsId.Count == 1)
                            {
                                // This is the manager's whole location list, not filtered by the
                                // selected depot.
                                BusinessResult<IEnumerable<Emplacement>> resEmplt = this.FournisseurDonnees.DonnerListEmplacement();
                                UIBusinessResultHelper.ShowViolations(resEmplt, false);

                                // Written from inside a getter, so reading this right can change
                                // DepotId and start another rights notification, absorbed by
                                // _notificationEnCours if one is already under way.
                                DepotId = lstDepotsId[0];

                                // Any location returned enables the field; an empty list or a
                                // failed call locks it.
                                if (resEmplt.IsSuccess && resEmplt.Value.Any())
                                {
                                    _droitComposant = RightType.Enabled;
                                }
                                else
                                {
                                    _droitComposant = RightType.DisabledAndReadonly;
                                }
                            }
                            else
                            {
                                // Zero or several depots selected: if the dossier holds exactly
                                // one depot, that depot is selected implicitly and its locations
                                // are checked; otherwise the field is locked. Example: DepotsId
                                // empty and three depots in the dossier gives DisabledAndReadonly;
                                // a dossier with one depot puts its id in DepotId and DepotsId.
                                BusinessResult<IEnumerable<Depot>> resDepot = this.FournisseurDonnees.DonnerListeDepot();
                                List<Depot> listeDepots = resDepot.Value.ToList();
                                if (resDepot.IsSuccess && listeDepots.Count == 1)
                                {
                                    DepotId = listeDepots[0].Id;
                                    // Adds to the bound list in place without assigning a new
                                    // list, so DepotsIdPropertyChanged does not run for this
                                    // change.
                                    DepotsId.Add(DepotId);
                                    // Unlike the one-depot branch above, this result is filtered
                                    // down to the locations of the selected depot.
                                    BusinessResult<IEnumerable<Emplacement>> resEmplt = DonnerListeEmplacementDuDepot(this);

                                    UIBusinessResultHelper.ShowViolations(resEmplt, false);

                                    if (resEmplt.IsSuccess && resEmplt.Value.Any())
                                    {
                                        _droitComposant = RightType.Enabled;
                                    }
                                    else
                                    {
                                        _droitComposant = RightType.DisabledAndReadonly;
                                    }
                                }
                                else
                                {
                                    // Several depots in the dossier with none or several selected:
                                    // the location field stays locked.
                                    _droitComposant = RightType.DisabledAndReadonly;
                                }
                            }
                        }
                        else
                        {
                            // No filter list bound at all: the location field is locked.
                            _droitComposant = RightType.DisabledAndReadonly;
                        }
                    }
                }

                return _droitComposant;
            }
        }

        /// <summary>
        /// Gère les droits relatif à un composant du control suivant son node (DroitCompsantActuel), 
        /// son orientation (orientationActuelle par rapport au droit du composant dont on souhaite donner les droits orientationComposant)
        /// son mode fonct(modeFontActuel par rapport au droit du composant modeFontComposant dont on souhaite donner les droits)
        /// </summary>
        /// <param name="droitCompsantActuel">le node actuel du droit</param>
        /// <param name="modeFontComposant">le mode fonct du composant dont on souhait ravoir le droit</param>
        /// <param name="orientationComposant">l'orientation du composant dont on souhait ravoir le droit</param>
        /// <returns>rightType , le droit du composant</returns>
        private RightType DonnerDroitComposant(RightType droitCompsantActuel, CommonCst.ModeSocieDepotEmpltEnum modeFontComposant, CommonCst.OrientationEnum orientationComposant)
        {
            // Filters a computed right by layout: a part keeps its right only in the panel that
            // matches the control's current Orientation and mode, and every other panel gets
            // NotVisible.
            RightType _commpsantDroit = droitCompsantActuel;
            // A NotVisible input is returned as is, without checking orientation or mode.
            if (droitCompsantActuel != RightType.NotVisible)
            {
                // Initial and Stock count as one group, so a Stock control shows the panels built
                // for Initial. Example: ModeFonct = Stock, Orientation = Vertical, asked for
                // (Initial, Vertical): orientations match and neither mode is Filtre, so the right
                // is kept; asked for (Filtre, Vertical): the modes differ and one is Filtre, so
                // NotVisible.
                if ((this.Orientation == orientationComposant)
                  && (this.ModeFonct == modeFontComposant || (this.ModeFonct != CommonCst.ModeSocieDepotEmpltEnum.Filtre && modeFontComposant != CommonCst.ModeSocieDepotEmpltEnum.Filtre)))
                {
                    _commpsantDroit = droitCompsantActuel;
                }
                else
                {
                    _commpsantDroit = RightType.NotVisible;
                }
            }
            return _commpsantDroit;
        }

        /// <summary>
        /// Donne le droit de la Société
        /// </summary>
        /// <param name="modeFontComposant">mode du contrôle</param>
        /// <param name="orientationComposant">orientation du contrôle</param>
        /// <returns>le droit de la Société</returns>
        private RightType DonnerDroitSociete(CommonCst.ModeSocieDepotEmpltEnum modeFontComposant, CommonCst.OrientationEnum orientationComposant)
        {
            // Each call evaluates ComposantSocieteDroit again, including its manager calls and
            // side effects.
            return DonnerDroitComposant(ComposantSocieteDroit, modeFontComposant, orientationComposant);
        }

        /// <summary>
        /// Donne le droit du Depot
        /// </summary>
        /// <param name="modeFontComposant">mode du contrôle</param>
        /// <param name="orientationComposant">orientation du contrôle</param>
        /// <returns>le droit du dépôt</returns>
        private RightType DonnerDroitDepot(CommonCst.ModeSocieDepotEmpltEnum modeFontComposant, CommonCst.OrientationEnum orientationComposant)
        {
            // Each call evaluates ComposantDepotDroit again, which reads VisibiliteComposantDepot
            // and may reset DepotId.
            return DonnerDroitComposant(ComposantDepotDroit, modeFontComposant, orientationComposant);
        }

        /// <summary>
        /// Donne le droit de l'emplacement
        /// </summary>
        /// <param name="modeFontComposant">mode du contrôle</param>
        /// <param name="orientationComposant">orientation du contrôle</param>
        /// <returns>le droit de l'emplacement</returns>
        private RightType DonnerDroitEmplacement(CommonCst.ModeSocieDepotEmpltEnum modeFontComposant, CommonCst.OrientationEnum orientationComposant)
        {
            // Each call evaluates ComposantEmpltDroit again; in Filtre mode that can write DepotId
            // and DepotsId.
            return DonnerDroitComposant(ComposantEmpltDroit, modeFontComposant, orientationComposant);
        }

        /// <summary>
        /// Donne le droit du Depot en Horizontal et en filtre
        /// </summary>
        public RightType ComposantDepotDroit_FiltreHor
        {
            get
            {
                // NotVisible unless ModeFonct is Filtre and Orientation is Horizontal.
                return DonnerDroitDepot(CommonCst.ModeSocieDepotEmpltEnum.Filtre, CommonCst.OrientationEnum.Horizontal);
            }
        }

        /// <summary>
        /// Donne le droit du Depot en Vertical et en filtre
        /// </summary>
        public RightType ComposantDepotDroit_FiltreVer
        {
            get
            {
                // NotVisible unless ModeFonct is Filtre and Orientation is Vertical.
                return DonnerDroitDepot(CommonCst.ModeSocieDepotEmpltEnum.Filtre, CommonCst.OrientationEnum.Vertical);
            }
        }

        #region Droits Société
        /// <summary>
        /// gère les droits de la société du côté "recherche" en Horizontal
        /// </summary>
        public RightType ComposantSocieteDroit_FiltreHor
        {
            get
            {
                // Company right for the horizontal filter panel; NotVisible outside Filtre mode or
                // in vertical orientation.
                return DonnerDroitSociete(CommonCst.ModeSocieDepotEmpltEnum.Filtre, CommonCst.OrientationEnum.Horizontal);
            }
        }

        /// <summary>
        /// gère les droits de la société du côté "recherche" en Vertical
        /// </summary>
        public RightType ComposantSocieteDroit_FiltreVer
        {
            get
            {
                // Company right for the vertical filter panel; NotVisible outside Filtre mode or
                // in horizontal orientation.
                return DonnerDroitSociete(CommonCst.ModeSocieDepotEmpltEnum.Filtre, CommonCst.OrientationEnum.Vertical);
            }
        }

        /// <summary>
        /// gère les droits de la société du côté "stock initial du module du vin" en Horizontal
        /// </summary>
        public RightType ComposantSocieteDroit_StockVinAlHor
        {
            get
            {
                // Passing Initial also serves Stock mode, because DonnerDroitComposant groups the
                // two non-filter modes.
                return DonnerDroitSociete(CommonCst.ModeSocieDepotEmpltEnum.Initial, CommonCst.OrientationEnum.Horizontal);
            }
        }

        /// <summary>
        /// gère les droits de la société du côté "stock initial du module du vin" en Vertical
        /// </summary>
        public RightType ComposantSocieteDroit_StockVinAlVer
        {
            get
            {
                // Vertical counterpart; serves both Initial and Stock modes.
                return DonnerDroitSociete(CommonCst.ModeSocieDepotEmpltEnum.Initial, CommonCst.OrientationEnum.Vertical);
            }
        }
        #endregion

        #region Droits Dépôt

        /// <summary>
        /// gère les droits du dépot du côté "stock initial du module du vin" en Horizontal
        /// </summary>
        public RightType ComposantDepotDroit_StockVinAlHor
        {
            get
            {
                // Depot right for the horizontal input panel, used in Initial and Stock modes.
                return DonnerDroitDepot(CommonCst.ModeSocieDepotEmpltEnum.Initial, CommonCst.OrientationEnum.Horizontal);
            }
        }

        /// <summary>
        /// gère les droits du dépot du côté "stock initial du module du vin" en Vertical
        /// </summary>
        public RightType ComposantDepotDroit_StockVinAlVer
        {
            get
            {
                // Depot right for the vertical input panel, used in Initial and Stock modes.
                return DonnerDroitDepot(CommonCst.ModeSocieDepotEmpltEnum.Initial, CommonCst.OrientationEnum.Vertical);
            }
        }
        #endregion

        #region Droits Emplacement
        /// <summary>
        /// gère les droits de l'emplacement du côté "recherche" en Horizontal
        /// </summary>
        public RightType ComposantEmplDroit_FiltreHor
        {
            get
            {
                // Location right for the horizontal filter panel; NotVisible outside Filtre mode.
                return DonnerDroitEmplacement(CommonCst.ModeSocieDepotEmpltEnum.Filtre, CommonCst.OrientationEnum.Horizontal);
            }
        }

        /// <summary>
        /// gère les droits de l'emplacement du côté "recherche" en Vertical
        /// </summary>
        public RightType ComposantEmplDroit_FiltreVer
        {
            get
            {
                // Location right for the vertical filter panel; NotVisible outside Filtre mode.
                return DonnerDroitEmplacement(CommonCst.ModeSocieDepotEmpltEnum.Filtre, CommonCst.OrientationEnum.Vertical);
            }
        }

        /// <summary>
        /// gère les droits de l'emplacement du côté "stock initial du module du vin" en Horizontal
        /// </summary>
        public RightType ComposantEmplDroit_StockVinAlHor
        {
            get
            {
                // Location right for the horizontal input panel, in Initial and Stock modes.
                return DonnerDroitEmplacement(CommonCst.ModeSocieDepotEmpltEnum.Initial, CommonCst.OrientationEnum.Horizontal);
            }
        }

        /// <summary>
        /// gère les droits de l'emplacement du côté "stock initial du module du vin" en Vertical
        /// </summary>
        public RightType ComposantEmplDroit_StockVinAlVer
        {
            get
            {
                // Location right for the vertical input panel, in Initial and Stock modes.
                return DonnerDroitEmplacement(CommonCst.ModeSocieDepotEmpltEnum.Initial, CommonCst.OrientationEnum.Vertical);
            }
        }
        #endregion

        /// <summary>
        /// Donne la visibilité de la partie relative à l'emplacement
        /// </summary>
        public Visibility VisibiliteComposantEmplt
        {
            // Besides returning the visibility, this getter resets EmplacementId to null in every
            // hidden case, so bound consumers do not keep a location the user cannot see.
            get
            {
                if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Emplacement))
                {
                    if (VisibiliteEmplacement)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        // The check avoids a SetValue when the location is already null.
                        if (this.EmplacementId != null)
                        {
                            this.EmplacementId = null;
                        }
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    // Location concept inactive: the location is cleared whatever
                    // VisibiliteEmplacement says.
                    if (this.EmplacementId != null)
                    {
                        this.EmplacementId = null;
                    }

                    return Visibility.Collapsed;
                }

            }
        }

        #region Dependency Properties
        /// <summary>
        /// ID Société courante lecture/ecriture
        /// </summary>
        public Guid SocieteId
        {
            get { return (Guid)GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }
        /// <summary>
        /// Two-way by default, starts at Guid.Empty, and runs SocieteIdPropertyChanged on each
        /// change.
        /// </summary>
        public static readonly DependencyProperty SocieteIdProperty = DependencyProperty.Register("SocieteId", typeof(Guid), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(Guid.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(SocieteIdPropertyChanged)));

        /// <summary>
        /// Reacts only once EnChargement has been set explicitly to false; while it is null, the
        /// default, or true, nothing happens. In Filtre mode, choosing another company clears
        /// DepotId unless the dossier has a single depot.
        /// </summary>
        private static void SocieteIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SocieDepotEmpltControl uc = d as SocieDepotEmpltControl;
            if (uc != null)
            {
                // EnChargement defaults to null, so a host that never sets it to false turns this
                // logic off altogether.
                if (uc.EnChargement.HasValue && !uc.EnChargement.Value)
                {
                    if ((e.NewValue == null) || ((Guid)e.NewValue == Guid.Empty))
                    {
                        // Writes Guid.Empty back onto a value that is already Guid.Empty; WPF does
                        // not run the callback again for an unchanged value, so this does not
                        // recurse.
                        uc.SocieteId = Guid.Empty;
                    }
                    else
                    {
                        // Skipped in a single-depot dossier, because DepotId was then fixed by
                        // VisibiliteComposantDepot.
                        if ((e.OldValue != e.NewValue) && !uc.unSeulDepotDansDossier)
                        {
                            // Changement de societe
                            // force donc la réinitialisation du dépot choisi
                            if (uc.ModeFonct == CommonCst.ModeSocieDepotEmpltEnum.Filtre)
                            {
                                // Only Filtre mode clears the depot here; in Initial and Stock the
                                // depot is kept and instead drives the company through
                                // DepotIdPropertyChanged.
                                uc.DepotId = Guid.Empty;
                            }
                        }
                    }
                }//fin du if (uc.EnChargement.HasValue && !uc.EnChargement.Value)
            }
        }

        /// <summary>
        /// Liste des Id de sociétés courantes lecture/ecriture
        /// </summary> 
        public IList<Guid> SocietesId
        {
            get { return (IList<Guid>)GetValue(SocietesIdProperty); }
            set { SetValue(SocietesIdProperty, value); }
        }
        /// <summary>
        /// List bound to the multi-select company lookups; no change callback, so the rights are
        /// refreshed by LookupSocieFiltre_Commited rather than by this property.
        /// </summary>
        public static readonly DependencyProperty SocietesIdProperty = DependencyProperty.Register("SocietesId", typeof(IList<Guid>), typeof(SocieDepotEmpltControl)
           , new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        

        /// <summary>
        /// ID dépot courant lecture/ecriture
        /// </summary>
        public Guid DepotId
        {
            get { return (Guid)GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }
        /// <summary>
        /// Two-way by default, starts at Guid.Empty; the callback derives the company and refreshes
        /// all rights.
        /// </summary>
        public static readonly DependencyProperty DepotIdProperty = DependencyProperty.Register("DepotId", typeof(Guid), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(Guid.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(DepotIdPropertyChanged)));

        /// <summary>
        /// Runs on each DepotId change once a manager is set: outside loading, and unless the
        /// dossier is single-company, it derives SocieteId from the new depot in Initial and Stock
        /// modes, then refreshes every right, even while loading.
        /// </summary>
        private static void DepotIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SocieDepotEmpltControl uc = d as SocieDepotEmpltControl;
            if (uc != null && uc.ExisteFournisseurDonnees)
            {
                // Fetched before the loading check, so the manager is called and violations shown
                // even when the list is not used; it is empty until the first Loaded.
                List<DepotSociete> lstDepSoc = uc.DonnerListeDepotSocieSuivantDepot(uc);

                // Same loading gate as SocieteIdPropertyChanged: a null EnChargement skips the
                // company derivation.
                if( uc.EnChargement.HasValue && !uc.EnChargement.Value )
                {
                    if(( e.NewValue == null ) || ( (Guid) e.NewValue == Guid.Empty ))
                    {
                        uc.DepotId = Guid.Empty;
                    }
                    else
                    {                            
                        // Skipped in a single-company dossier, because SocieteId was then fixed by
                        // VisibiliteComposantSociete.
                        if(( e.NewValue != e.OldValue ) && ( !uc.uneSeuleSocieteDansDossier ))
                        {
                            //Dépot différent au dépot en cours :
                            // si mode Initial ou Stock : récupération de la société du nouveau depot                 
                            if( uc.ModeFonct == CommonCst.ModeSocieDepotEmpltEnum.Initial || uc.ModeFonct == CommonCst.ModeSocieDepotEmpltEnum.Stock )
                            {                                    
                                Guid idSociete = Guid.Empty;
                                // One pair for the depot: its company is taken directly. Example:
                                // depot D linked only to company S gives SocieteId = S.
                                if( lstDepSoc.Count == 1 )
                                {
                                    idSociete = lstDepSoc.Find( dpoSoc => GuidHelper.IsEqual( dpoSoc.DepotId , uc.DepotId ) ).SocieteId;
                                }
                                else
                                {
                                    // Zero or several pairs: the entry company of the dossier
                                    // context is proposed and kept only if it is one of the
                                    // depot's companies. Example: D linked to S1 and S2 with entry
                                    // company S2 gives S2; with entry company S3 it gives
                                    // Guid.Empty, so the user must choose.
                                    BusinessResult<EntrepriseFacturante> br = uc.FournisseurDonnees.DonnerEntrepriseFacturante( InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId );
                                    UIBusinessResultHelper.ShowViolations( br, false );

                                    // A failed call leaves idSociete at Guid.Empty, which clears
                                    // the company.
                                    if( br.IsSuccess )
                                    {
                                        if(( br.Value != null ) 
                                            && lstDepSoc.Exists( dpoSoc => GuidHelper.IsEqual( dpoSoc.SocieteId, br.Value.Id ) )
                                        )
                                        {
                                            idSociete = br.Value.Id;
                                        }
                                        else
                                        {
                                            idSociete = Guid.Empty;
                                        }
                                    }
                                }
                                // Runs SocieteIdPropertyChanged; in Initial and Stock that
                                // callback does not clear DepotId, so no loop back to this
                                // callback.
                                uc.SocieteId = idSociete;
                            } 
                        } 
                    }
                }//fin du if (uc.EnChargement.HasValue && !uc.EnChargement.Value)

                // Outside the loading gate, so rights are refreshed on every depot change once a
                // manager is set.
                uc.NotififierChangementDroits();
            }//fin du if (uc.ExisteFournisseurDonnees )
        }

        /// <summary>
        /// Liste des ID dépots courants lecture/ecriture
        /// </summary>
        public IList<Guid> DepotsId
        {
            get { return (IList<Guid>)GetValue(DepotsIdProperty); }
            set { SetValue(DepotsIdProperty, value); }
        }
        /// <summary>
        /// The callback runs only when a new list is assigned; Add and Clear on the existing list
        /// do not reach it, which is why the Commited handlers notify the rights themselves.
        /// </summary>
        public static readonly DependencyProperty DepotsIdProperty = DependencyProperty.Register("DepotsId", typeof(IList<Guid>), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(DepotsIdPropertyChanged)));

        /// <summary>
        /// Refreshes the rights when a new depot list is bound, provided a manager is set.
        /// </summary>
        private static void DepotsIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SocieDepotEmpltControl uc = d as SocieDepotEmpltControl;
            if (uc != null && uc.ExisteFournisseurDonnees)
            {
                uc.NotififierChangementDroits();
            }
        }

        public Guid? EmplacementId
        {
            get { return (Guid?)GetValue(EmplacementIdProperty); }
            set { SetValue(EmplacementIdProperty, value); }
        }
        /// <summary>
        /// Nullable, null meaning no location; there is no callback, so location changes do not
        /// refresh the rights.
        /// </summary>
        public static readonly DependencyProperty EmplacementIdProperty = DependencyProperty.Register("EmplacementId", typeof(Guid?), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Liste des ID des Emplacements courants lecture/ecriture
        /// </summary>
        public IList<Guid> EmplacementsId
        {
            get { return (IList<Guid>)GetValue(EmplacementsIdProperty); }
            set { SetValue(EmplacementsIdProperty, value); }
        }
        /// <summary>
        /// List bound to the multi-select location lookups; no change callback.
        /// </summary>
        public static readonly DependencyProperty EmplacementsIdProperty = DependencyProperty.Register("EmplacementsId", typeof(IList<Guid>), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// bool pour savoir si le composant est en chargement  lecture/ecriture
        /// </summary>
        public bool? EnChargement
        {
            get { return (bool?)GetValue(EnChargementProperty); }
            set { SetValue(EnChargementProperty, value); }
        }
        /// <summary>
        /// Defaults to null with no options: not two-way, and the SocieteId and DepotId reactions
        /// stay off until a host sets it to false.
        /// </summary>
        public static readonly DependencyProperty EnChargementProperty = DependencyProperty.Register("EnChargement", typeof(bool?), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(null, null));

        /// <summary>
        /// Fournisseur de donnees lecture/ecriture
        /// </summary>
        public SocieDepotEmpltControlManager FournisseurDonnees
        {
            get { return (SocieDepotEmpltControlManager)GetValue(FournisseurDonneesProperty); }
            set { SetValue(FournisseurDonneesProperty, value); }
        }
        /// <summary>
        /// Not two-way; must be set before Loaded, since UIControl_Loaded calls it without a null
        /// check and most rights fall back to defaults without it.
        /// </summary>
        public static readonly DependencyProperty FournisseurDonneesProperty = DependencyProperty.Register("FournisseurDonnees", typeof(SocieDepotEmpltControlManager), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(null, null));

        /// <summary>
        /// le mode de fonctionnement du control lecture/ecriture
        /// </summary>
        public CommonCst.ModeSocieDepotEmpltEnum ModeFonct
        {
            get { return (Lanlavik.GC.Common.CommonCst.ModeSocieDepotEmpltEnum)GetValue(ModeFonctProperty); }
            set { SetValue(ModeFonctProperty, value); }
        }
        /// <summary>
        /// Defaults to Initial; no callback, so changing the mode does not by itself refresh the
        /// rights.
        /// </summary>
        public static readonly DependencyProperty ModeFonctProperty = DependencyProperty.Register("ModeFonct", typeof(CommonCst.ModeSocieDepotEmpltEnum), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(CommonCst.ModeSocieDepotEmpltEnum.Initial, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// L'orientation du control lecture/ecriture
        /// </summary>
        public CommonCst.OrientationEnum Orientation
        {
            get { return (Lanlavik.GC.Common.CommonCst.OrientationEnum)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
        /// <summary>
        /// Defaults to Horizontal; no callback, so the per-panel rights see a new orientation only
        /// at the next NotififierChangementDroits.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(CommonCst.OrientationEnum), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(CommonCst.OrientationEnum.Horizontal , FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// gère la visibilité du composant "Emplacement" lecture/ecriture
        /// </summary>
        public bool VisibiliteEmplacement
        {
            get { return (bool)GetValue(VisibiliteEmplacementProperty); }
            set { SetValue(VisibiliteEmplacementProperty, value); }
        }
        /// <summary>
        /// Defaults to true; read by VisibiliteComposantEmplt only when the location concept is
        /// active.
        /// </summary>
        public static readonly DependencyProperty VisibiliteEmplacementProperty = DependencyProperty.Register("VisibiliteEmplacement", typeof(bool), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// gère la visibilité du composant "Societe" lecture/ecriture
        /// </summary>
        public bool VisibiliteSociete
        {
            get { return (bool)GetValue(VisibiliteSocieteProperty); }
            set { SetValue(VisibiliteSocieteProperty, value); }
        }
        /// <summary>
        /// Defaults to true; read by VisibiliteComposantSociete only when the company concept is
        /// active.
        /// </summary>
        public static readonly DependencyProperty VisibiliteSocieteProperty = DependencyProperty.Register("VisibiliteSociete", typeof(bool), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// gère l'acces societe selon l'utilisateur connecté : lecture/ecriture
        /// </summary>
        public bool AccesSociete
        {
            get { return (bool)GetValue(AccesSocieteProperty); }
            set { SetValue(AccesSocieteProperty, value); }
        }
        /// <summary>
        /// Defaults to true; false locks the company field outside Filtre mode.
        /// </summary>
        public static readonly DependencyProperty AccesSocieteProperty = DependencyProperty.Register("AccesSociete", typeof(bool), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// gère la visibilité du composant "Depot" lecture/ecriture
        /// </summary>
        public bool VisibiliteDepot
        {
            get { return (bool)GetValue(VisibiliteDepotProperty); }
            set { SetValue(VisibiliteDepotProperty, value); }
        }
        /// <summary>
        /// Defaults to true; read by VisibiliteComposantDepot only when the depot concept is
        /// active.
        /// </summary>
        public static readonly DependencyProperty VisibiliteDepotProperty = DependencyProperty.Register("VisibiliteDepot", typeof(bool), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// gère l'acces depot selon l'utilisateur connecté : lecture/ecriture
        /// </summary>
        public bool AccesDepot
        {
            get { return (bool)GetValue(AccesDepotProperty); }
            set { SetValue(AccesDepotProperty, value); }
        }
        /// <summary>
        /// Defaults to true; false locks the depot field in every mode.
        /// </summary>
        public static readonly DependencyProperty AccesDepotProperty = DependencyProperty.Register("AccesDepot", typeof(bool), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        
        /// <summary>
        /// Donne la largeur de la colonne 1
        /// </summary>
        public int Column1Width
        {
            get { return (int)GetValue(Column1WidthProperty); }
            set { SetValue(Column1WidthProperty, value); }
        }
        /// <summary>
        /// Column 1 holds the depot and general label columns of both panels; defaults to 50.
        /// </summary>
        public static readonly DependencyProperty Column1WidthProperty = DependencyProperty.Register("Column1Width", typeof(int), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(50, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(Column1WidthPropertyChanged)));

        /// <summary>
        /// WPF runs this only when the value actually changes, so the registered default is not
        /// pushed to the columns by this code.
        /// </summary>
        private static void Column1WidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SocieDepotEmpltControl uc = d as SocieDepotEmpltControl;
            if (uc != null)
            {
                uc.xColLibDepotStockVinAlc.Width = (int)e.NewValue;
                uc.xColLibellesStockVinAlc.Width = (int)e.NewValue;
                uc.xColLibDepotFiltre.Width = (int)e.NewValue;
                uc.xColLibellesFiltre.Width = (int)e.NewValue;
            }
        }

        /// <summary>
        /// Donne la largeur de la colonne 2
        /// </summary>
        public int Column2Width
        {
            get { return (int)GetValue(Column2WidthProperty); }
            set { SetValue(Column2WidthProperty, value); }
        }
        /// <summary>
        /// Column 2 holds the depot and general lookup columns of both panels; defaults to 140.
        /// </summary>
        public static readonly DependencyProperty Column2WidthProperty = DependencyProperty.Register("Column2Width", typeof(int), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(140, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(Column2WidthPropertyChanged)));

        private static void Column2WidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SocieDepotEmpltControl uc = d as SocieDepotEmpltControl;
            if (uc != null)
            {
                uc.xColLookupDepotStockVinAlc.Width = (int)e.NewValue;
                uc.xColLookupsStockVinAlc.Width = (int)e.NewValue;
                uc.xColLookupDepotFiltre.Width = (int)e.NewValue;
                uc.xColLookupsFiltre.Width = (int)e.NewValue;
            }
        }

        /// <summary>
        /// Donne la largeur de la colonne 3
        /// </summary>
        public int Column3Width
        {
            get { return (int)GetValue(Column3WidthProperty); }
            set { SetValue(Column3WidthProperty, value); }
        }
        /// <summary>
        /// Column 3 holds the company label column of both panels; defaults to 50.
        /// </summary>
        public static readonly DependencyProperty Column3WidthProperty = DependencyProperty.Register("Column3Width", typeof(int), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(50, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(Column3WidthPropertyChanged)));

        private static void Column3WidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SocieDepotEmpltControl uc = d as SocieDepotEmpltControl;
            if (uc != null)
            {
                uc.xColLibSocieteStockVinAlc.Width = (int)e.NewValue;
                uc.xColLibSocieteFiltre.Width = (int)e.NewValue;
            }
        }

        /// <summary>
        /// Donne la largeur de la colonne 4
        /// </summary>
        public int Column4Width
        {
            get { return (int)GetValue(Column4WidthProperty); }
            set { SetValue(Column4WidthProperty, value); }
        }
        /// <summary>
        /// Column 4 holds the company lookup column of both panels; defaults to 140.
        /// </summary>
        public static readonly DependencyProperty Column4WidthProperty = DependencyProperty.Register("Column4Width", typeof(int), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(140, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(Column4WidthPropertyChanged)));

        private static void Column4WidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SocieDepotEmpltControl uc = d as SocieDepotEmpltControl;
            if (uc != null)
            {
                uc.xColLookupSocieteStockVinAlc.Width = (int)e.NewValue;
                uc.xColLookupSocieteFiltre.Width = (int)e.NewValue;
            }
        }

        /// <summary>
        /// Donne la largeur de la colonne 5
        /// </summary>
        public int Column5Width
        {
            get { return (int)GetValue(Column5WidthProperty); }
            set { SetValue(Column5WidthProperty, value); }
        }
        /// <summary>
        /// Column 5 holds the location label column of both panels; defaults to 80.
        /// </summary>
        public static readonly DependencyProperty Column5WidthProperty = DependencyProperty.Register("Column5Width", typeof(int), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(80, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(Column5WidthPropertyChanged)));

        private static void Column5WidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SocieDepotEmpltControl uc = d as SocieDepotEmpltControl;
            if (uc != null)
            {
                uc.xColLibEmpltStockVinAlc.Width = (int)e.NewValue;
                uc.xColLibEmpltFiltre.Width = (int)e.NewValue;
            }
        }

        /// <summary>
        /// Donne la largeur de la colonne 6
        /// </summary>
        public int Column6Width
        {
            get { return (int)GetValue(Column6WidthProperty); }
            set { SetValue(Column6WidthProperty, value); }
        }
        /// <summary>
        /// Column 6 holds the location lookup column of both panels; defaults to 140.
        /// </summary>
        public static readonly DependencyProperty Column6WidthProperty = DependencyProperty.Register("Column6Width", typeof(int), typeof(SocieDepotEmpltControl)
            , new FrameworkPropertyMetadata(140, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(Column6WidthPropertyChanged)));

        private static void Column6WidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SocieDepotEmpltControl uc = d as SocieDepotEmpltControl;
            if (uc != null)
            {
                uc.xColLookupEmpltStockVinAlc.Width = (int)e.NewValue;
                uc.xColLookupEmpltFiltre.Width = (int)e.NewValue;
            }
        }

        #endregion
        #endregion

        #region Constructeur et initialisation
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public SocieDepotEmpltControl()
        {
            
            // Must come first: the panel, columns and lookups used below and in the width
            // callbacks are created by it.
            this.InitializeComponent();

            // Bindings inside the main panel resolve against this control, so they can listen to
            // its PropertyChanged notifications for the right properties.
            this.xStackPanelPrincipal.DataContext = this;

            // Horizontal input panel: each single-key lookup's SelectedKey is paired with the
            // matching single-value property.
            base.CreateDataLink(LookupDepotStockVinAlcH, Lanlavik.Windows.Controls.Lookup.SelectedKeyProperty, "DepotId");
            base.CreateDataLink(LookupEntrepriseStockVinAlcH, Lanlavik.Windows.Controls.Lookup.SelectedKeyProperty, "SocieteId");
            base.CreateDataLink(LookupEmpltStockVinAlcH, Lanlavik.Windows.Controls.Lookup.SelectedKeyProperty, "EmplacementId");

            // Vertical input panel, paired with the same single-value properties, so both
            // orientations share one selection.
            base.CreateDataLink(LookupDepotStockVinAlcV, Lanlavik.Windows.Controls.Lookup.SelectedKeyProperty, "DepotId");
            base.CreateDataLink(LookupEntrepriseStockVinAlcV, Lanlavik.Windows.Controls.Lookup.SelectedKeyProperty, "SocieteId");
            base.CreateDataLink(LookupEmpltStockVinAlcV, Lanlavik.Windows.Controls.Lookup.SelectedKeyProperty, "EmplacementId");

            // Filter panels use SelectedKeys and the list properties instead.
            base.CreateDataLink(LookupEntrepriseFiltreH, Lanlavik.Windows.Controls.Lookup.SelectedKeysProperty, "SocietesId");
            base.CreateDataLink(LookupDepotFiltreH, Lanlavik.Windows.Controls.Lookup.SelectedKeysProperty, "DepotsId");
            base.CreateDataLink(LookupEmpltFiltreH, Lanlavik.Windows.Controls.Lookup.SelectedKeysProperty, "EmplacementsId");

            base.CreateDataLink(LookupEntrepriseFiltreV, Lanlavik.Windows.Controls.Lookup.SelectedKeysProperty, "SocietesId");
            base.CreateDataLink(LookupDepotFiltreV, Lanlavik.Windows.Controls.Lookup.SelectedKeysProperty, "DepotsId");
            base.CreateDataLink(LookupEmpltFiltreV, Lanlavik.Windows.Controls.Lookup.SelectedKeysProperty, "EmplacementsId");

            // Every lookup's Initialize event uses the name SocieDepotEmpltControl_Initialize; C#
            // picks the overload whose argument type matches each module's filter type (depot,
            // company or location).
            DepotLookupModule.LookupEvents[this.LookupDepotStockVinAlcH].Initialize += SocieDepotEmpltControl_Initialize;
            DepotLookupModule.LookupEvents[this.LookupDepotStockVinAlcV].Initialize += SocieDepotEmpltControl_Initialize; 
            DepotLookupModule.LookupEvents[this.LookupDepotFiltreH].Initialize += SocieDepotEmpltControl_Initialize;
            DepotLookupModule.LookupEvents[this.LookupDepotFiltreV].Initialize += SocieDepotEmpltControl_Initialize;

            EntrepriseFacturanteLookupModule.LookupEvents[this.LookupEntrepriseStockVinAlcH].Initialize += SocieDepotEmpltControl_Initialize;
            EntrepriseFacturanteLookupModule.LookupEvents[this.LookupEntrepriseStockVinAlcV].Initialize += SocieDepotEmpltControl_Initialize;
            EntrepriseFacturanteLookupModule.LookupEvents[this.LookupEntrepriseFiltreH].Initialize += SocieDepotEmpltControl_Initialize;
            EntrepriseFacturanteLookupModule.LookupEvents[this.LookupEntrepriseFiltreV].Initialize += SocieDepotEmpltControl_Initialize;

            EmplacementLookupModule.LookupEvents[this.LookupEmpltFiltreH].Initialize += SocieDepotEmpltControl_Initialize;
            EmplacementLookupModule.LookupEvents[this.LookupEmpltFiltreV].Initialize += SocieDepotEmpltControl_Initialize; 
            EmplacementLookupModule.LookupEvents[this.LookupEmpltStockVinAlcH].Initialize += SocieDepotEmpltControl_Initialize; 
            EmplacementLookupModule.LookupEvents[this.LookupEmpltStockVinAlcV].Initialize += SocieDepotEmpltControl_Initialize;             
           
        }

        #region Méthode d'initialisation du filtre des lookups
        /// <summary>
        /// méthode d'initialisation du lookup lié à la société (lookupEntrepriseStockVinAlcH, ... etc)
        /// </summary>
        /// <param name="sender">socieDepotEmpltControl qui appelle l'event</param>
        /// <param name="e">Parametre de l'evenement</param>
        private void SocieDepotEmpltControl_Initialize(object sender, InitializeLookupModuleEventArgs<EntrepriseFacturanteLookupFilter> e)
        {
            // Company lookup filter: gets the mode and, when a depot is chosen, that depot; with
            // no depot, DepotId is left as the filter has it.
            e.Params.Mode = this.ModeFonct;
            
            if (this.DepotId != Guid.Empty)
            {
                e.Params.DepotId = this.DepotId;
            }
        }                
        /// <summary>
        /// méthode d'initialisation du lookup lié au dépôt (lookupDepotStockVinAlcH, ... etc)
        /// </summary>
        /// <param name="sender">socieDepotEmpltControl qui appelle l'event</param>
        /// <param name="e">Parametre de l'evenement</param>
        private void SocieDepotEmpltControl_Initialize(object sender, InitializeLookupModuleEventArgs<DepotLookupFilter> e)
        {
            // Depot lookup filter: in Filtre mode each selected company is appended to
            // LstSocietesId; in the other modes the single SocieteId is passed, with an empty
            // value mapped to Guid.Empty.
            e.Params.Mode = this.ModeFonct;
            if (ModeFonct == CommonCst.ModeSocieDepotEmpltEnum.Filtre)
            {
                // A null company list adds nothing, so the filter keeps whatever company ids it
                // already holds.
                if (this.SocietesId != null)
                {
                    foreach (Guid id in this.SocietesId)
                    {
                        e.Params.LstSocietesId.Add(id);
                    }
                }
            }
            else
            {
                e.Params.SocieteId = GuidHelper.IsNullOrEmpty(this.SocieteId) ? Guid.Empty : this.SocieteId;
            }
        }
        /// <summary>
        /// Méthode d'initalisation du lookup de l'emplacement (lookupEmplacementStockVinAlcV, ... ect)
        /// </summary>
        /// <param name="sender">socieDepotEmpltControl qui appelle l'event</param>
        /// <param name="e">Parametre de l'événement</param>
        private void SocieDepotEmpltControl_Initialize(object sender, InitializeLookupModuleEventArgs<EmplacementFiltre> e)
        {
            // Location lookup filter: in Filtre mode each selected depot is appended; in Initial
            // and Stock only the single DepotId is passed, and only when set.
            e.Params.Mode = this.ModeFonct;

            if ( ModeFonct == CommonCst.ModeSocieDepotEmpltEnum.Filtre)
            {
                if (this.DepotsId != null)
                {
                    // Creates the list when the filter arrives without one, before appending.
                    if (e.Params.LstDepotsId == null)
                    {
                        e.Params.LstDepotsId = new List<Guid>();
                    }

                    foreach (Guid id in this.DepotsId)
                    {
                        e.Params.LstDepotsId.Add(id);
                    }
                }
            }
            else if ( this.DepotId != Guid.Empty)
            {
                e.Params.DepotId = this.DepotId;
            }
        }
        #endregion
        /// <summary>
        /// événement déclenché lors du loaded du composant
        /// </summary>
        /// <param name="sender">hôte qui a déclencher cet événement</param>
        /// <param name="e">paramètres de notre événement</param>
        private void UIControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control is re-attached to the visual tree; the flag
            // keeps the caches from being initialised twice.
            if (!this._estLoadedInitialisationContexteEffectuee)
            {
                // Caches are initialised before the flag is set; the flag also unlocks
                // DonnerListeDepotSocieSuivantDepot, so rights computed before this point saw an
                // empty depot-company list.
                UIBusinessResultHelper.ShowViolations(FournisseurDonnees.InitialiserCaches(), false);

                this._estLoadedInitialisationContexteEffectuee = true;
                // First full rights refresh, now that caches and the depot-company list are
                // available.
                this.NotififierChangementDroits();
            }
        }
        #endregion


        #region Méthode du composant
        /// <summary>
        /// Récupérer le droit du panneau de saisie en horizontal
        /// </summary>
        public RightType TP_StockVinAlc_HORIZONTAL_Droit
        {
            get
            {
                // The horizontal input panel shows only in Stock or Initial mode with Horizontal
                // orientation, and only if at least one of its three parts is not NotVisible;
                // reading it evaluates all three right getters with their side effects.
                bool condition = ((ModeFonct == CommonCst.ModeSocieDepotEmpltEnum.Stock || ModeFonct == CommonCst.ModeSocieDepotEmpltEnum.Initial)
                    && Orientation == CommonCst.OrientationEnum.Horizontal
                    && (ComposantDepotDroit_StockVinAlHor != RightType.NotVisible
                    || ComposantSocieteDroit_StockVinAlHor != RightType.NotVisible
                    || ComposantEmplDroit_StockVinAlHor != RightType.NotVisible)
                   );
                return RightTypeHelper.VisibilityToRightType(condition);
            }
        }

        /// <summary>
        /// Récupérer le droit du panneau de filtre en horizontal
        /// </summary>
        public RightType TP_Filtre_HORIZONTAL_Droit
        {
            get
            {
                // Same rule for the horizontal filter panel, which needs Filtre mode.
                return RightTypeHelper.VisibilityToRightType(ModeFonct == CommonCst.ModeSocieDepotEmpltEnum.Filtre
                    && Orientation == CommonCst.OrientationEnum.Horizontal
                    && (ComposantDepotDroit_FiltreHor != RightType.NotVisible
                    || ComposantSocieteDroit_FiltreHor != RightType.NotVisible
                    || ComposantEmplDroit_FiltreHor != RightType.NotVisible)
                   );
            }
        }

        /// <summary>
        /// Permet de mettre à jour les droits lorsque l'on change de société/dépôt sur le control
        /// /// </summary>
        public void NotififierChangementDroits()
        {
            // Re-entrancy guard: raising PropertyChanged makes bindings read the right getters,
            // which can write DepotId or SocieteId and call back here; the nested call returns
            // without raising anything.
            if (!this._notificationEnCours)
            {
                this._notificationEnCours = true;
                // The finally block resets the flag even if a handler or getter throws, so later
                // notifications are not blocked.
                try
                {
                    // Names are passed as strings and must match the property names exactly, or
                    // the bindings are not refreshed.
                    this.RaisePropertyChanged("ComposantSocieteDroit");
                    this.RaisePropertyChanged("ComposantDepotDroit");
                    this.RaisePropertyChanged("ComposantEmpltDroit");

                    this.RaisePropertyChanged("ComposantSocieteDroit_FiltreHor");
                    this.RaisePropertyChanged("ComposantSocieteDroit_FiltreVer");
                    this.RaisePropertyChanged("ComposantSocieteDroit_StockVinAlHor");
                    this.RaisePropertyChanged("ComposantSocieteDroit_StockVinAlVer");
                    this.RaisePropertyChanged("ComposantDepotDroit_FiltreHor");
                    this.RaisePropertyChanged("ComposantDepotDroit_FiltreVer");
                    this.RaisePropertyChanged("ComposantDepotDroit_StockVinAlHor");
                    this.RaisePropertyChanged("ComposantDepotDroit_StockVinAlVer");
                    this.RaisePropertyChanged("ComposantEmplDroit_FiltreHor");
                    this.RaisePropertyChanged("ComposantEmplDroit_FiltreVer");
                    this.RaisePropertyChanged("ComposantEmplDroit_StockVinAlHor");
                    this.RaisePropertyChanged("ComposantEmplDroit_StockVinAlVer");
                    // The panel rights are raised too, since they depend on the per-panel rights
                    // above.
                    this.RaisePropertyChanged("TP_StockVinAlc_HORIZONTAL_Droit");
                    this.RaisePropertyChanged("TP_Filtre_HORIZONTAL_Droit");
                }
                finally
                {
                    this._notificationEnCours = false;
                }

            }
        }
        #endregion
        #region interface de notification de changement
        /// <summary>
        /// Evenement de notification de changements de proprietes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        /// <summary>
        /// méthode de notification du changement d'une propriété
        /// </summary>
        /// <param name="propertyName">nom de la propriété</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // Nothing is raised when there is no subscriber or the name is empty.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region Méthodes utilitaires 
        /// <summary>
        /// Returns the depot-company pairs that matter for the current depot: empty before the
        /// first Loaded or when the manager call fails; every pair when no depot is chosen;
        /// otherwise the pairs of that depot. Depot and mode are read from uc, while the flag and
        /// manager come from this instance; every caller passes the instance itself.
        /// </summary>
        private List<DepotSociete> DonnerListeDepotSocieSuivantDepot(SocieDepotEmpltControl uc)
        {

            List<DepotSociete> lstDepotSocs = new List<DepotSociete>();

            if (_estLoadedInitialisationContexteEffectuee)
            {
                BusinessResult<IEnumerable<DepotSociete>> resLstDepot = FournisseurDonnees.DonnerListeDepotSociete();
                if (resLstDepot.IsSuccess)
                {
                    if (!GuidHelper.IsNullOrEmpty(uc.DepotId))
                    {
                        // Initial and Filtre keep every pair of the depot. Example: pairs (D1,S1),
                        // (D1,S2), (D2,S1) with DepotId = D1 give two pairs.
                        if (uc.ModeFonct == CommonCst.ModeSocieDepotEmpltEnum.Initial || uc.ModeFonct == CommonCst.ModeSocieDepotEmpltEnum.Filtre)
                        {
                            foreach (DepotSociete depotSociete in resLstDepot.Value)
                            {
                                if (GuidHelper.IsEqual(depotSociete.DepotId, uc.DepotId))
                                {
                                    lstDepotSocs.Add(depotSociete);
                                }
                            }
                        }
                        else
                        {
                            // Stock mode also requires a non-empty EntrFiscId; in the example, if
                            // (D1,S2) has none, one pair remains, which locks the company field
                            // and lets DepotIdPropertyChanged take S1.
                            foreach (DepotSociete depotSociete in resLstDepot.Value)
                            {
                                if (GuidHelper.IsEqual(depotSociete.DepotId, uc.DepotId) && !GuidHelper.IsNullOrEmpty(depotSociete.EntrFiscId))
                                {
                                    lstDepotSocs.Add(depotSociete);
                                }
                            }
                        }
                    }
                    else
                    {
                        // No depot chosen: the full list is returned, so the single-pair rule
                        // applies to the whole dossier.
                        lstDepotSocs.AddRange(resLstDepot.Value);
                    }
                }
                // Violations are shown whether the call succeeded or not, after any filtering.
                UIBusinessResultHelper.ShowViolations(resLstDepot, false);
            }

            return lstDepotSocs;
        }
        /// <summary>
        /// Méthode de donner la liste des emplacement du depot sélectionné
        /// </summary>
        /// <returns>Donne la liste des emplacements</returns>
        private static BusinessResult<IEnumerable<Emplacement>> DonnerListeEmplacementDuDepot(SocieDepotEmpltControl uc)
        {
            // Builds a fresh result that carries the manager call's messages through Merge and a
            // location list filtered by the current depot when one is set.
            BusinessResult<IEnumerable<Emplacement>> res = new BusinessResult<IEnumerable<Emplacement>>();

            BusinessResult<IEnumerable<Emplacement>> resLstEmpl = uc.FournisseurDonnees.DonnerListEmplacement();
            res.Merge( resLstEmpl );
            // No depot chosen: every location is returned unfiltered.
            if (GuidHelper.IsNullOrEmpty(uc.DepotId))
            {
                res.Value = resLstEmpl.Value;
            }
            else
            {
                // Overwrites the manager result's Value with the filtered list, then copies it
                // into the returned result.
                resLstEmpl.Value = resLstEmpl.Value.ToList().FindAll(lstemplt => GuidHelper.IsEqual(lstemplt.DepotId, uc.DepotId));
                res.Value = resLstEmpl.Value.ToList();
            }

            return res;
        }
        #endregion
      
        /// <summary>
        /// After a depot is committed, clears the filter location selection, both the bound list
        /// and the two filter lookups' text, so locations chosen under the previous depot do not
        /// remain, then refreshes the rights.
        /// </summary>
        private void LookupDepotStockVinAlcH_Commited(object sender, EventArgs e)
        {
            if (this.EmplacementsId != null)
            {
                // Cleared in place, so the bound list instance is kept and
                // DepotsIdPropertyChanged-style callbacks do not run.
                this.EmplacementsId.Clear();
            }
            this.LookupEmpltFiltreH.SelectedText = "";
            this.LookupEmpltFiltreV.SelectedText = "";
            this.NotififierChangementDroits();
        }

        /// <summary>
        /// A committed company filter clears both levels below it, depots then locations, in the
        /// list and in both orientations' lookups.
        /// </summary>
        private void LookupSocieFiltre_Commited(Object sender, EventArgs e)
        {
            if (this.DepotsId != null)
            {
                // Cleared in place; DepotsIdPropertyChanged does not run, so the rights are
                // refreshed explicitly at the end.
                this.DepotsId.Clear();
            }
            this.LookupDepotFiltreH.SelectedText = "";
            this.LookupDepotFiltreV.SelectedText = "";

            if (this.EmplacementsId != null)
            {
                this.EmplacementsId.Clear();
            }
            this.LookupEmpltFiltreH.SelectedText = "";
            this.LookupEmpltFiltreV.SelectedText = "";

            this.NotififierChangementDroits();
        }

        /// <summary>
        /// A committed depot filter clears only the location level below it.
        /// </summary>
        private void LookupDepotFiltre_Commited(Object sender, EventArgs e)
        {
            if (this.EmplacementsId != null)
            {
                this.EmplacementsId.Clear();
            }
            this.LookupEmpltFiltreH.SelectedText = "";
            this.LookupEmpltFiltreV.SelectedText = "";
            this.NotififierChangementDroits();
        }

        /// <summary>
        /// libellé utilisé par ce composant selon l'application
        /// </summary>
        public static string LibelleDepot
        {
            // The resource key depends on ApplicationRules.EstCuveOuERP, read from the application
            // and dossier contexts on every call; the returned text comes from
            // ApplicationResources.
            get
            {
                string res = ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve,
                    InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                    ? "GestionCom.Stock.SocieDepotEmplt.Chai" : "GestionCom.Stock.SocieDepotEmplt.Dépôt";

                return ApplicationResources.Instance.GetString(res);
            }
        }

        /// <summary>
        /// libellé utilisé par ce composant selon l'application
        /// </summary>
        public static string LibelleDepots
        {
            // Plural form of LibelleDepot, chosen by the same rule.
            get
            {
                string res = ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve,
                    InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                    ? "GestionCom.Stock.SocieDepotEmplt.Chais" : "GestionCom.Stock.SocieDepotEmplt.Depots";

                return ApplicationResources.Instance.GetString(res);
            }
        }

        /// <summary>
        /// libellé utilisé par ce composant selon l'application
        /// </summary>
        public static string LibelleSociete
        {
            // Company label, chosen by the same EstCuveOuERP rule.
            get
            {
                string res = ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve,
                    InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                    ? "GestionCom.Stock.SocieDepotEmplt.Entreprise" : "GestionCom.Stock.SocieDepotEmplt.Société";

                return ApplicationResources.Instance.GetString(res);
            }
        }

        /// <summary>
        /// libellé utilisé par ce composant selon l'application
        /// </summary>
        public static string LibelleSocietes
        {
            // Plural form of LibelleSociete, chosen by the same rule.
            get
            {
                string res = ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve,
                    InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                    ? "GestionCom.Stock.SocieDepotEmplt.Entreprises" : "GestionCom.Stock.SocieDepotEmplt.Societes";

                return ApplicationResources.Instance.GetString(res);
            }
        }
        
    }
}

#pragma warning restore
