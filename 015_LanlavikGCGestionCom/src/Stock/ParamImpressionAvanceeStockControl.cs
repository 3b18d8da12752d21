namespace Lanlavik.GC.GestionCom.Stock
{
    using System.Windows.Controls;
    using System.Windows.Input;

    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;

    /// <summary>
    /// The advanced stock print's ribbon control (ImpressionStockAvanceeForm puts it in its contextual tab, with the
    /// module as its DataContext): one button per command of ImpressionStockAvanceeModule, which the form binds
    /// (saved parameter sets: save, save as, import, export; clear the criteria; print, Excel and clipboard exports).
    /// </summary>
    public partial class ParamImpressionAvanceeStockControl : UIControl
    {
        public ParamImpressionAvanceeStockControl()
        {
            WrapPanel panneau = new WrapPanel();
            panneau.Children.Add(Bouton("Sauvegarder", ImpressionStockAvanceeModule.SauvegarderCommand));
            panneau.Children.Add(Bouton("Sauvegarder sous", ImpressionStockAvanceeModule.SauvegarderSousCommand));
            panneau.Children.Add(Bouton("Importer", ImpressionStockAvanceeModule.ImporterCommand));
            panneau.Children.Add(Bouton("Exporter", ImpressionStockAvanceeModule.ExporterCommand));
            panneau.Children.Add(Bouton("Vider les critères", ImpressionStockAvanceeModule.ViderCriteresCommand));
            panneau.Children.Add(Bouton("Imprimer", ImpressionStockAvanceeModule.ImprimerCommand));
            panneau.Children.Add(Bouton("Exporter vers Excel", ImpressionStockAvanceeModule.ExporterExcelCommand));
            panneau.Children.Add(Bouton("Copier", ImpressionStockAvanceeModule.ExporterPressePapierCommand));
            this.Content = panneau;
        }

        private static ExtendedButton Bouton(string libelle, ICommand commande)
        {
            return new ExtendedButton { Content = libelle, Command = commande, Margin = new System.Windows.Thickness(2) };
        }
    }
}
