/// <summary>
/// Implemented by objects that react when the current LanguageType changes.
/// </summary>
public interface ILanguage
{
    void OnLanguageChange(LanguageType languageType);
}
