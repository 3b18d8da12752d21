/*
 * Exposes the Id and Libelle values of a Couleur entity as typed properties on a view object. Each
 * accessor reads or writes through a static descriptor by calling the base class's GetValue or
 * SetValue, so the view declares no fields of its own.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Parametre.Interfaces.Services;
using Lanlavik.GC.ComptaMat.Rules;
using System.Windows;
using Lanlavik.GC.Common.Rules;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc
{
    public class CouleurView : EntityViewBase<Couleur>
    {
        /// <summary>
        /// Instance descriptor pairing Couleur with this view type; unlike the value descriptors
        /// below, it is built without a value name.
        /// </summary>
        public static readonly EntityInstanceProperty<Couleur, CouleurView> CouleurViewViewInstance =
            new EntityInstanceProperty<Couleur, CouleurView>();

        public static readonly EntityValueProperty<Couleur, CouleurView, string> IdProperty =
            new EntityValueProperty<Couleur, CouleurView, string>("Id");
      
        public string Id
        {
            get
            {
                return GetValue(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }

        public static readonly EntityValueProperty<Couleur, CouleurView, string> LibelleProperty =
           new EntityValueProperty<Couleur, CouleurView, string>("Libelle");

        public string Libelle
        {
            get
            {
                return GetValue(LibelleProperty);
            }
            set
            {
                SetValue(LibelleProperty, value);
            }
        }
    }
}
