/*
 * Looks up fixed Chinese message texts by key for calculation feedback.
 */
using System.Collections.Generic;

namespace Evaporate.Entity
{
    /// <summary>
    /// 计算提示文字，按键取出
    /// </summary>
    public static class LocalizationHelper
    {
        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "Msg_CalcSuccess", "计算成功" },
            { "Msg_CalcFailed", "计算失败：" },
            { "Msg_CalcParameterError", "计算参数错误，请检查输入的数据" },
        };

        public static string GetString(string key)
        {
            // An unknown key is returned unchanged, so a missing entry shows as its key; a null
            // key throws ArgumentNullException.
            return texts.TryGetValue(key, out string text) ? text : key;
        }
    }
}
