/*
 * Serves the embedded flow-sheet bitmaps stored under the manifest name
 * Evaporate.Properties.Resources through one ResourceManager created on first use. Each property
 * fetches the object stored under exactly its own name, looks it up with the Culture property, and
 * casts it to Bitmap. The properties come in pairs that share a prefix, one ending 结晶 and one 浓缩,
 * so a caller picks the image by evaporator type and by that ending.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Evaporate.Properties
{
    /// <summary>
    /// 流程图资源：每种蒸发器类型一张图（现为空白占位图）
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Cached manager; it stays null until the ResourceManager getter first runs.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // It is created on first use, so loading the class touches no resource data; later
                // calls reuse the same instance.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Evaporate.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// When left null, lookups use the current thread's UI culture; setting it forces another
        /// culture's satellite images.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap 一级MVR蒸发结晶
        {
            // GetObject returns null for an absent name, and the cast passes that through as a
            // null Bitmap; an entry that is not a Bitmap makes the cast throw
            // InvalidCastException.
            get { return (Bitmap)ResourceManager.GetObject("一级MVR蒸发结晶", Culture); }
        }

        internal static Bitmap 一级MVR蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("一级MVR蒸发浓缩", Culture); }
        }

        internal static Bitmap 二级MVR蒸发结晶
        {
            get { return (Bitmap)ResourceManager.GetObject("二级MVR蒸发结晶", Culture); }
        }

        internal static Bitmap 二级MVR蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("二级MVR蒸发浓缩", Culture); }
        }

        internal static Bitmap 双效MVR蒸发结晶
        {
            get { return (Bitmap)ResourceManager.GetObject("双效MVR蒸发结晶", Culture); }
        }

        internal static Bitmap 双效MVR蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("双效MVR蒸发浓缩", Culture); }
        }

        internal static Bitmap 三级MVR蒸发结晶
        {
            get { return (Bitmap)ResourceManager.GetObject("三级MVR蒸发结晶", Culture); }
        }

        internal static Bitmap 三级MVR蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("三级MVR蒸发浓缩", Culture); }
        }

        /// <summary>
        /// The resource key contains the underscore literally, so it must match the stored name
        /// character for character.
        /// </summary>
        internal static Bitmap 双效_三级MVR蒸发结晶
        {
            get { return (Bitmap)ResourceManager.GetObject("双效_三级MVR蒸发结晶", Culture); }
        }

        internal static Bitmap 双效_三级MVR蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("双效_三级MVR蒸发浓缩", Culture); }
        }

        internal static Bitmap 两段_二级MVR蒸发结晶
        {
            get { return (Bitmap)ResourceManager.GetObject("两段_二级MVR蒸发结晶", Culture); }
        }

        internal static Bitmap 两段_二级MVR蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("两段_二级MVR蒸发浓缩", Culture); }
        }

        /// <summary>
        /// From here on the names carry no MVR part; the lookup pattern is unchanged.
        /// </summary>
        internal static Bitmap 单效蒸发结晶
        {
            get { return (Bitmap)ResourceManager.GetObject("单效蒸发结晶", Culture); }
        }

        internal static Bitmap 单效蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("单效蒸发浓缩", Culture); }
        }

        internal static Bitmap 双效顺流蒸发结晶
        {
            get { return (Bitmap)ResourceManager.GetObject("双效顺流蒸发结晶", Culture); }
        }

        internal static Bitmap 双效顺流蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("双效顺流蒸发浓缩", Culture); }
        }

        internal static Bitmap 双效逆流蒸发结晶
        {
            get { return (Bitmap)ResourceManager.GetObject("双效逆流蒸发结晶", Culture); }
        }

        internal static Bitmap 双效逆流蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("双效逆流蒸发浓缩", Culture); }
        }

        internal static Bitmap 三效顺流蒸发结晶
        {
            get { return (Bitmap)ResourceManager.GetObject("三效顺流蒸发结晶", Culture); }
        }

        internal static Bitmap 三效顺流蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("三效顺流蒸发浓缩", Culture); }
        }

        internal static Bitmap 三效逆流蒸发结晶
        {
            get { return (Bitmap)ResourceManager.GetObject("三效逆流蒸发结晶", Culture); }
        }

        internal static Bitmap 三效逆流蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("三效逆流蒸发浓缩", Culture); }
        }

        internal static Bitmap 三效错流蒸发结晶
        {
            get { return (Bitmap)ResourceManager.GetObject("三效错流蒸发结晶", Culture); }
        }

        /// <summary>
        /// Every getter repeats one pattern, so adding a type means adding a resource with the same
        /// name and a matching property.
        /// </summary>
        internal static Bitmap 三效错流蒸发浓缩
        {
            get { return (Bitmap)ResourceManager.GetObject("三效错流蒸发浓缩", Culture); }
        }
    }
}
