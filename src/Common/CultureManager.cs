/*
 * Resolves two fixed cultures once. If either cannot be created, it falls back to the thread's
 * current culture. It reports the decimal separator of the default culture and of the current
 * culture. Each antipode property returns "," when its matching separator is "." and "." for any
 * other separator. The culture fields are public and writable, so callers can replace what the
 * static constructor set.
 */
using System.Globalization;

namespace Zenravo.Common {
    public static class CultureManager {
        public const string DefaultCultureName = "en-US";
        public const string AltCultureName = "ru-RU";
        public static CultureInfo DefaultCulture;
        public static CultureInfo AltCulture;

        /// <summary>
        /// Each culture is built in its own try block, so a failure on one falls back to
        /// CultureInfo.CurrentCulture without affecting the other.
        /// </summary>
        public static void SetDefaultCultures() {
            try {
                DefaultCulture = new CultureInfo(DefaultCultureName);
            } catch {
                DefaultCulture = CultureInfo.CurrentCulture;
            }

            try {
                AltCulture = new CultureInfo(AltCultureName);
            } catch {
                AltCulture = CultureInfo.CurrentCulture;
            }
        }

        public static string GetDefaultCultureNumberDecimalSeparator {
            get {
                var S = ".";
                // DefaultCulture is null only if a caller assigned null, and then "." is returned.
                if (DefaultCulture != null) {
                    try {
                        S = DefaultCulture.NumberFormat.NumberDecimalSeparator;
                    } catch {
                        S = ".";
                    }
                }
                return S;
            }
        }

        public static string GetCurrentNumberDecimalSeparator {
            get {
                var S = ".";
                try {
                    S = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                } catch {
                    S = ".";
                }
                return S;
            }
        }

        public static string GetDefaultCultureNumberAntipodeSeparator {
            get {
                if (GetDefaultCultureNumberDecimalSeparator == ".")
                    return ",";
                else
                    return ".";
            }
        }

        public static string GetCurrentNumberAntipodeSeparator {
            get {
                if (GetCurrentNumberDecimalSeparator == ".") 
                    return ",";
                else
                    return ".";
            }
        }

        static CultureManager() {
            SetDefaultCultures();
        }
    }
}
