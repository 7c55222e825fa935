/*
 * Holds the text shown by the updater window in one of two languages, chosen once by the
 * constructor from a language code. Russian, Ukrainian and Belarusian codes all get the Russian
 * set, and any other code, including null, gets English. Callers read the properties directly
 * after construction. The Downloading text, and the English DownloadingDriver text, are format
 * strings that expect one argument.
 */
namespace MidaVik
{
    class Localize
    {
        public string Language { get; set; }
        public string Title { get; set; }
        public string DownloadingDriver { get; set; }
        public string Connecting { get; set; }
        public string Updating { get; set; }
        public string Downloading { get; set; }
        public string Downloaded { get; set; }
        public string Installing { get; set; }
        public string Success { get; set; }
        public string Msg_Cannot_Connect { get; set; }
        public string Msg_Cannot_Install { get; set; }
        public string Msg_Success_Install { get; set; }
        public string Msg_Exit { get; set; }
        public string Msg_Download { get; set; }
        public string Msg_Go_To_Site { get; set; }
        public string Hash_Error { get; set; }
        public string Download_Error { get; set; }

        public Localize(string langCode)
        {
            // The comparison is exact and case-sensitive, so "RU" or a full culture name such as
            // "ru-RU" falls through to English. MainWindow passes only the part before the first
            // hyphen of the culture name.
            if (langCode == "ru" || langCode == "uk" || langCode == "be")
            {
                Ru();
            }
            else En();
        }

        void Ru()
        {
            // Language records which set was loaded rather than the code that was passed in, so an
            // unsupported code still ends up as "en".
            Language = "ru";
            Title = "Обновление ADB AppControl";
            Updating = "Обновление";
            Connecting = "Подключение к серверу";
            // The {0} placeholder receives the version text through string.Format in MainWindow,
            // for example "pro".
            Downloading = "Загрузка версии {0}";
            DownloadingDriver = "Загрузка usb драйвера";
            Downloaded = "Загружено";
            Installing = "Установка";
            // This text and Msg_Go_To_Site end with a question because they are shown in Yes/No
            // message boxes, where the answer decides between retrying, opening the website and
            // exiting.
            Msg_Cannot_Connect =
                "Не удалось подключиться к серверу. Проверьте ваше интернет соединение и фаервол.\r\n\r\nПопробовать подключиться снова?";
            Msg_Cannot_Install = "Ошибка. Не удалось установить обновление.";
            Msg_Exit = "Обновление не было завершено.\r\n\r\nВы уверены что хотите выйти?";
            Msg_Download = "Нажмите ОК, что бы загрузить и установить обновление";
            Success = "Обновление успешно установлено.";
            Msg_Go_To_Site =
                "Не удалось загрузить обновление.\r\n\r\nХотите загрузить обновление с официального сайта?";
            // Hash_Error is shown when the downloaded archive's MD5 does not match the expected
            // value, and Download_Error when no archive file exists after the download loop.
            Hash_Error = "Ошибка: файл поврежден или скомпрометирован!";
            Download_Error = "Ошибка: не удалось загрузить обновление.";
        }

        void En()
        {
            // The English set fills the same properties as Ru, so callers never need to know which
            // language was chosen.
            Language = "en";
            Title = "ADB AppControl Update";
            Updating = "Updating";
            Connecting = "Connecting to the server";
            Downloading = "Download {0} version";
            DownloadingDriver = "Download usb driver {0}";
            Downloaded = "Downloaded";
            Installing = "Installing";
            Msg_Cannot_Connect =
                "Failed to connect to server. Check your internet connection and firewall.\r\n\r\nTry to connect again?";
            Msg_Cannot_Install = "Error. Failed to install update.";
            Msg_Exit = "The update has not been completed.\r\n\r\nAre you sure you want to exit?";
            Msg_Download = "Click OK to download and install update";
            Success = "Updated successfully.";
            Msg_Go_To_Site = "Update download failed.\r\n\r\nDo you want download an update from the official site?";
            Hash_Error = "Error: file is corrupted or compromised!";
            Download_Error = "Error: failed to download the update.";
        }
    }
}
