using System.Runtime.CompilerServices;

// the licence refusal of the internal AllowlistRegistry is tested there
[assembly: InternalsVisibleTo("AspeTests")]
