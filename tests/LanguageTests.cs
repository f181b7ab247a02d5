/*
 * Tests cover LanguageTool, which sets a Text from a string ID in LanguageManager.currentLanguage.
 * They also cover LanguageTextFitter, which saves the font size, ContentSizeFitter state, position
 * and best-fit limits of a label per language and restores them later. currentLanguage is static,
 * so each test sets it before relying on it.
 */
using Loader;
using QUASATOR.Language;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests
{
    [Fact]
    public void LanguageToolShowsTheStringOfTheCurrentLanguage()
    {
        GameObject go = new GameObject("Title");
        Text text = go.AddComponent<Text>();
        text.text = "authored";
        LanguageTool tool = go.AddComponent<LanguageTool>();
        // Adding the tool keeps the authored text, which is replaced only when setText runs.
        Assert.Equal("authored", text.text);

        tool.stringID = 2;
        LanguageManager.currentLanguage = LanguageManager.Language.EN_US;
        tool.setText();
        Assert.Equal("Settings", text.text);
        LanguageManager.currentLanguage = LanguageManager.Language.KO_KR;
        tool.endWithSemicolon = true;
        tool.setText();
        // With endWithSemicolon set, the Korean string for ID 2 gets a trailing ':'.
        Assert.Equal("설정:", text.text);
    }

    private static (GameObject, Text, LanguageTextFitter) InactiveLabel()
    {
        GameObject go = new GameObject("Label");
        // The label starts inactive so that the fitter can be set up with Init before activation
        // applies a layout.
        go.SetActive(false);
        go.AddComponent<RectTransform>();
        Text text = go.AddComponent<Text>();
        return (go, text, go.AddComponent<LanguageTextFitter>());
    }

    [Fact]
    public void LanguageTextFitterKeepsALayoutForEachLanguageGroup()
    {
        (GameObject go, Text text, LanguageTextFitter fitter) = InactiveLabel();
        ContentSizeFitter sizeFitter = go.AddComponent<ContentSizeFitter>();
        sizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        text.fontSize = 30;
        go.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(1, 2, 3);
        fitter.Init();

        fitter.language = LanguageManager.Language.JA_JP;
        text.fontSize = 20;
        sizeFitter.enabled = false;
        fitter.SaveLanguageConfig();
        fitter.DrowLanguageConfig(LanguageManager.Language.ZH_CN);
        // Init recorded size 30, the fitter enabled and position (1, 2). Saving under JA_JP does
        // not overwrite that, so ZH_CN still draws the Init values.
        Assert.Equal(30, text.fontSize);
        Assert.True(sizeFitter.enabled);
        Assert.Equal(new Vector2(1, 2), go.GetComponent<RectTransform>().anchoredPosition);
        fitter.DrowLanguageConfig();
        // Without an argument, drawing uses the fitter's own language, JA_JP, whose saved size is
        // 20.
        Assert.Equal(20, text.fontSize);

        LanguageManager.currentLanguage = LanguageManager.Language.EN_US;
        go.SetActive(true);
        // Activating the label applies the layout for currentLanguage, here the Init one for
        // EN_US.
        Assert.Equal(30, text.fontSize);
        LanguageManager.currentLanguage = LanguageManager.Language.JA_JP;
        fitter.enabled = false;
        // Re-enabling the fitter applies the layout again, now the JA_JP one.
        fitter.enabled = true;
        Assert.Equal(20, text.fontSize);
        // Sets currentLanguage back to KO_KR for the tests that run later.
        LanguageManager.currentLanguage = LanguageManager.Language.KO_KR;
    }

    [Fact]
    public void LanguageTextFitterKeepsBestFitLimitsOnlyWhileBestFitIsOn()
    {
        (GameObject go, Text text, LanguageTextFitter fitter) = InactiveLabel();
        text.resizeTextMaxSize = 60;
        fitter.Init();
        text.resizeTextMaxSize = 70;
        fitter.DrowLanguageConfig(LanguageManager.Language.KO_KR);
        // Best fit is off when Init records, so the maximum size is not restored and 70 stays.
        Assert.Equal(70, text.resizeTextMaxSize);

        text.resizeTextForBestFit = true;
        fitter.SaveLanguageConfig();
        text.resizeTextMaxSize = 80;
        fitter.DrowLanguageConfig(LanguageManager.Language.KO_KR);
        // Saving while best fit is on records 70, and drawing restores it over 80.
        Assert.Equal(70, text.resizeTextMaxSize);
    }
}
