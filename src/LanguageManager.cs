/*
 * Chooses a language once from the device setting and returns texts by id from the language
 * comparison table, in the column of the current language kept in LanguageDataModule. The current
 * language is read on every lookup, so a language stored in the data module shows in the next
 * GetInfoByID call without resetting anything here.
 */
using UnityEngine;
using LocalModels;
using LocalModels.Bean;

/// <summary>
/// The texts of the language table in the current language.
/// </summary>
public static class LanguageManager
{
    static LanguageDataModule GetLanguageDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton().GetDataModule<LanguageDataModule>(DataNames.LANGUAGE);
    }

    /// <summary>
    /// On the first login only, the device language becomes the current one (English where it has no column).
    /// </summary>
    public static void SetLanguageForFirstLogin()
    {
        LanguageDataModule languageDataModule = GetLanguageDataModule();
        // The flag is cleared right after the first choice, so a language picked later in settings
        // is never overwritten by the device language.
        if (languageDataModule.IsFirstLogin)
        {
            languageDataModule.CurrentLanguage = GetLanguageType(Application.systemLanguage);
            languageDataModule.IsFirstLogin = false;
        }
    }

    /// <summary>
    /// Hindi maps to INDIA. Any device language with no case, including ones the table lacks, falls
    /// to ENGLISH.
    /// </summary>
    static LanguageType GetLanguageType(SystemLanguage systemLanguage)
    {
        switch (systemLanguage)
        {
            case SystemLanguage.Italian: return LanguageType.ITALIAN;
            case SystemLanguage.Spanish: return LanguageType.SPANISH;
            case SystemLanguage.Turkish: return LanguageType.TURKISH;
            case SystemLanguage.Thai: return LanguageType.THAI;
            case SystemLanguage.Hindi: return LanguageType.INDIA;
            case SystemLanguage.Portuguese: return LanguageType.PORTUGUESE;
            case SystemLanguage.Chinese: return LanguageType.CHINESE;
            case SystemLanguage.German: return LanguageType.GERMAN;
            case SystemLanguage.Russian: return LanguageType.RUSSIAN;
            case SystemLanguage.Japanese: return LanguageType.JAPANESE;
            case SystemLanguage.Korean: return LanguageType.KOREAN;
            default: return LanguageType.ENGLISH;
        }
    }

    public static string GetInfoByID(int id)
    {
        // The row is fetched before the language is checked. The table is loaded on its first use.
        Language_ComparisonTable row = Singleton<LocalModelManager>.GetSingleton().GetLanguage_ComparisonTableModelInstance().GetElementById(id);
        // Each LanguageType has its own column; any value without a case reads english.
        switch (GetLanguageDataModule().CurrentLanguage)
        {
            case LanguageType.ITALIAN: return row.italian;
            case LanguageType.SPANISH: return row.spanish;
            case LanguageType.TURKISH: return row.turkish;
            case LanguageType.THAI: return row.thai;
            case LanguageType.INDIA: return row.india;
            case LanguageType.PORTUGUESE: return row.portuguese;
            case LanguageType.CHINESE: return row.chinese;
            case LanguageType.GERMAN: return row.german;
            case LanguageType.RUSSIAN: return row.russian;
            case LanguageType.JAPANESE: return row.japanese;
            case LanguageType.KOREAN: return row.korean;
            default: return row.english;
        }
    }
}
