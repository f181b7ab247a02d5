/*
 * Sets the Text on the same object to the LanguageManager string for stringID in Awake, with an
 * optional trailing ':' character.
 */
using UnityEngine;
using UnityEngine.UI;
using Loader;

namespace QUASATOR.Language
{
    [RequireComponent(typeof(Text))]
    public class LanguageTool : MonoBehaviour
    {
        public Text text;
        public bool endWithSemicolon;

        [SerializeField]
        public int stringID;

        public void Awake()
        {
            // Text must be fetched before setText, which dereferences it.
            text = GetComponent<Text>();
            setText();
        }

        [SerializeField]
        public void setText()
        {
            // A stringID of 0 skips the lookup and leaves the existing text as it is.
            if (stringID == 0)
                return;

            if (endWithSemicolon)
            {
                text.text = LanguageManager.GetString(stringID) + ':';
            }
            else
            {
                text.text = LanguageManager.GetString(stringID);
            }
        }

        public void findText()
        { 
        
        }
    }
}
