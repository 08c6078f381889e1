using System.Reflection;

// The program's version, which FormAbout shows through Application.ProductVersion.
[assembly: AssemblyVersion("1.0.0.0")]
