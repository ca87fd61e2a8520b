using System;

using System.Windows.Forms;

namespace RA3100FileConverterWPF
{
    /// <summary>
    /// 同期方向
    /// </summary>
    [Flags]
    public enum SynchronizeDirection
    {
        /// <summary>水平同期</summary>
        Horizontal = 0b01,
        /// <summary>垂直同期</summary>
        Vertical = 0b10,
        /// <summary>水平垂直 双方向同期</summary>
        Both = Vertical | Horizontal
    }
}
