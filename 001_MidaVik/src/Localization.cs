/*
 * Holds the installer's user-visible texts in Russian or English, chosen once by the constructor,
 * which fills the string properties through Ru or En. Forms and message boxes read these
 * properties. Lang records the chosen language code, and IsBeta marks a "beta" locale, which still
 * gets the English texts.
 */
using System.Linq;

namespace MidaVik
{
    public class Localization
    {
        public string Install { get; set; }
        public string Install_Text { get; set; }
        public string Connecting { get; set; }
        public string Downloading { get; set; }
        public string Installing { get; set; }
        public string Complete { get; set; }
        public string Installed_Complete { get; set; }
        public string Error_Connect_To_Server { get; set; }
        public string Download_Limit_Exceeded { get; set; }
        public string Download_Driver { get; set; }
        public string No_Need_Driver { get; set; }
        public string Lbl_Verification { get; set; }
        public string Msg_Verification_Failed { get; set; }
        public string Msg_Installer_Outdate { get; set; }
        public string Msg_Header_Error { get; set; }
        public string Btn_Cancel { get; set; }
        public string Btn_Install { get; set; }
        public string Btn_Folder { get; set; }
        /// <summary>
        /// Neither Ru nor En assigns Nums, so it stays null unless a caller sets it.
        /// </summary>
        public string[] Nums { get; set; }
        public string Lang { get; set; }
        /// <summary>
        /// Stays false for every locale except exactly "beta".
        /// </summary>
        public bool IsBeta = false;
        // Numbers 
        public char[] nums = "123456789".ToCharArray();
        // Special symbols
        public char[] symb = "!@#$%^&*(".ToCharArray();

        /// <summary>
        /// Only the exact, case-sensitive "ru" selects Russian, and "en", "beta", null or any other
        /// value falls through to En; for example "RU" gives English texts with Lang "en".
        /// </summary>
        public Localization(string locale)
        {
            if (locale == "ru") Ru(); else En();
            // Runs after En has filled the texts, so a "beta" locale shows English and differs
            // only by this flag.
            if (locale == "beta") IsBeta = true;
        }
        /// <summary>
        /// Sets Lang and every text property except Nums, and En assigns the same set, so either
        /// language leaves no text property null.
        /// </summary>
        void Ru()
        {
            Lang = "ru";
            Install = "Установка ADB AppControl";
            // Worded as a yes/no question, like Error_Connect_To_Server and Installed_Complete, so
            // it suits a message box with Yes and No buttons.
            Install_Text = "Добро пожаловать в программу установки ADB AppControl.\r\n\r\nХотите установить программу в текущую папку?\r\nНажмите НЕТ - что бы выбрать место для установки.";
            Connecting = "Подключение к серверу";
            Downloading = "Загрузка файлов";
            Installing = "Установка";
            Complete = "Установка завершена";
            Error_Connect_To_Server = "Не удалось подключиться к серверу.\r\nВозможно ваш сетевой экран блокирует соединение.\r\n\r\nПопробовать снова?";
            Installed_Complete = "ADB AppControl успешно установлен на ваш компьютер.\r\n\r\nХотите запустить программу сейчас?";
            Download_Limit_Exceeded = "Не удалось подключиться к серверу.\r\nПожалуйста, загрузите нужные файлы с официального сайта самостоятельно.";
            Download_Driver = "Вы хотите загрузить и установить usb-драйвер?";
            No_Need_Driver = "Установка usb драйвера для вашей системы не требуется.";
            Lbl_Verification = "Что бы продолжить, введите числа используя экранную клавиатуру.";
            Msg_Verification_Failed = "Проверка не пройдена.";
            Msg_Installer_Outdate = "Этот установщик устарел.\r\nПожалуйста загрузите новую версия с веб-сайта.";
            Btn_Cancel = "Отмена";
            Btn_Install = "Установить";
            Btn_Folder = "Выбрать папку";
            Msg_Header_Error = "Ошибка";
        }
        void En()
        {
            Lang = "en";
            Install = "Setup ADB AppControl";
            Install_Text = "Welcome to the ADB AppControl installer.\r\n\r\nDo you want install the program to the current folder?\r\nPress NO - to select a location for the installation.";
            Connecting = "Connecting to server";
            Downloading = "Downloading files";
            Installing = "Installing";
            Complete = "Installation completed";
            Installed_Complete = "ADB AppControl has been successfully installed on your computer.\r\n\r\nDo you want run the program now?";
            Error_Connect_To_Server = "Failed to connect to server.\r\nYour firewall may be blocking the connection.\r\n\r\nTry again?";
            Download_Limit_Exceeded = "Connect to server failed.\r\nPlease download the files you need from the official website.";
            Download_Driver = "Do you want to download and install a usb driver?";
            No_Need_Driver = "No USB driver installation is required for your system.";
            Lbl_Verification = "To continue, enter numbers using the on-screen keyboard.";
            Msg_Verification_Failed = "Verification failed.";
            Msg_Installer_Outdate = "This installer is out of date.\r\nPlease download the new version from the website.";
            Btn_Cancel = "Cancel";
            Btn_Install = "Install";
            Btn_Folder = "Select folder";
            Msg_Header_Error = "Error";
        }
    }
}
