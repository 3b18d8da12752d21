namespace Lanlavik.GC.GestionCom.TPV
{
    using System.Collections.Generic;
    using System.Globalization;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Reglements;
    using Lanlavik.GC.GestionCom.TPV.SaisieAideCalculCaisse;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Rights;

    /// <summary>
    /// UIModule de <see cref="SaisieAideCalculCaisseForm"/>.
    /// </summary>
    public class SaisieAideCalculCaisseModule : UICustomModule<AideCalculCaisseUI>
    {
        /// <summary>
        /// CommonDataProvider utillisé pour l'appel du Cache
        /// </summary>
        public CommonDataProvider CommonDataProvider => InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription);

        #region Propriétés FW

        /// <summary>
        /// Montant total des billets et pièces passés en paramètres
        /// </summary>
        public decimal MtTotal
        {
            get { return this.GetValue(MtTotalProperty); }
            set { this.SetValue(MtTotalProperty, value); }
        }

        /// <summary>
        /// Assige/récupère une liste des billets
        /// </summary>
        public ListView<BilletUIView> Billets
        {
            get { return this.GetValue(BilletsProperty); }
            private set { this.SetValue(BilletsProperty, value); }
        }

        /// <summary>
        /// Assige/récupère une liste des pièces
        /// </summary>
        public ListView<PieceUIView> Pieces
        {
            get { return this.GetValue(PiecesProperty); }
            private set { this.SetValue(PiecesProperty, value); }
        }

        #endregion Propriétés FW
        #region Propriétés métier

        /// <summary>
        /// Montant total
        /// </summary>
        [DependOn("Billets[AnyItems].Mt")]
        [DependOn("Pieces[AnyItems].Mt")]
        public decimal MontantTotal
        {
            // Sums the Mt of every note and coin line; e.g. two lines at 20 and 0.50 give 20.50.
            get
            {
                decimal mtTotal = decimal.Zero;
                for (int i = 0; i < this.Billets.Count; i++)
                {
                    mtTotal += this.Billets[i].Mt;
                }

                for (int i = 0; i < this.Pieces.Count; i++)
                {
                    mtTotal += this.Pieces[i].Mt;
                }

                return mtTotal;
            }
        }

        /// <summary>
        /// Montant total format
        /// </summary>
        [DependOn("MontantTotal")]
        public string MontantTotalFormat
        {
            get
            {
                BusinessResult result;
                // The current currency is read on every refresh so the total uses its format and
                // symbol.
                Devise devise = CommonDataProvider.DeviseUIService.DonnerDeviseCourante(out result);

                // Throws when the currency lookup fails, before the format uses the currency.
                this.ThrowBusinessResult(result);

                return this.MontantTotal.ToString(StringFormatHelperGC.FormatTextMonetaire(devise, true), CultureInfo.CurrentUICulture);
            }
        }

        /// <summary>
        /// Type de rights pour l'icone standard
        /// </summary>
        public RightType EstIconeStandard
        {
            get
            {
                // Reads the current note only; with no current item in Billets this getter fails.
                if (this.Billets.CurrentItem.TypeRessourceId == ReglementCst.TypeRessource.Standard)
                {
                    return RightType.ReadWrite;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        /// <summary>
        /// Type de rights pour l'icone personnalisé
        /// </summary>
        public RightType EstIconePersonnalise
        {
            get
            {
                // Same rule as EstIconeStandard: only the current note is checked, and a missing
                // current item makes it fail.
                if (this.Billets.CurrentItem.TypeRessourceId == ReglementCst.TypeRessource.Personnalise)
                {
                    return RightType.ReadWrite;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        #endregion Propriétés métier

        /// <summary>
        /// Instance des données de la vue
        /// </summary>
        public static readonly EntityInstanceProperty<AideCalculCaisseUI, SaisieAideCalculCaisseModule> AideCalculCaisseUIViewInstance = new EntityInstanceProperty<AideCalculCaisseUI, SaisieAideCalculCaisseModule>();

        /// <summary>
        /// Stockage du montant total des billets et pièces
        /// </summary>
        public static readonly EntityValueProperty<AideCalculCaisseUI, SaisieAideCalculCaisseModule, decimal> MtTotalProperty =
            new EntityValueProperty<AideCalculCaisseUI, SaisieAideCalculCaisseModule, decimal>("MtTotal");

        /// <summary>
        /// Stockage de la liste des billets
        /// </summary>
        public static readonly EntityListProperty<AideCalculCaisseUI, SaisieAideCalculCaisseModule, BilletUI, BilletUIView> BilletsProperty =
            new EntityListProperty<AideCalculCaisseUI, SaisieAideCalculCaisseModule, BilletUI, BilletUIView>("Billets");

        /// <summary>
        /// Stockage de la liste des pièces
        /// </summary>
        public static readonly EntityListProperty<AideCalculCaisseUI, SaisieAideCalculCaisseModule, PieceUI, PieceUIView> PiecesProperty =
            new EntityListProperty<AideCalculCaisseUI, SaisieAideCalculCaisseModule, PieceUI, PieceUIView>("Pieces");

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieAideCalculCaisseModule()
            : base(UIModuleBaseOptions.NotNotifyEditing, UIModuleBaseOptions.ReadOnly)
        {
            // The handler fills the lists when the view entity is created, so Billets and Pieces
            // are loaded before the form binds to them.
            AideCalculCaisseUIViewInstance.SetDefaultValues += this.AideCalculCaisseUIViewInstance_SetDefaultValues;
        }

        /// <summary>
        /// Evènement levé lorsqu'on valorise la vue de AideCalculCaisseUIView
        /// </summary>
        /// <param name="sender">objet de classe AideCalculCaisseUIView</param>
        /// <param name="e">EventArgs</param>
        private void AideCalculCaisseUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AideCalculCaisseUI, SaisieAideCalculCaisseModule> e)
        {
            // Récupération de l'élément dans le Cache
            string deviseCode = InfosDossierUIContext.DefaultContext.Devise;

            BusinessResult result;
            // Loads the notes and coins set for the file's currency.
            TPVParamCaisseMonnaie paramCaisseMonnaie = ServiceProviderHelper<IParamCaisseMonnaieService>.Instance.ChargerTPVParamCaisseMonnaie(deviseCode, out result);

            // On success the lists are filled and the method returns; any failure is thrown
            // instead, so the lists are never partly filled.
            if (result.IsSuccess)
            {
                AideCalculCaisseUI aideCalculCaisse = ParamCaisseMonnaieVersAideCalculCaisseUI(paramCaisseMonnaie);
                e.NewEntity.Billets.AddRange(aideCalculCaisse.Billets);
                e.NewEntity.Pieces.AddRange(aideCalculCaisse.Pieces);
                return;
            }

            this.ThrowBusinessResult(result);
        }

        /// <summary>
        /// Rempli la vue AideCalculCaisse avec les données de TPVParamCaisseMonnaie
        /// </summary>
        /// <param name="paramCaisseMonnaie">informations des fichiers paramcaissemonnaie</param>
        /// <returns>une liste billets valoriser</returns>
        public static AideCalculCaisseUI ParamCaisseMonnaieVersAideCalculCaisseUI(TPVParamCaisseMonnaie paramCaisseMonnaie)
        {
            var entity = new AideCalculCaisseUI();
            // The total starts at zero; the lines come without a quantity.
            entity.MtTotal = decimal.Zero;
            foreach (Billet billetDB in paramCaisseMonnaie.Billets)
            {
                var billetUIView = BilletVersBilletUI(billetDB);
                entity.Billets.Add(billetUIView);
            }

            foreach (Piece pieceDB in paramCaisseMonnaie.Pieces)
            {
                var pieceUIView = PieceVersPieceUI(pieceDB);
                entity.Pieces.Add(pieceUIView);
            }

            return entity;
        }

        /// <summary>
        /// Convertis un billet en billet pour l'IHM sans la quantité
        /// </summary>
        /// <param name="billet">le billet basé en BDD</param>
        /// <returns>un billet IHM</returns>
        public static BilletUI BilletVersBilletUI(Billet billet)
        {
            var billetUI = new BilletUI();
            billetUI.Valeur = billet.Valeur;
            billetUI.Ressource = billet.Ressource;
            billetUI.Devise = billet.CodeDevise;
            billetUI.CodePays = billet.CodePays;
            // The label is the face value followed by the currency code, e.g. 20 with EUR gives
            // "20 EUR".
            billetUI.Libelle = billetUI.Valeur.ToString() + " " + billetUI.Devise;
            billetUI.TypeRessourceId = billet.TypeRessourceId;
            return billetUI;
        }

        /// <summary>
        /// Convertis une pièce en pièce pour l'IHM sans la quantité
        /// </summary>
        /// <param name="piece">la pièce basée en BDD</param>
        /// <returns>une pièce IHM</returns>
        public static PieceUI PieceVersPieceUI(Piece piece)
        {
            var pieceUI = new PieceUI();
            pieceUI.Valeur = piece.Valeur;
            pieceUI.Ressource = piece.Ressource;
            pieceUI.Devise = piece.CodeDevise;
            pieceUI.CodePays = piece.CodePays;
            // Built like the note label, e.g. 0.5 with EUR gives "0.5 EUR"; the text follows the
            // current culture's decimal separator.
            pieceUI.Libelle = pieceUI.Valeur.ToString() + " " + pieceUI.Devise;
            pieceUI.TypeRessourceId = piece.TypeRessourceId;
            return pieceUI;
        }
    }
}
