/*
 * Holds the program's fixed texts and one image, each behind a static accessor that builds nothing
 * and keeps no state, so callers may use them in any order and as often as they like. Most
 * accessors in StringTable return a string literal; a few return composite format patterns that
 * callers fill with String.Format. ResourceStrings gives the only image, and it is why
 * System.Drawing is imported.
 */
using System.Drawing;

namespace StringTables
{
    // The program's texts, by number: the forms and classes ask for each text by its number.
    public static class StringTable
    {
        /// <summary>
        /// A font family name, returned as plain text; anything that builds a Font from it gets the
        /// family only and must supply its own size.
        /// </summary>
        public static string GetString1() { return "Segoe UI"; }
        public static string GetString2() { return "GarsaRa"; }
        public static string GetString3() { return "settings.xml"; }
        /// <summary>
        /// Eleven characters: the ten ASCII digits followed by the backspace control character,
        /// which the escape writes as a single U+0008 character.
        /// </summary>
        public static string GetString4() { return "0123456789\b"; }
        public static string GetString5() { return "btnOk"; }
        public static string GetString6() { return "OK"; }
        public static string GetString7() { return "grpSettings"; }
        public static string GetString8() { return "Settings"; }
        /// <summary>
        /// The same one-character text as accessor 86, so the two may be used interchangeably.
        /// </summary>
        public static string GetString9() { return "txtSettingsNumFontSize"; }
        public static string GetString10() { return "lblSettingsFontSize"; }
        public static string GetString11() { return "Size:"; }
        public static string GetString12() { return "lblSettingsFont"; }
        public static string GetString13() { return "Font:"; }
        public static string GetString14() { return "btnSettingsChangeFont"; }
        public static string GetString15() { return "Change..."; }
        public static string GetString16() { return "txtSettingsFontName"; }
        public static string GetString17() { return "-"; }
        public static string GetString18() { return "chkSettingsCheckForUpdates"; }
        public static string GetString19() { return "Check for updates at start"; }
        public static string GetString20() { return "chkDisableFinsqlDetection"; }
        public static string GetString21() { return "Disable finsql.exe detection"; }
        /// <summary>
        /// Composite format with two placeholders; String.Format throws FormatException if it gets
        /// fewer than two arguments, and with ("X", "Y") it gives "finsql.exe of Dynamics NAV X:
        /// Y".
        /// </summary>
        public static string GetString22() { return "lblDisableFinsqlInfo"; }
        public static string GetString23() { return "Takes effect at the next start."; }
        /// <summary>
        /// Four placeholders, one per line, split by CRLF, so it needs four arguments and fills
        /// four lines of a multi-line text box.
        /// </summary>
        public static string GetString24() { return "MainForm"; }
        public static string GetString25() { return "Options"; }
        public static string GetString26() { return "The homepage could not be opened."; }
        public static string GetString27() { return "GarsaRa Plus searches several databases at once: see the homepage."; }
        public static string GetString28() { return "Another version of GarsaRa is published on the homepage."; }
        public static string GetString29() { return "GarsaRa"; }
        public static string GetString30() { return "finsql.exe of Dynamics NAV {0}: {1}"; }
        public static string GetString31() { return "Details"; }
        public static string GetString32() { return "Title: {0}\r\nPath: {1}\r\nSize: {2}\r\nRevision: {3}"; }
        public static string GetString33() { return "results.db"; }
        public static string GetString34() { return "btnMenu"; }
        public static string GetString35() { return "mnuMenu"; }
        public static string GetString36() { return "mnuSettings"; }
        public static string GetString37() { return "mnuAbout"; }
        public static string GetString38() { return "pnlPlusInfo"; }
        public static string GetString39() { return "splMain"; }
        public static string GetString40() { return "treResults"; }
        public static string GetString41() { return "tabDetails"; }
        public static string GetString42() { return "pagDetails"; }
        public static string GetString43() { return "txtDetails"; }
        public static string GetString44() { return "staMain"; }
        public static string GetString45() { return "lblStatus"; }
        public static string GetString46() { return "lblUpdate"; }
        public static string GetString49() { return "http://www.garsara.example/"; }
        public static string GetString56() { return "label_Contact3"; }
        public static string GetString58() { return "label_Contact2"; }
        public static string GetString60() { return "label_Contact1"; }
        public static string GetString62() { return "label_Notice3"; }
        public static string GetString64() { return "label_Notice2"; }
        public static string GetString66() { return "label_Notice1"; }
        public static string GetString68() { return "label_Spacer1"; }
        public static string GetString74() { return "About"; }
        public static string GetString75() { return "linkLabel_homepage"; }
        public static string GetString77() { return "label_Notice5"; }
        public static string GetString86() { return "-"; }
        public static string GetString87() { return "label_Spacer2"; }
        public static string GetString89() { return "label_Notice4"; }
        /// <summary>
        /// Pairs with accessor 131: a version text goes between them, so "1.2" becomes "(version
        /// 1.2)".
        /// </summary>
        public static string GetString130() { return "(version "; }
        public static string GetString131() { return ")"; }
        public static string GetString132() { return "Search results for Dynamics NAV objects"; }
        public static string GetString133() { return "by"; }
        public static string GetString134() { return "This program is provided as is, without warranty"; }
        public static string GetString135() { return "of any kind, express or implied."; }
        public static string GetString136() { return "Use it at your own risk."; }
        public static string GetString137() { return "Dynamics NAV is a trademark of"; }
        public static string GetString138() { return "Microsoft."; }
        public static string GetString139() { return "label_Notice6"; }
        public static string GetString140() { return "All other names belong to their owners."; }
        public static string GetString141() { return "button_close"; }
        public static string GetString142() { return "Label_LockDateValue"; }
        public static string GetString143() { return "(version)"; }
        public static string GetString144() { return "label_Spacer3"; }
        public static string GetString145() { return "pictureBox_logo"; }
        public static string GetString146() { return "www.garsara.example"; }
        public static string GetString147() { return "Mail: info@garsara.example"; }
        public static string GetString148() { return "Questions and suggestions are welcome."; }
        public static string GetString149() { return "Contact"; }
        public static string GetString150() { return "AboutForm"; }
        /// <summary>
        /// Starts with a dot, so appending it to a base name gives a file name that ends in this
        /// suffix.
        /// </summary>
        public static string GetString151() { return ".transfer.xml"; }
        /// <summary>
        /// A key path relative to a registry hive; the verbatim string keeps every backslash as
        /// written.
        /// </summary>
        public static string GetString152() { return @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\Folders"; }
        /// <summary>
        /// Each of these three verbatim suffixes both starts and ends with a backslash and differs
        /// from the others only in its number segment, so joining one after a folder text needs no
        /// extra separator.
        /// </summary>
        public static string GetString153() { return @"\70\RoleTailored Client\"; }
        public static string GetString154() { return @"\80\RoleTailored Client\"; }
        public static string GetString155() { return @"\90\RoleTailored Client\"; }
        /// <summary>
        /// Zero-pads the first two values to two digits and the third to three; the arguments 3, 7
        /// and 45 give "03:07.045".
        /// </summary>
        public static string GetString156() { return "{0:00}:{1:00}.{2:000}"; }
        /// <summary>
        /// Joins two values with a single space, so the arguments "a" and "b" give "a b".
        /// </summary>
        public static string GetString157() { return "{0} {1}"; }
        public static string GetString158() { return "http://www.garsara.example/version.html"; }
        public static string GetString159() { return "version"; }
        /// <summary>
        /// The same word with a leading slash, a form ready to append as a path segment.
        /// </summary>
        public static string GetString160() { return "/version"; }
        /// <summary>
        /// Pairs with accessor 172: the leading space sets the bracketed part off from the text
        /// before it, so "x" followed by " [" + "y" + "]" gives "x [y]".
        /// </summary>
        public static string GetString171() { return " ["; }
        public static string GetString172() { return "]"; }
    }

    // Art of the forms: a blank placeholder the size of About's logo box.
    public static class ResourceStrings
    {
        /// <summary>
        /// Allocates a new 311 by 52 pixel Bitmap on every call, so the caller owns it and should
        /// dispose it; its pixel format is 32-bit ARGB with every pixel zero, which makes the image
        /// fully transparent.
        /// </summary>
        public static Bitmap GetBitmap() { return new Bitmap(311, 52); }
    }
}
