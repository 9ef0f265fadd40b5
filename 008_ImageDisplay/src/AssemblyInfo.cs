using System;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("ImageDisplayActiveX")]
[assembly: AssemblyDescription("Generic image display control for Drasazo")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("ImageDisplayActiveX")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("1.0.4339.22520")]
[assembly: AssemblyDelaySign(false)]
[assembly: CLSCompliant(false)]
