/*
 * Immutable record pairing a URC's names and texts with its definition; ToString shows Name.
 */
using scenter2.Models.Api;

namespace scenter2.Features
{
	public sealed record UrcDescriptor(
		string Name,
		string ApiName,
		string Brief,
		string Desc,
		UrcDefinition Full)
	{
		public override string ToString() => Name;
	}
}
