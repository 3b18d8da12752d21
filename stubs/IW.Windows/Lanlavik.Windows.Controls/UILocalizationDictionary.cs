// Stands in for the framework's localisation dictionary (Lanlavik.Windows.Controls.UILocalizationDictionary): a resource
// dictionary of a screen's strings (Source), which also takes in the dictionary of its messages (MessagesSource) and keeps
// the pattern of its icons' addresses (ImageSourcePattern: {0} the assembly's resources, {1} the icon).
using System;
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    public class UILocalizationDictionary : ResourceDictionary
    {
        private Uri _messagesSource;

        /// <summary>The address of an icon: {0} the resources' folder, {1} the icon's name.</summary>
        public string ImageSourcePattern { get; set; }

        /// <summary>The dictionary of the messages, merged into this one.</summary>
        public Uri MessagesSource
        {
            get { return _messagesSource; }
            set
            {
                _messagesSource = value;
                if (value != null)
                {
                    MergedDictionaries.Add(new ResourceDictionary { Source = value });
                }
            }
        }
    }
}
