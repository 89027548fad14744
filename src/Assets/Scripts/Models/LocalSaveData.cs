/*
 * Holds the signed-in user's session and device settings. Every property reads or writes Unity
 * PlayerPrefs under a fixed key, while LoginInfo keeps the last login reply in memory only.
 * MainScript reads Name and Pass at startup to log in again on its own. Logout blanks the stored
 * credentials, so the next start opens the login window.
 */
using Command;
using UnityEngine;

namespace Assets.Scripts.Models
{
    public class LocalSaveData : Singleton<LocalSaveData>
    {
        /// <summary>
        /// MainScript replaces this after each successful login; it is never written to
        /// PlayerPrefs.
        /// </summary>
        public LoginResult LoginInfo = new LoginResult();

        public void Logout()
        {
            // Only UserName, UserPass and PartnerId are blanked. LoginType, ShowAd, ShowLow and
            // the in-memory LoginInfo stay as they are. Save writes the change to disk at once.
            PlayerPrefs.SetString("UserName", string.Empty);
            PlayerPrefs.SetString("UserPass", string.Empty);
            PlayerPrefs.SetString("PartnerId", string.Empty);
            PlayerPrefs.Save();
        }

        public bool ShowAd
        {
            get
            {
                // Booleans are stored as ints, 1 for true and 0 for false, and a key that was
                // never set reads as false.
                return PlayerPrefs.GetInt("ShowAd", 0) != 0;
            }
            set
            {
                PlayerPrefs.SetInt("ShowAd", value ? 1 : 0);
            }
        }

        public bool ShowLow
        {
            get
            {
                return PlayerPrefs.GetInt("ShowLow", 0) != 0;
            }
            set
            {
                PlayerPrefs.SetInt("ShowLow", value ? 1 : 0);
            }
        }

        public string Name
        {
            get
            {
                return PlayerPrefs.GetString("UserName", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString("UserName", value);
            }
        }

        public string IosPushToken
        {
            get
            {
                return PlayerPrefs.GetString("PlayerPrefs", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString("PlayerPrefs", value);
            }
        }

        public string LoginType
        {
            get
            {
                // Gives "Mobile" when nothing has been stored.
                return PlayerPrefs.GetString("LoginType", "Mobile");
            }
            set
            {
                PlayerPrefs.SetString("LoginType", value);
            }
        }

        public string Pass
        {
            get
            {
                return PlayerPrefs.GetString("UserPass", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString("UserPass", value);
            }
        }

        public string PartnerId
        {
            get
            {
                return PlayerPrefs.GetString("PartnerId", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString("PartnerId", value);
            }
        }

        /// <summary>The app's language, from the system's.</summary>
        public EnumLanguage Language
        {
            get
            {
                // Only the three Chinese system languages map to Chinese; every other language,
                // unknown included, gives English.
                return Application.systemLanguage == UnityEngine.SystemLanguage.Chinese || Application.systemLanguage == UnityEngine.SystemLanguage.ChineseSimplified
                    || Application.systemLanguage == UnityEngine.SystemLanguage.ChineseTraditional ? EnumLanguage.Chinese : EnumLanguage.English;
            }
        }

        public bool IsDemoUser
        {
            get
            {
                // Gives true for one fixed bundle identifier, compared in lowercase, or for one
                // fixed partner id, matched without regard to case. A null LoginInfo gives false.
                if (LoginInfo == null) return false; 
                if (Application.bundleIdentifier.ToLower() == "com.ixrator.appbus") return true;
                if (LoginInfo.PartnerId.Equals("F3F4F311-4FFD-40E3-93AF-6C6B0AAEA613", System.StringComparison.CurrentCultureIgnoreCase)) return true;

                return false;
            }
        }
    }

}
