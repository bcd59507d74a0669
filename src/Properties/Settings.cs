namespace Alveria.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// 保存済みの設定値を読み込み直します。
        /// </summary>
        public new void Reload()
        {
            // Mono's Reload gives the defaults instead of the saved values, so there the values
            // this process holds stay, and other windows' changes are taken up at the next start.
            if (System.Type.GetType("Mono.Runtime") == null) base.Reload();
        }
    }
}
