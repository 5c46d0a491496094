using System.Runtime.InteropServices;

namespace AldeLio {
	/// <summary>
	/// Definitionsbereich für ActiveX Events
	/// </summary>
	[Guid("FBE0EEF2-F55F-439A-86CA-B195D8CE16F0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface AxConfigKL6821Events {
		/// <summary>
		/// The dispatch id must stay 1 so event sinks keep binding to Click.
		/// </summary>
		[DispId(1)]
		void Click();
	}
}
