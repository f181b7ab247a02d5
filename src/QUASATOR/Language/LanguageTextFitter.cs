/*
 * Saves and reapplies per-language layout and text-style snapshots for a UI Text object. Each
 * ComponentValues holds transform, RectTransform, Text and optional ContentSizeFitter settings:
 * GetValue reads them from the GameObject and SetValue writes them back. LanguageTextFitter keeps
 * a serialized list of these snapshots keyed by language. KO_KR, EN_US and ZH_CN share one entry
 * stored under KO_KR, while every other language gets its own. A missing entry is created on
 * lookup as a copy of the first entry, and enabling the component applies the entry for
 * LanguageManager.currentLanguage.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Loader;

namespace QUASATOR.Language
{
    [RequireComponent(typeof(Text))]
    public class LanguageTextFitter : MonoBehaviour
    {
        /// <summary>
        /// Chooses the snapshot that SaveLanguageConfig and the parameterless DrowLanguageConfig
        /// read and write.
        /// </summary>
        [HideInInspector]
        public LanguageManager.Language language = LanguageManager.Language.KO_KR;
        /// <summary>
        /// Holds at most one entry per group language, because getComponentValues only adds an
        /// entry when none matches; entry 0 is the template that new entries copy.
        /// </summary>
        [SerializeField]
        private List<ComponentValues> valuesList = new List<ComponentValues>();

        /// <summary>
        /// If no entry exists yet for the current language's group, one is created and its values
        /// are written onto the object; with an empty list these are the ComponentValues field
        /// defaults.
        /// </summary>
        void OnEnable()
        {
            DrowLanguageConfig(LanguageManager.currentLanguage);
        }

        /// <summary>
        /// Captures the object's present state as the KO_KR group entry, but only when the list is
        /// still empty, so later calls never overwrite saved snapshots.
        /// </summary>
        public void Init()
        {
            if (valuesList.Count > 0)
            {
                return;
            }
            // On an empty list, the lookup adds a fresh KO_KR entry, and GetValue then replaces
            // its defaults with the live values.
            getComponentValues(LanguageManager.Language.KO_KR).GetValue(gameObject);
        }

        /// <summary>
        /// Saves into the entry for the group of language; with language set to EN_US or ZH_CN this
        /// overwrites the shared KO_KR entry.
        /// </summary>
        public void SaveLanguageConfig()
        {
            getComponentValues(language).GetValue(gameObject);
        }

        public void DrowLanguageConfig()
        {
            getComponentValues(language).SetValue(gameObject);
        }

        public void DrowLanguageConfig(LanguageManager.Language language)
        {
            getComponentValues(language).SetValue(gameObject);
        }

        /// <summary>
        /// Maps the language to its group and returns the matching entry, creating and appending
        /// one if absent; the result is always a reference held in valuesList, so callers' changes
        /// persist.
        /// </summary>
        private ComponentValues getComponentValues(LanguageManager.Language _language)
        {
            LanguageManager.Language groupLanguage;

            // For example, ZH_CN maps to the KO_KR entry, while any language outside these three
            // keeps its own value as the key.
            if (_language == LanguageManager.Language.KO_KR || _language == LanguageManager.Language.EN_US || _language == LanguageManager.Language.ZH_CN)
            {
                groupLanguage = LanguageManager.Language.KO_KR;
            }
            else
            {
                groupLanguage = _language;
            }

            // A linear search that returns the first entry whose language equals the group.
            int index = -1;
            for (int i = 0; i < valuesList.Count; ++i)
            {
                if (valuesList[i].language == groupLanguage)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1)
            {
                ComponentValues addValues = new ComponentValues();
                // Copying entry 0 lets a new language start from an existing layout instead of the
                // field defaults; CopyValue leaves language alone, so the next line sets it.
                if (valuesList.Count > 0)
                {
                    addValues.CopyValue(valuesList[0]);
                }
                addValues.language = groupLanguage;
                valuesList.Add(addValues);
                return addValues;
            }
            return valuesList[index];
        }
    }

    /// <summary>
    /// A serializable snapshot of one object's layout and text settings, stored per language in
    /// LanguageTextFitter.
    /// </summary>
    [System.Serializable]
    public class ComponentValues
    {
        public LanguageManager.Language language = LanguageManager.Language.KO_KR;
        /// <summary>
        /// Holds the transform's localPosition.
        /// </summary>
        public Vector3 postion = Vector3.zero;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 scale = Vector3.one;
        public Vector2 anchoredPosition = Vector2.zero;
        public Vector3 anchoredPosition3D = Vector3.zero;
        public Vector2 anchorMin = Vector2.zero;
        public Vector2 anchorMax = Vector2.zero;
        public Vector2 size = Vector2.zero;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public int fontSize = 25;
        public float lineSpacing = 1.0f;
        public bool rich = true;
        public TextAnchor alignment = TextAnchor.MiddleCenter;
        public HorizontalWrapMode horizontalWrapMode;
        public VerticalWrapMode verticalWrapMode;
        /// <summary>
        /// The Text best-fit flag; resizeTextMinSize and resizeTextMaxSize are only read or written
        /// while it is true.
        /// </summary>
        public bool bistFit = false;
        public int resizeTextMinSize = 1;
        public int resizeTextMaxSize = 25;
        public Color color = Color.white;
        public bool raycastTarget = false;
        /// <summary>
        /// This flag and the two fit modes are only read or written when the object has a
        /// ContentSizeFitter.
        /// </summary>
        public bool sizeFitterEnable = false;
        public ContentSizeFitter.FitMode horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
        public ContentSizeFitter.FitMode verticalFit = ContentSizeFitter.FitMode.Unconstrained;

        /// <summary>
        /// Needs a RectTransform and a Text on go; a missing ContentSizeFitter is tolerated and
        /// leaves the three fitter fields unchanged.
        /// </summary>
        public void GetValue(GameObject go)
        {
            RectTransform rt = go.GetComponent<RectTransform>();
            Text text = go.GetComponent<Text>();
            ContentSizeFitter sizeFitter = go.GetComponent<ContentSizeFitter>();

            postion = go.transform.localPosition;
            rotation = go.transform.localRotation;
            scale = go.transform.localScale;

            // Both anchored positions are captured together, so their x and y agree when SetValue
            // writes them back.
            anchoredPosition = rt.anchoredPosition;
            anchoredPosition3D = rt.anchoredPosition3D;
            anchorMin = rt.anchorMin;
            anchorMax = rt.anchorMax;
            size = rt.sizeDelta;
            pivot = rt.pivot;

            fontSize = text.fontSize;
            lineSpacing = text.lineSpacing;
            rich = text.supportRichText;
            alignment = text.alignment;
            horizontalWrapMode = text.horizontalOverflow;
            verticalWrapMode = text.verticalOverflow;
            bistFit = text.resizeTextForBestFit;
            // With best fit off, the previously stored min and max sizes are kept rather than
            // overwritten.
            if (bistFit)
            {
                resizeTextMinSize = text.resizeTextMinSize;
                resizeTextMaxSize = text.resizeTextMaxSize;
            }
            color = text.color;
            raycastTarget = text.raycastTarget;
            if (sizeFitter != null)
            {
                sizeFitterEnable = sizeFitter.enabled;
                horizontalFit = sizeFitter.horizontalFit;
                verticalFit = sizeFitter.verticalFit;
            }
        }

        /// <summary>
        /// The reverse of GetValue, writing every captured field back, with the same RectTransform
        /// and Text requirements.
        /// </summary>
        public void SetValue(GameObject go)
        {
            RectTransform rt = go.GetComponent<RectTransform>();
            Text text = go.GetComponent<Text>();
            ContentSizeFitter sizeFitter = go.GetComponent<ContentSizeFitter>();

            go.transform.localPosition = postion;
            go.transform.localRotation = rotation;
            go.transform.localScale = scale;

            rt.anchoredPosition = anchoredPosition;
            rt.anchoredPosition3D = anchoredPosition3D;
            rt.anchorMin = anchorMin;
            rt.anchorMax = anchorMax;
            rt.sizeDelta = size;
            rt.pivot = pivot;

            text.fontSize = fontSize;
            text.lineSpacing = lineSpacing;
            text.supportRichText = rich;
            text.alignment = alignment;
            text.horizontalOverflow = horizontalWrapMode;
            text.verticalOverflow = verticalWrapMode;
            // Best fit is set before its limits, and the limits are skipped when it is off, so the
            // Text keeps its own min and max.
            text.resizeTextForBestFit = bistFit;
            if (bistFit)
            {
                text.resizeTextMinSize = resizeTextMinSize;
                text.resizeTextMaxSize = resizeTextMaxSize;
            }
            text.color = color;
            text.raycastTarget = raycastTarget;
            if (sizeFitter != null)
            {
                sizeFitter.enabled = sizeFitterEnable;
                sizeFitter.horizontalFit = horizontalFit;
                sizeFitter.verticalFit = verticalFit;
            }
        }

        /// <summary>
        /// Copies every field except language, including the min and max sizes whatever bistFit is.
        /// </summary>
        public void CopyValue(ComponentValues value)
        {
            postion = value.postion;
            rotation = value.rotation;
            scale = value.scale;

            anchoredPosition = value.anchoredPosition;
            anchoredPosition3D = value.anchoredPosition3D;
            anchorMin = value.anchorMin;
            anchorMax = value.anchorMax;
            size = value.size;
            pivot = value.pivot;

            fontSize = value.fontSize;
            lineSpacing = value.lineSpacing;
            rich = value.rich;
            alignment = value.alignment;
            horizontalWrapMode = value.horizontalWrapMode;
            verticalWrapMode = value.verticalWrapMode;
            bistFit = value.bistFit;
            resizeTextMinSize = value.resizeTextMinSize;
            resizeTextMaxSize = value.resizeTextMaxSize;
            color = value.color;
            raycastTarget = value.raycastTarget;
            sizeFitterEnable = value.sizeFitterEnable;
            horizontalFit = value.horizontalFit;
            verticalFit = value.verticalFit;
        }
    }
}
