/*
 * Holds the four project fields; the folder test expects them joined with hyphens in declaration
 * order.
 */
namespace Evaporate.Entity
{
    /// <summary>
    /// 项目信息：项目文件夹名由这四项组成
    /// </summary>
    public class ProInfo
    {
        public string ProjectNumber { get; set; }
        public string ProjectName { get; set; }
        public string BusinessPersonnel { get; set; }
        public string MaterialName { get; set; }
    }
}
