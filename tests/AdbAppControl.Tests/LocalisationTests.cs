/*
 * Checks that SetLocale gives the built-in English and Russian texts, that both languages cover
 * the same string properties, and that a language file beside the executable is used only when its
 * VERSION matches the assembly's file version. Each test can write its own "xt" file through
 * LocaleLoader. Dispose runs after every test, deletes that file and removes the lang folders once
 * they are empty.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AdbAppControl;
using Xunit;

namespace AdbAppControl.Tests
{
    public class LocalisationTests : IDisposable
    {
        // LocaleLoader reads file languages from "adb\lang" beside the running executable.
        static readonly string LangFolder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "adb", "lang");
        /// <summary>
        /// File version of the assembly that holds Localisation; a language file whose VERSION line
        /// equals this value is the one the loader accepts.
        /// </summary>
        static readonly string AppVersion = FileVersionInfo.GetVersionInfo(typeof(Localisation).Assembly.Location).FileVersion;
        readonly string langFile = Path.Combine(LangFolder, "xt.tsv");

        /// <summary>
        /// xUnit makes a new instance for every test, so the folder exists before each test writes
        /// and Dispose cleans up after each one.
        /// </summary>
        public LocalisationTests() { Directory.CreateDirectory(LangFolder); }

        public void Dispose()
        {
            // File.Delete does nothing when the file is absent, so tests that never wrote it, or
            // deleted it themselves, still pass here.
            File.Delete(langFile);
            // Leaves no empty folders beside the test host; folders others use stay.
            foreach (var dir in new[] { LangFolder, Path.GetDirectoryName(LangFolder) })
                if (!Directory.EnumerateFileSystemEntries(dir).Any()) Directory.Delete(dir);
        }

        // In the program's own format (LocaleLoader.WriteLocaleFile: code page 1251).
        void WriteLanguage(string version)
        {
            // The Cyrillic values check that the file's encoding carries non-Latin text through to
            // the properties; Btn_Cancel is absent, so it must keep its English text.
            LocaleLoader.WriteLocaleFile("xt", "VERSION=" + version + "\r\n#Test language@\r\nLanguage=xt@\r\n" +
                "Btn_Connect=Verbinden@\r\nBtn_Close=Закрыть@\r\nMsg_Wizard_Loaded=Выбрано мастером: {0}@\r\n");
        }

        [Fact]
        public void SetLocaleLoadsTheBuiltInLanguagesAndMakesThemCurrent()
        {
            var en = Localisation.SetLocale("en");
            Assert.Same(en, Localisation.Locale);
            Assert.Equal("en", en.Language);
            Assert.Equal("Connect", en.Btn_Connect);
            Assert.Equal("Applications selected by the wizard: 7", string.Format(en.Msg_Wizard_Loaded, 7));

            var ru = Localisation.SetLocale("ru");
            Assert.Same(ru, Localisation.Locale);
            Assert.Equal("ru", ru.Language);
            Assert.Equal("Подключиться", ru.Btn_Connect);
            // StartsWith allows the formatted message to go on after the port line.
            Assert.StartsWith("Отладка по сети включена.\r\nАдрес устройства: 10.0.0.5\r\nПорт: 5555", string.Format(ru.Msg_Debug_Enabled, "10.0.0.5", 5555));
            // The header is a field that no language replaces.
            Assert.Equal("ADB AppControl", ru.Program_Name_Header);
        }

        [Fact]
        public void EveryTextPropertyHasAnEnglishAndARussianText()
        {
            // Properties the constructor already fills (links, edition name...) are not language texts.
            var defaults = new Localisation("en");
            // A text property is a writable string left null by the constructor; strings the
            // constructor fills are not counted.
            var texts = typeof(Localisation).GetProperties()
                .Where(p => p.PropertyType == typeof(string) && p.CanWrite && p.GetValue(defaults) == null)
                .Select(p => p.Name).ToList();
            // Keeps the set comparisons below from passing on a filter that matched almost
            // nothing.
            Assert.True(texts.Count > 350);

            var loader = new LocaleLoader();
            foreach (var lang in new[] { "en", "ru" })
            {
                // Lines are "Key=Text", so index 0 of the split is the key even when the text
                // itself holds '='.
                var keys = loader.GetStandartLocale(lang).Select(line => line.Split('=')[0]).ToList();
                // Both Except calls together require the same set of names: no property without a
                // key and no key without a property.
                Assert.Empty(texts.Except(keys));
                Assert.Empty(keys.Except(texts));
            }
            var en = Localisation.SetLocale("en");
            // en is still read after ru becomes current, so each SetLocale call must return its
            // own object.
            var ru = Localisation.SetLocale("ru");
            foreach (var name in texts)
            {
                var p = typeof(Localisation).GetProperty(name);
                // The property name is the failure message, which shows the text that is blank.
                Assert.False(string.IsNullOrWhiteSpace((string)p.GetValue(en)), name);
                Assert.False(string.IsNullOrWhiteSpace((string)p.GetValue(ru)), name);
            }
        }

        [Fact]
        public void AFileLanguageOfThisVersionIsLoadedOverEnglish()
        {
            WriteLanguage(AppVersion);

            var xt = Localisation.SetLocale("xt");

            Assert.Equal("xt", xt.Language);
            Assert.Equal("Verbinden", xt.Btn_Connect);
            Assert.Equal("Закрыть", xt.Btn_Close);
            Assert.Equal("Выбрано мастером: 3", string.Format(xt.Msg_Wizard_Loaded, 3));
            // Keys the file lacks keep their English text.
            Assert.Equal("Cancel", xt.Btn_Cancel);
        }

        [Fact]
        public void AFileLanguageOfAnotherVersionOrAMissingOneFallsBackToEnglish()
        {
            WriteLanguage("0.0.0.1");
            // The file exists but its VERSION differs from AppVersion, so it is reported
            // unavailable.
            Assert.False(LocaleLoader.IsLocaleAvailable("xt", AppVersion));

            var xt = Localisation.SetLocale("xt");
            // The whole object falls back, including Language, not just the missing keys.
            Assert.Equal("en", xt.Language);
            Assert.Equal("Connect", xt.Btn_Connect);

            // With no file at all, SetLocale("xt") still yields the English texts.
            File.Delete(langFile);
            Assert.Equal("Close", Localisation.SetLocale("xt").Btn_Close);
        }
    }
}
