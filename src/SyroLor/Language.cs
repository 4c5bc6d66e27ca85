/*
 * Exposes two language ID constants and a static language index, initialized to 1, through a
 * getter.
 */
namespace SyroLor
{
    class Language
    {
        static int languageIndex = 1;
        public const int LANGUAGE_GB_ID = 0;

        public const int LANGUAGE_FA_ID = 1;

        public static int getLanguageIndex()
        {
            return languageIndex;
        }
    }
}
