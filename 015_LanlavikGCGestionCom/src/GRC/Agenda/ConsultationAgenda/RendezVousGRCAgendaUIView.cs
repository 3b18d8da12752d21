using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Telerik.Windows.Controls.ScheduleView;

namespace Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda
{
    public class RendezVousGRCAgendaUIView<T> : AppointmentUIView<T> where T : RendezVousGRCAgendaUI
    {
        #region Definition

        /// <summary>
        /// Définition de la variable CollaborateurId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, Guid> CollaborateurIdProperty = new EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, Guid>("CollaborateurId");

        /// <summary>
        /// Définition de la variable Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, Guid> IdProperty = new EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, Guid>("Id");

        /// <summary>
        /// Définition de la variable CategorieId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, Guid> CategorieIdProperty = new EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, Guid>("CategorieId");

        /// <summary>
        /// Définition de la variable TiersId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, Guid> TiersIdProperty = new EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, Guid>("TiersId");

        /// <summary>
        /// Définition de la variable TypeRendezVous
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, string> TypeRendezVousProperty = new EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, string>("TypeRendezVous");
        
        /// <summary>
        /// Définition de la variable TelephoneFixe
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, string> TelephoneFixeProperty = new EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, string>("TelephoneFixe");

        /// <summary>
        /// Définition de la variable TelephonePortable
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, string> TelephonePortableProperty = new EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, string>("TelephonePortable");

        /// <summary>
        /// Définition de la variable Email
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, string> EmailProperty = new EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, string>("Email");

        /// <summary>
        /// Définition de la variable TypeTiers
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, TypeTiersEnum> TypeTiersProperty = new EntityValueProperty<T, RendezVousGRCAgendaUIView<T>, TypeTiersEnum>("TypeTiers");


        #endregion
        
        #region Construction

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<T, RendezVousGRCAgendaUIView<T>> RendezVousGRCAgendaUIViewInstance = new EntityInstanceProperty<T, RendezVousGRCAgendaUIView<T>>();

        public RendezVousGRCAgendaUIView()
        {
        }


        /// <summary>Accès à la propriété CollaborateurId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid CollaborateurId
        {
            get
            {
                return GetValue<Guid>(CollaborateurIdProperty);
            }
            set
            {
                SetValue(CollaborateurIdProperty, value);
            }
        }

        /// <summary>Accès à la propriété Id.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get
            {
                return GetValue<Guid>(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }

        /// <summary>Accès à la propriété CategorieId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid CategorieId
        {
            get
            {
                return GetValue<Guid>(CategorieIdProperty);
            }
            set
            {
                SetValue(CategorieIdProperty, value);
            }
        }

        /// <summary>Accès à la propriété TiersId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid TiersId
        {
            get
            {
                return GetValue<Guid>(TiersIdProperty);
            }
            set
            {
                SetValue(TiersIdProperty, value);
            }
        }

        /// <summary>Accès à la propriété TypeRendezVous.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeRendezVous
        {
            get
            {
                return GetValue<string>(TypeRendezVousProperty);
            }
            set
            {
                SetValue(TypeRendezVousProperty, value);
            }
        }


        /// <summary>Accès à la propriété TelephoneFixe.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TelephoneFixe
        {
            get
            {
                return GetValue<string>(TelephoneFixeProperty);
            }
            set
            {
                SetValue(TelephoneFixeProperty, value);
            }
        }

        /// <summary>Accès à la propriété TelephonePortable.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TelephonePortable
        {
            get
            {
                return GetValue<string>(TelephonePortableProperty);
            }
            set
            {
                SetValue(TelephonePortableProperty, value);
            }
        }

        /// <summary>Accès à la propriété Email.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Email
        {
            get
            {
                return GetValue<string>(EmailProperty);
            }
            set
            {
                SetValue(EmailProperty, value);
            }
        }

        /// <summary>Accès à la propriété TypeTiers.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeTiersEnum TypeTiers
        {
            get
            {
                return GetValue<TypeTiersEnum>(TypeTiersProperty);
            }
            set
            {
                SetValue(TypeTiersProperty, value);
            }
        }
    }
    #endregion
}
