using System;

namespace SOLTATRO.FieldWorks.Common.Controls
{
    /// <summary>
    /// Delegate for when a checkbox change ends
    /// </summary>
    public delegate void CheckChangeEndEventHandler(object sender, EventArgs e);
}
