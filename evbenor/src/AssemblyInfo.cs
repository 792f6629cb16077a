using System.Reflection;

[assembly: AssemblyTitle("Komunikátor EVBENOR")]
[assembly: AssemblyCopyright("Copyright © 2026")]
[assembly: AssemblyVersion("1.0.0.0")]
