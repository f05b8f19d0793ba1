using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace FendaNex.Seguridad.My {
	/// <summary>
	/// Represents the collection of settings for the application project.
	/// </summary>
	internal sealed class MySettings
	{
		public MySettings()
		{
		}
	}
}
