using System;
using System.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda
{
    /// <summary> 
    /// Représente la vue associée à l'entité de rendez-vous <see cref="TacheGRCAgendaUI" />.
    /// </summary>
    public class TacheGRCAgendaUIView<T> : Lanlavik.Windows.Data.AppointmentUIView<T> where T : Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda.TacheGRCAgendaUI
    {
        /// <summary>
        /// Instance exposant les propriétés de la vue 
        /// associées à l'entité de type <see cref="TacheGRCAgendaUI" />.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<T, TacheGRCAgendaUIView<T>> TacheGRCAgendaUIViewInstance = new EntityInstanceProperty<T, TacheGRCAgendaUIView<T>>();
        /// <summary>
        /// Donne ou définit l'identifiant du collaborateur assigné à la tâche
        /// </summary>
        /// <value>L'identifiant du collaborateur, ou <see cref="Guid.Empty" />
        /// si le collaborateur n'est pas assigné</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid CollaborateurId
        {
            get
            {
                return this.GetValue<Guid>(CollaborateurIdProperty);
			}
            set
            {
                this.SetValue(CollaborateurIdProperty, value);
            }
        }
        /// <summary>
        /// Instance exposant les propriétés de la vue associées à l'attribut <see cref="TacheGRCAgendaUI.CollaborateurId" />.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, TacheGRCAgendaUIView<T>, Guid> CollaborateurIdProperty = new EntityValueProperty<T, TacheGRCAgendaUIView<T>, Guid>("CollaborateurId");
        /// <summary>
        /// Donne ou définit l'identifiant de la tâche
        /// </summary>
        /// <value>L'identifiant de la tâche, ou <see cref="Guid.Empty" />
        /// si la création n'a pas été initiée depuis un client dédié</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get
            {
                return this.GetValue<Guid>(IdProperty);
			}
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        /// <summary>
        /// Instance exposant les propriétés de la vue associées à l'attribut <see cref="TacheGRCAgendaUI.Id" />.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, TacheGRCAgendaUIView<T>, Guid> IdProperty = new EntityValueProperty<T, TacheGRCAgendaUIView<T>, Guid>("Id");
        /// <summary>
        /// Donne ou définit la catégorie de la tâche
        /// </summary>
        /// <value>L'identifiant de la catégorie de la tâche, ou <see cref="Guid.Empty" />
        /// si l'identifiant n'a pas été spécifié</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid CategorieId
        {
            get
            {
                return this.GetValue<Guid>(CategorieIdProperty);
			}
            set
            {
                this.SetValue(CategorieIdProperty, value);
            }
        }
        /// <summary>
        /// Instance exposant les propriétés de la vue associées à l'attribut <see cref="TacheGRCAgendaUI.CategorieId" />.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, TacheGRCAgendaUIView<T>, Guid> CategorieIdProperty = new EntityValueProperty<T, TacheGRCAgendaUIView<T>, Guid>("CategorieId");
        /// <summary>
        /// Donne ou définit la valeur indiquant si la tâche est terminée
        /// </summary>
        /// <value>Une valeur indiquant si la tâche est terminée.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstTerminee
        {
            get
            {
                return this.GetValue<Nullable<bool>>(EstTermineeProperty);
			}
            set
            {
                this.SetValue(EstTermineeProperty, value);
            }
        }
        /// <summary>
        /// Instance exposant les propriétés de la vue associées à l'attribut <see cref="TacheGRCAgendaUI.EstTerminee" />.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, TacheGRCAgendaUIView<T>, Nullable<bool>> EstTermineeProperty = new EntityValueProperty<T, TacheGRCAgendaUIView<T>, Nullable<bool>>("EstTerminee");
        /// <summary>
        /// Donne ou définit l'identifiant du tiers associé à la tâche
        /// </summary>
        /// <value>L'identifiant de l'identité du tiers, ou <see cref="Guid.Empty" />
        /// si l'identifiant n'a pas encore été défini</value>
        /// <remarks>Si c'est un client ce sera l'id du client, si c'est un fournisseur ce sera l'id du fournisseur</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid TiersId
        {
            get
            {
                return this.GetValue<Guid>(TiersIdProperty);
			}
            set
            {
                this.SetValue(TiersIdProperty, value);
            }
        }
        /// <summary>
        /// Instance exposant les propriétés de la vue associées à l'attribut <see cref="TacheGRCAgendaUI.TiersId" />.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, TacheGRCAgendaUIView<T>, Guid> TiersIdProperty = new EntityValueProperty<T, TacheGRCAgendaUIView<T>, Guid>("TiersId");
        /// <summary>
        /// Donne ou définit l'état d'avancement de la tâche
        /// </summary>
        /// <value>L'état d'avancement, ou null s'il n'a pas été spécifié</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<int> EtatAvancement
        {
            get
            {
                return this.GetValue<Nullable<int>>(EtatAvancementProperty);
			}
            set
            {
                this.SetValue(EtatAvancementProperty, value);
            }
        }
        /// <summary>
        /// Instance exposant les propriétés de la vue associées à l'attribut <see cref="TacheGRCAgendaUI.EtatAvancement" />.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, TacheGRCAgendaUIView<T>, Nullable<int>> EtatAvancementProperty = new EntityValueProperty<T, TacheGRCAgendaUIView<T>, Nullable<int>>("EtatAvancement");
        /// <summary>
        /// Donne ou définit le type de tiers
        /// </summary>
        /// <value>Une valeur indiquant le type de tiers.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeTiersEnum TypeTiers
        {
            get
            {
                return this.GetValue<TypeTiersEnum>(TypeTiersProperty);
			}
            set
            {
                this.SetValue(TypeTiersProperty, value);
            }
        }
        /// <summary>
        /// Instance exposant les propriétés de la vue associées à l'attribut <see cref="TacheGRCAgendaUI.TypeTiers" />.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, TacheGRCAgendaUIView<T>, TypeTiersEnum> TypeTiersProperty = new EntityValueProperty<T, TacheGRCAgendaUIView<T>, TypeTiersEnum>("TypeTiers");
    }
}
