/*
 * Declares one enum naming kinds of code member, from namespaces down to enum items.
 */
namespace VelriRex.Scripting
{
	/// <summary>
	/// Member types
	/// </summary>
	public enum ExtMemberTypes
	{
		/// <summary>
		/// Class is zero and each later item adds one, so inserting items shifts later values.
		/// </summary>
		Class,
		Constants,
		Delegate,
		Enum,
		EnumItem,
		Event,
		Exception,
		Field,
		Interface,
		Macro,
		Map,
		MapItem,
		Method,
		MethodOverLoad,
		Module,
		Namespace,
		Object,
		Properties,
		Struct,
		ValueType
	}
}
