/*
 * How the saved account logged in (kept by name in LocalSaveData.LoginType), and the languages
 * the app shows.
 */
namespace Assets.Scripts.Models
{
    public enum LoginType
    {
        Mobile,
        Wx,
        Qq
    }

    public enum EnumLanguage
    {
        Chinese,
        English
    }
}
