// Stand-in for the SUIFW UI framework (outside code): the window manager and the language texts,
// with only the members the game calls.
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace SUIFW
{
    /// <summary>A window; it is open while its GameObject is active in the scene.</summary>
    public class BaseUIForm : MonoBehaviour
    {
    }

    public class UIManager
    {
        static readonly UIManager _instance = new UIManager();

        public static UIManager GetInstance() => _instance;

        /// <summary>The open window of that name, null when none is open.</summary>
        public BaseUIForm GetUI(string uiFormName)
        {
            GameObject go = GameObject.Find(uiFormName);
            return go ? go.GetComponent<BaseUIForm>() : null;
        }
    }

    public class LanguageMgr
    {
        static readonly Dictionary<string, LanguageMgr> _languages = new Dictionary<string, LanguageMgr>();
        readonly Dictionary<int, string> _texts;

        LanguageMgr(string lang)
        {
            _texts = JsonConvert.DeserializeObject<Dictionary<int, string>>(Resources.Load<TextAsset>("Language/" + lang).text);
        }

        /// <summary>The texts of that language, read once from the game's texts file; null is the default language.</summary>
        public static LanguageMgr GetInstance(string lang)
        {
            lang = lang ?? "English";
            if (!_languages.TryGetValue(lang, out LanguageMgr mgr))
            {
                mgr = _languages[lang] = new LanguageMgr(lang);
            }
            return mgr;
        }

        public string ShowText(int id) => _texts.TryGetValue(id, out string text) ? text : null;
    }
}
