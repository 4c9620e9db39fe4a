namespace ZendaRa
{
    /// <summary>
    /// Localization settings.
    /// </summary>
    public static class LTLocalization
    {
        /// <summary>
        /// The current language.
        /// </summary>
        public static LanguageType LanguageType = LanguageType.Chinese;
    }
}
