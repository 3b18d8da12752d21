using System;
using System.CodeDom.Compiler;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.GRC.Statistiques;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    public class ActionCommercialeStatistiquesSyntheseView : StatistiquesSurDocumentsView<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese>
    {
        #region EntityInstanceDescriptors
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView> ActionCommercialeStatistiquesSyntheseViewInstance =
            new EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView>();

        #endregion
        #region EntityPropertyDescriptors
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Guid> ActionCommercialeIdProperty =
            new EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Guid>("ActionCommercialeId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Nullable<Decimal>> CoutRevientProperty =
            new EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Nullable<Decimal>>("CoutRevient");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Nullable<System.Double>> NombreArticlesClientProperty =
            new EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Nullable<System.Double>>("NombreArticlesClient");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Nullable<System.Int32>> NombreAnciensClientsProperty =
            new EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Nullable<System.Int32>>("NombreAnciensClients");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Nullable<System.Int32>> NombreClientsContactesProperty =
            new EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Nullable<System.Int32>>("NombreClientsContactes");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Nullable<System.Int32>> NombreClientsNonContactesProperty =
            new EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Nullable<System.Int32>>("NombreClientsNonContactes");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Guid> PeriodeIdProperty =
            new EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView, System.Guid>("PeriodeId");
        #endregion
        #region PropertiesDescription
        public static readonly ViewValueProperty<ActionCommercialeStatistiquesSyntheseView, string> TitreGrapheMargeProperty =
            new ViewValueProperty<ActionCommercialeStatistiquesSyntheseView, string>(nameof(ActionCommercialeStatistiquesSyntheseView.TitreGrapheMarge));

        public static readonly ViewValueProperty<ActionCommercialeStatistiquesSyntheseView, string> TitreGrapheClientProperty =
            new ViewValueProperty<ActionCommercialeStatistiquesSyntheseView, string>(nameof(ActionCommercialeStatistiquesSyntheseView.TitreGrapheClient));
        #endregion

        #region EntityProperties
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ActionCommercialeId
        {
            get
            {
                return GetValue(ActionCommercialeIdProperty);
            }
            set
            {
                SetValue(ActionCommercialeIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> CoutRevient
        {
            get
            {
                return GetValue(CoutRevientProperty);
            }
            set
            {
                SetValue(CoutRevientProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Double> NombreArticlesClient
        {
            get
            {
                return GetValue(NombreArticlesClientProperty);
            }
            set
            {
                SetValue(NombreArticlesClientProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Int32> NombreAnciensClients
        {
            get
            {
                return GetValue(NombreAnciensClientsProperty);
            }
            set
            {
                SetValue(NombreAnciensClientsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Int32> NombreClientsContactes
        {
            get
            {
                return GetValue(NombreClientsContactesProperty);
            }
            set
            {
                SetValue(NombreClientsContactesProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Int32> NombreClientsNonContactes
        {
            get
            {
                return GetValue(NombreClientsNonContactesProperty);
            }
            set
            {
                SetValue(NombreClientsNonContactesProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid PeriodeId
        {
            get
            {
                return GetValue(PeriodeIdProperty);
            }
            set
            {
                SetValue(PeriodeIdProperty, value);
            }
        }
        #endregion

        public string CodeActionCommerciale
        {
            get
            {
                if (Module != null)
                {
                    BusinessResult<ActionCommercialeListe> actionCommercialeListeBusinessResult = Module.InstanceFor<ActionCommercialeListeUIService>().DonnerElement(PeriodeId);
                    if (actionCommercialeListeBusinessResult != null && actionCommercialeListeBusinessResult.Value != null)
                    {
                        return actionCommercialeListeBusinessResult.Value.Code;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string LibelleActionCommerciale
        {
            get
            {
                if (Module != null)
                {
                    BusinessResult<ActionCommercialeListe> actionCommercialeListeBusinessResult = Module.InstanceFor<ActionCommercialeListeUIService>().DonnerElement(PeriodeId);
                    if (actionCommercialeListeBusinessResult != null && actionCommercialeListeBusinessResult.Value != null)
                    {
                        return actionCommercialeListeBusinessResult.Value.Libelle;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string LibellePeriode
        {
            get
            {
                if (Module != null)
                {
                    BusinessResult<ActionCommercialeListe> actionCommercialeListeBusinessResult = Module.InstanceFor<ActionCommercialeListeUIService>().DonnerElement(PeriodeId);
                    if (actionCommercialeListeBusinessResult != null && actionCommercialeListeBusinessResult.Value != null)
                    {
                        return actionCommercialeListeBusinessResult.Value.LibellePeriode;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public decimal MargeActionCommerciale
        {
            get
            {
                return ActionCommercialeStatistiquesRules.MargeActionCommerciale(Entity);
            }
        }

        public decimal PourcentageClient
        {
            get
            {
                if (Entity.NombreClientsContactes != 0)
                {
                    return new decimal(100) * (decimal)(((StatistiquesSurDocuments)Entity).NombreClients - Entity.NombreClientsNonContactes) / (decimal)Entity.NombreClientsContactes;
                }
                return decimal.Zero;
            }
        }

        public decimal CoutRevientClient
        {
            get
            {
                return ActionCommercialeStatistiquesRules.CoutRevientClient(Entity);
            }
        }

        public decimal MargeActionCommercialeClient
        {
            get
            {
                if (NombreClients.HasValue)
                {
                    if (NombreClients.Value != 0)
                    {
                        return Convert.ToDecimal(MargeActionCommerciale /(decimal) NombreClients.Value);
                    }
                }
                return decimal.Zero;
            }
        }

        public int NombreNouveauxClients
        {
            get
            {
                if (NombreClients.HasValue)
                {
                    if (NombreAnciensClients.HasValue)
                    {
                        return (NombreClients.Value - NombreAnciensClients.Value);
                    }
                }

                if (NombreClients.HasValue)
                {
                    return NombreClients.Value;
                }
                return 0;
            }
        }

        [DependOn(nameof(MontantHT))]
        public string TitreGrapheMarge
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.TitreGrapheMarge", MontantFormatDevise(MontantHT.Value));
            }
            set
            {
                SetValue(TitreGrapheMargeProperty, value);
            }
        }

        public string TitreGrapheClient
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.TitreGrapheClient", NombreClients);
            }
            set
            {
                SetValue(TitreGrapheClientProperty,value);
            }
        }

        #region Libellés Graphe
        public string LabelMarge
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.Marge") + Environment.NewLine + MontantFormatDevise(MargeActionCommerciale);
            }
        }

        public string LabelCoutRevient
        {
            get
            {
                if(CoutRevient.HasValue)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.CoutRevient") + Environment.NewLine + MontantFormatDevise(CoutRevient.Value);
                }
                return string.Empty;
            }
        }

        public string LabelNouveauxClients
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.NouveauxClients") + Environment.NewLine + NombreNouveauxClients.ToString();
            }
        }

        public string LabelNombreAnciensClients
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.AnciensClients") + Environment.NewLine + NombreAnciensClients.ToString();
            }
        }
        #endregion
        #region Methods
        public string MontantFormatDevise(decimal valeur)
        {
            BusinessResult result;
            Devise devise = Module.InstanceFor<CommonDataProvider>().DeviseUIService.DonnerDeviseCourante(out result);
            ThrowBusinessResult(result);

            decimal montant = valeur;
            return montant.ToString(StringFormatHelperGC.FormatTextMonetaire(devise, true), CultureInfo.CurrentCulture);
        }
        #endregion
    }
}
