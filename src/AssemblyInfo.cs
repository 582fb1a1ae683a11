using System;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("mdKml2Trip")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("mdKml2Trip")]
[assembly: AssemblyCopyright("Copyright @  2015")]
[assembly: AssemblyTrademark("")]
[assembly: ComVisible(false)]
[assembly: Guid("c0397278-54af-4565-abca-124d5badd30f")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
