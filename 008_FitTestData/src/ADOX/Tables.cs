/*
 * Declares a COM interop view of the ADOX tables collection, adding Append to the inherited
 * collection and enumeration members.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ADOX
{
	/// <summary>
	/// ComImport and Guid bind this interface to the existing COM interface by that ID;
	/// TypeIdentifier lets equivalent embedded types match.
	/// </summary>
	[ComImport]
	[Guid("00000611-0000-0010-8000-00AA006D2EA4")]
	[DefaultMember("Item")]
	[TypeIdentifier]
	public interface Tables : _Collection, IEnumerable
	{
		/// <summary>
		/// The DispId must equal the COM dispatch ID, and the item is marshaled as a VARIANT.
		/// </summary>
		[DispId(1610809345)]
		void Append([In][MarshalAs(UnmanagedType.Struct)] object Item);
	}
}
