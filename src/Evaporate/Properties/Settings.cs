/*
 * Typed settings over ApplicationSettingsBase: one user-scoped colour that can be set at run time,
 * and two read-only application-scoped strings read from the config file, each falling back to its
 * attribute default when absent.
 */
using System.Configuration;
using System.Drawing;

namespace Evaporate.Properties
{
    /// <summary>
    /// 程序设置：配色（用户设置），数据库连接与邮件服务器（App.config）
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// One shared instance, wrapped by Synchronized, serves every caller.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public Color colorDialog1
        {
            get { return (Color)this["colorDialog1"]; }
            set { this["colorDialog1"] = value; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Server=127.0.0.1;Port=3306;Database=evaporate;Uid=evaporate;Pwd=evaporate;CharSet=utf8mb4")]
        public string ConnectionString
        {
            get { return (string)this["ConnectionString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("localhost")]
        public string MailHost
        {
            get { return (string)this["MailHost"]; }
        }
    }
}
