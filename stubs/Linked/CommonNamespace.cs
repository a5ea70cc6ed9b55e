// Stand-in for the Enterprise Library Common block's root namespace, which files import without
// using a type of it. Compiled into each project that imports it, as a namespace from another
// assembly is only seen there when that assembly holds a public type in it.
namespace Microsoft.Practices.EnterpriseLibrary.Common
{
}
