#region Usings

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    /// <summary>
    /// View class around the 'ActionCommercialeListe' entity class.
    /// </summary>
    public partial class ActionCommercialeListeView : EntityViewBase<ActionCommercialeListe>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ActionCommercialeListeView()
        {
        }

        /// <summary>
        /// Get or set the 'Code' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get
            {
                return this.GetValue(CodeProperty);
            }
            set
            {
                this.SetValue(CodeProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'Libelle' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get
            {
                return this.GetValue(LibelleProperty);
            }
            set
            {
                this.SetValue(LibelleProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'LibellePeriode' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibellePeriode
        {
            get
            {
                return this.GetValue(LibellePeriodeProperty);
            }
            set
            {
                this.SetValue(LibellePeriodeProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'DateDebut' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateDebut
        {
            get
            {
                return this.GetValue(DateDebutProperty);
            }
            set
            {
                this.SetValue(DateDebutProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'DateFin' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateFin
        {
            get
            {
                return this.GetValue(DateFinProperty);
            }
            set
            {
                this.SetValue(DateFinProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'EstPeriodique' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstPeriodique
        {
            get
            {
                return this.GetValue(EstPeriodiqueProperty);
            }
            set
            {
                this.SetValue(EstPeriodiqueProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'ActionCommercialeId' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ActionCommercialeId
        {
            get
            {
                return this.GetValue(ActionCommercialeIdProperty);
            }
            set
            {
                this.SetValue(ActionCommercialeIdProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'PeriodeId' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid PeriodeId
        {
            get
            {
                return this.GetValue(PeriodeIdProperty);
            }
            set
            {
                this.SetValue(PeriodeIdProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'Visibilite' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> Visibilite
        {
            get
            {
                return this.GetValue(VisibiliteProperty);
            }
            set
            {
                this.SetValue(VisibiliteProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'ListeFoireSalonId' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> ListeFoireSalonId
        {
            get
            {
                return this.GetValue(ListeFoireSalonIdProperty);
            }
            set
            {
                this.SetValue(ListeFoireSalonIdProperty, value);
            }
        }

    }

}
