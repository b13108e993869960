/*
 * Connection kinds an IPort reports through its Type property.
 */
namespace Ralvotor.Core
{
	public enum PortType
	{
		USB,
		COM,
		ALL
	}
}
