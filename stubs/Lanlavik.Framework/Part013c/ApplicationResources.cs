// Stand-in for the maker's framework (namespace Lanlavik): the application's localized texts,
// looked up by key. Texts are registered with Add; a key that has no text gives the key back, so
// a missing text shows which key it is.
using System.Collections.Generic;

namespace Lanlavik
{
    public partial class ApplicationResources
    {
        private static readonly ApplicationResources _instance = new ApplicationResources();
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        public static ApplicationResources Instance
        {
            get { return _instance; }
        }

        public void Add(string key, string text)
        {
            lock (_texts)
            {
                _texts[key] = text;
            }
        }

        public string GetString(string key)
        {
            string text;
            lock (_texts)
            {
                return key != null && _texts.TryGetValue(key, out text) ? text : key;
            }
        }
    }
}
