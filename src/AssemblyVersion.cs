using System.Reflection;

[assembly: AssemblyVersion("1.0.7")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pencil4_Spreadsheet_Max.Tests")]
