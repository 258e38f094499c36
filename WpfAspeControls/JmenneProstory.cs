// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers.
// Namespaces that callers import (using) but from which they use no type: each holds one internal marker class only,
// so that the using directives of 024, 032 and 037 resolve (C# has no empty namespaces in an assembly).

namespace WpfAspeControls.GanttChart.GridDef.EventArgs { internal static class JmennyProstor { } }
namespace WpfAspeControls.GanttChart.Tools { internal static class JmennyProstor { } }
namespace WpfAspeControls.GanttChart.Detail.Flyouts { internal static class JmennyProstor { } }
namespace WpfAspeControls.FinPlan { internal static class JmennyProstor { } }
namespace WpfAspeControls.FinPlan.FinancniPlan.FilipPlaniralce { internal static class JmennyProstor { } }
namespace WpfAspeControls.ModulTechnologickyModel.PotrebyLines { internal static class JmennyProstor { } }
namespace WpfAspeControls.ModulTechnologickyModel.VazbyMeziUzly { internal static class JmennyProstor { } }
namespace WpfAspeControls.Controls.ToolTipMessage { internal static class JmennyProstor { } }
namespace WpfAspeControls.CustomValidators { internal static class JmennyProstor { } }
namespace WpfAspeControls.Helpers { internal static class JmennyProstor { } }
namespace WpfAspeControls.PlanovacOceneni { internal static class JmennyProstor { } }
namespace WpfAspeControls.SharedComponent { internal static class JmennyProstor { } }
