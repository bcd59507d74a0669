namespace Alveria.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// 設定を初期化します。
        /// </summary>
        public Settings()
        {
            // Mono saves roaming settings but never reads them back, so there every setting is
            // kept in the local user settings instead.
            if (Alveria.AlveriaControl.IgtControlUtility.IsMono)
                foreach (System.Configuration.SettingsProperty property in Properties)
                    property.Attributes.Remove(typeof(System.Configuration.SettingsManageabilityAttribute));
        }
    }
}
