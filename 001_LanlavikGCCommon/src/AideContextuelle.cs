using System;
using System.CodeDom.Compiler;
using System.Configuration;
using Lanlavik.Configuration;
using Lanlavik.Progiciel.Configuration;

namespace Lanlavik.GC.Common
{
	[SettingsGroupName("Default")]
    public class AideContextuelle : ParameterSectionBase
    {
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public static AideContextuelle Default
        {
            get
            {
                if (defaultInstance == null)
				{
					defaultInstance = (AideContextuelle)SettingsBase.Synchronized(new AideContextuelle());
				}
				return defaultInstance;
            }
        }
        
        [ThreadStatic]
        private static AideContextuelle defaultInstance;

        private EnSavoirPlusSection _enSavoirPlus;
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public EnSavoirPlusSection EnSavoirPlus
        {
			get
			{
				if (_enSavoirPlus == null)
                {
                    _enSavoirPlus = new EnSavoirPlusSection(this);
				}
				return _enSavoirPlus;
			}
        }

        private QuestionsReponsesSection _questionsReponses;
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public QuestionsReponsesSection QuestionsReponses
        {
			get
			{
				if (_questionsReponses == null)
                {
                    _questionsReponses = new QuestionsReponsesSection(this);
				}
				return _questionsReponses;
			}
        }

        private VideosSection _videos;
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public VideosSection Videos
        {
			get
			{
				if (_videos == null)
                {
                    _videos = new VideosSection(this);
				}
				return _videos;
			}
        }

        public AideContextuelle()
        {
        }
    }
}
