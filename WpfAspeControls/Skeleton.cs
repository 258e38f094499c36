// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers.
using System;
using System.Collections.Generic;

namespace WpfAspeControls.GanttChart
{
    public partial class Node { }
    public partial class Dependency { }
    public partial class Termination { }
    public partial class TerminationVazby { }
    public partial class GanttPoints { }
    public static partial class GanttCalendar { }
    public partial class GanttChart : System.Windows.Controls.UserControl { }
    public partial class NodeDetail { }
}
namespace WpfAspeControls.GanttChart.Gantt
{
    public partial class GanttContextMenuOpeningEventArgs : EventArgs { }
    public partial class GanttTimeUnitChangedEventArgs : EventArgs { }
}
namespace WpfAspeControls.GanttChart.GanttGrid
{
    public partial class GanttGridContextMenuOpeningEventArgs : EventArgs { }
}
namespace WpfAspeControls.GanttChart.GridDef
{
    public partial class BackupData { }
}
namespace WpfAspeControls.GanttChart.GridDef.EventArgs { internal class _Ns { } }
namespace WpfAspeControls.GanttChart.Tools { internal class _Ns { } }
namespace WpfAspeControls.GanttChart.Detail
{
    public partial class DetailNode : System.Windows.Window { }
    public partial class DetailNodeClass { }
    public partial class PreruseniDetailClass { }
    public partial class VazbaDetailClass { }
    public partial class Preruseni : System.Windows.Window { }
    public partial class TechPauza : System.Windows.Window { }
    public partial class SeznamVerzeFinPlan : System.Windows.Window { }
}
namespace WpfAspeControls.GanttChart.Detail.Flyouts { internal class _Ns { } }
namespace WpfAspeControls.FinPlan { internal class _Ns { } }
namespace WpfAspeControls.FinPlan.FinancniPlan
{
    public partial class FinPlanControl : System.Windows.Controls.UserControl { }
    public partial interface IGridTreeRow { }
    public partial class GridTreeRow { }
    public partial class FinPlanCell { }
    public partial class HeaderObjectColumn { }
    public static partial class Price { }
}
namespace WpfAspeControls.FinPlan.FinancniPlan.FilipPlaniralce { internal class _Ns { } }
namespace WpfAspeControls.Grid.ConfigClasses
{
    public partial class VazbyTM { }
}
namespace WpfAspeControls.ModulTechnologickyModel
{
    public partial class WinNovaCinnost : System.Windows.Window { }
    public partial class WinKumulacePotreb : System.Windows.Window { }
}
namespace WpfAspeControls.ModulTechnologickyModel.DataClasses
{
    public partial class CinnostDataClass { }
}
namespace WpfAspeControls.ModulTechnologickyModel.PotrebyLines { internal class _Ns { } }
namespace WpfAspeControls.ModulTechnologickyModel.VazbyMeziUzly { internal class _Ns { } }
namespace WpfAspeControls.ModulTechnologickyModel.Verze.BussinesObjects
{
    public partial class TM_Verze_Bo { }
}
namespace WpfAspeControls.modulHGM
{
    public partial class WinImportHarm : System.Windows.Window { }
    public partial class WinImportHarmFromMSProject : System.Windows.Window { }
}
namespace WpfAspeControls.Controls.ToolTipMessage { internal class _Ns { } }
namespace WpfAspeControls.CustomValidators { internal class _Ns { } }
namespace WpfAspeControls.Helpers { internal class _Ns { } }
namespace WpfAspeControls.PlanovacOceneni { internal class _Ns { } }
namespace WpfAspeControls.SharedComponent { internal class _Ns { } }
namespace WpfAspeControls.WpfAspeTool { internal class _Ns { } }
