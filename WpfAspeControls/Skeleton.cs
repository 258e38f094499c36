// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers.
using System;
using System.Collections.Generic;

namespace WpfAspeControls.GanttChart.GridDef.EventArgs { internal class _Ns { } }
namespace WpfAspeControls.GanttChart.Tools { internal class _Ns { } }
namespace WpfAspeControls.GanttChart.Detail.Flyouts { internal class _Ns { } }
namespace WpfAspeControls.FinPlan { internal class _Ns { } }
namespace WpfAspeControls.FinPlan.FinancniPlan.FilipPlaniralce { internal class _Ns { } }
namespace WpfAspeControls.ModulTechnologickyModel.PotrebyLines { internal class _Ns { } }
namespace WpfAspeControls.ModulTechnologickyModel.VazbyMeziUzly { internal class _Ns { } }
namespace WpfAspeControls.Controls.ToolTipMessage { internal class _Ns { } }
namespace WpfAspeControls.CustomValidators { internal class _Ns { } }
namespace WpfAspeControls.Helpers { internal class _Ns { } }
namespace WpfAspeControls.PlanovacOceneni { internal class _Ns { } }
namespace WpfAspeControls.SharedComponent { internal class _Ns { } }
