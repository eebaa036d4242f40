/*
 * Three-way state for an address: not yet set, correct or incorrect.
 */
namespace Lanmerix.Mobile.Common
{
	public enum AddressState
	{
		NotSet,
		Correct,
		Incorrect
	}
}
