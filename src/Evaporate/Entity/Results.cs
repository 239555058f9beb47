/*
 * Outcome of an operation: a success flag and the text callers show.
 */
namespace Evaporate.Entity
{
    /// <summary>
    /// 计算与数据操作的结果：是否成功及提示信息
    /// </summary>
    public class Results
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
