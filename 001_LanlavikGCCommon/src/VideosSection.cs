using System;
using System.CodeDom.Compiler;
using Lanlavik.Configuration;
using Lanlavik.Progiciel.Configuration;

namespace Lanlavik.GC.Common
{
    [System.Configuration.SettingsGroupName("Default.Videos")]
    [System.Configuration.SettingsProvider(typeof(ApplicationIHMProvider))]
    public class VideosSection : ParameterSectionBase
    {
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public VideosSection()
        {
        }

		[GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public VideosSection(ParameterSectionBase owner) : base(owner)
        {
        }

		[SettingValue]
		[System.Configuration.DefaultSettingValue("https://videos.example/video/JE9/controler-les-familles-de-vin-et-alcool")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string RapportErreurDRMControlerFamillesVinAlc
        {
            get
            {
                return (string)this["RapportErreurDRMControlerFamillesVinAlc"];
            }
            set
            {
                 this["RapportErreurDRMControlerFamillesVinAlc"] = value;
            }
        }

		[GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public Lanlavik.Configuration.ParameterPropertyInfo RapportErreurDRMControlerFamillesVinAlcProperty
        {
            get
            {
                if (_rapportErreurDRMControlerFamillesVinAlcProperty == null)
                {
                    _rapportErreurDRMControlerFamillesVinAlcProperty = new ParameterPropertyInfo(this.Properties["RapportErreurDRMControlerFamillesVinAlc"]);
                }
                return _rapportErreurDRMControlerFamillesVinAlcProperty;
            }
        }
		private ParameterPropertyInfo _rapportErreurDRMControlerFamillesVinAlcProperty;

		[SettingValue]
		[System.Configuration.DefaultSettingValue("https://videos.example/video/mx6/correction-sur-un-changement-de-compte")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string RapportErreurDRMCorrectionChangementCompte
        {
            get
            {
                return (string)this["RapportErreurDRMCorrectionChangementCompte"];
            }
            set
            {
                 this["RapportErreurDRMCorrectionChangementCompte"] = value;
            }
        }

		[GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public Lanlavik.Configuration.ParameterPropertyInfo RapportErreurDRMCorrectionChangementCompteProperty
        {
            get
            {
                if (_rapportErreurDRMCorrectionChangementCompteProperty == null)
                {
                    _rapportErreurDRMCorrectionChangementCompteProperty = new ParameterPropertyInfo(this.Properties["RapportErreurDRMCorrectionChangementCompte"]);
                }
                return _rapportErreurDRMCorrectionChangementCompteProperty;
            }
        }
		private ParameterPropertyInfo _rapportErreurDRMCorrectionChangementCompteProperty;

		[SettingValue]
		[System.Configuration.DefaultSettingValue("https://videos.example/video/BJn/saisir-une-date-dapurement")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string RapportErreurDRMSaisirDateApurement
        {
            get
            {
                return (string)this["RapportErreurDRMSaisirDateApurement"];
            }
            set
            {
                 this["RapportErreurDRMSaisirDateApurement"] = value;
            }
        }

		[GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public Lanlavik.Configuration.ParameterPropertyInfo RapportErreurDRMSaisirDateApurementProperty
        {
            get
            {
                if (_rapportErreurDRMSaisirDateApurementProperty == null)
                {
                    _rapportErreurDRMSaisirDateApurementProperty = new ParameterPropertyInfo(this.Properties["RapportErreurDRMSaisirDateApurement"]);
                }
                return _rapportErreurDRMSaisirDateApurementProperty;
            }
        }
		private ParameterPropertyInfo _rapportErreurDRMSaisirDateApurementProperty;

		[SettingValue]
		[System.Configuration.DefaultSettingValue("https://videos.example/video/1WK/bien-valider-son-titre-de-mouvement")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string RapportErreurDRMValiderTitreMvt
        {
            get
            {
                return (string)this["RapportErreurDRMValiderTitreMvt"];
            }
            set
            {
                 this["RapportErreurDRMValiderTitreMvt"] = value;
            }
        }

		[GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public Lanlavik.Configuration.ParameterPropertyInfo RapportErreurDRMValiderTitreMvtProperty
        {
            get
            {
                if (_rapportErreurDRMValiderTitreMvtProperty == null)
                {
                    _rapportErreurDRMValiderTitreMvtProperty = new ParameterPropertyInfo(this.Properties["RapportErreurDRMValiderTitreMvt"]);
                }
                return _rapportErreurDRMValiderTitreMvtProperty;
            }
        }
		private ParameterPropertyInfo _rapportErreurDRMValiderTitreMvtProperty;
    }
}
