// Stand-in for the maker's password-change window (Lanlavik.CFGIP.General.Tiers.Utilisateurs.ChangementMotDePasseForm): a
// modal window asking the new password twice (and the old one when asked); confirmed only when both entries match, are not
// empty unless allowed and fit the greatest length. The entries are then given back in the parameter's Contexte.
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;

namespace Lanlavik.CFGIP.General.Tiers.Utilisateurs
{
    public class ChangementMotDePasseForm : IDisposable
    {
        private Window _fenetre;

        public DialogResult ShowDialog(MotPasseParam parametre)
        {
            if (parametre == null) throw new ArgumentNullException("parametre");
            var ancien = new PasswordBox();
            var nouveau = new PasswordBox();
            var confirmation = new PasswordBox();
            if (parametre.TailleMotDePasse > 0)
            {
                ancien.MaxLength = nouveau.MaxLength = confirmation.MaxLength = parametre.TailleMotDePasse;
            }
            var message = new TextBlock();
            var panneau = new StackPanel { Margin = new Thickness(8) };
            if (parametre.AfficheAncienMotDePasse)
            {
                panneau.Children.Add(new TextBlock { Text = "Ancien mot de passe" });
                panneau.Children.Add(ancien);
            }
            panneau.Children.Add(new TextBlock { Text = "Nouveau mot de passe" });
            panneau.Children.Add(nouveau);
            panneau.Children.Add(new TextBlock { Text = "Confirmation" });
            panneau.Children.Add(confirmation);
            panneau.Children.Add(message);
            var ok = new Button { Content = "OK", IsDefault = true };
            var annuler = new Button { Content = "Annuler", IsCancel = true };
            var boutons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            boutons.Children.Add(ok);
            boutons.Children.Add(annuler);
            panneau.Children.Add(boutons);

            DialogResult resultat = DialogResult.Cancel;
            _fenetre = new Window { Content = panneau, SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            ok.Click += (s, e) =>
            {
                string erreur = Controler(parametre, nouveau.Password, confirmation.Password);
                if (erreur != null)
                {
                    message.Text = erreur;
                    return;
                }
                parametre.Contexte = new InfosChangementMotDePasse { AncienMotDePasse = ancien.Password, NouveauMotDePasse = nouveau.Password };
                resultat = DialogResult.OK;
                _fenetre.Close();
            };
            _fenetre.ShowDialog();
            _fenetre = null;
            return resultat;
        }

        /// <summary>Why the entries are refused, or null when they can be kept.</summary>
        public static string Controler(MotPasseParam parametre, string nouveau, string confirmation)
        {
            if (!string.Equals(nouveau, confirmation, StringComparison.Ordinal))
            {
                return "Les deux mots de passe saisis sont différents.";
            }
            if (string.IsNullOrEmpty(nouveau) && !parametre.AutoriseMotDePasseVide)
            {
                return "Le mot de passe est obligatoire.";
            }
            if (parametre.TailleMotDePasse > 0 && nouveau != null && nouveau.Length > parametre.TailleMotDePasse)
            {
                return "Le mot de passe est trop long.";
            }
            return null;
        }

        public void Dispose()
        {
            if (_fenetre != null)
            {
                _fenetre.Close();
                _fenetre = null;
            }
        }
    }
}
