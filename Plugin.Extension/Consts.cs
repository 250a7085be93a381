namespace Plugin.Extension
{
    /// <summary>
    /// Класс констант
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// Идентификатор лицензируемого модуля в бэкофисе
        /// </summary>
        public const int PluginLicenseModuleId = 21016318;

        /// <summary>
        /// Пин-код для входа в аккаунт iikoWeb
        /// </summary>
        public const string IikoUserPin = "<IIKO_USER_PIN>";

        /// <summary>
        /// Данные для подключения логов к Sentry
        /// </summary>
        public const string SentryDsn = "https://<SENTRY_PUBLIC_KEY>@sentry.example/49";

        /// <summary>
        /// Данные для подключения логов к ELK
        /// </summary>
        public const string ElkUrl = "https://crm4rest.elk.example";

        /// <summary>
        /// These are constants, so assemblies that use them get the value at build time and must be
        /// rebuilt when it changes.
        /// </summary>
        public const string ReleaseVersion = "0.5.54";

        /// <summary>
        /// This is kept separate from ReleaseVersion, so the same version number can be built as a
        /// different release type.
        /// </summary>
        public const string ReleaseType = "dev";

        /// <summary>
        /// Проект iiko ресторана
        /// </summary>
        public const string ProjectName = "iiko-ixtano";

        /// <summary>
        /// Источник данных
        /// </summary>
        public const string SourceName = "plugin";

        /// <summary>
        /// This is a compile-time constant, so changing it has no effect on already built plugins
        /// that referenced it.
        /// </summary>
        public const string PluginName = "IxtanoPlugin";
    }
}
