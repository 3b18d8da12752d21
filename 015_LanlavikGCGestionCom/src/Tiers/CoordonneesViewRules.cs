/*
 * Sets input limits on the contact-detail properties of CoordonneesView. The three phone number
 * properties each get a maximum length and a filter that restricts them to the digit character
 * set. Email and web site get only a maximum length, so they accept any character up to that
 * length. These are members reached through the type name, so the limits set here apply wherever
 * those properties are used.
 */
using System;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.CFGIP.General.Tiers;
using Progiciel = Lanlavik.Progiciel;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;


namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class CoordonneesViewRules
    {

        public static void EtablirTailleChamps()
        {
			CoordonneesView.TelephoneFixeProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NUM_TEL_CFGIP_TAILLE;
            CoordonneesView.TelephoneFixeProperty.FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERES_CHIFFRE;
			
			CoordonneesView.TelephoneFaxProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NUM_TEL_CFGIP_TAILLE;
			CoordonneesView.TelephoneFaxProperty.FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERES_CHIFFRE;
			
			CoordonneesView.TelephonePortableProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NUM_TEL_CFGIP_TAILLE;
			CoordonneesView.TelephonePortableProperty.FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERES_CHIFFRE;
			
			CoordonneesView.EmailProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.EMAIL_CFGIP_TAILLE;
			
			CoordonneesView.SiteWebProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.SITEWEB_CFGIP_TAILLE;
        }

    }
}
