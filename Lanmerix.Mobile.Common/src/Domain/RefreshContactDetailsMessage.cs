/*
 * A message type with no members, so only its type carries meaning.
 */
using System.CodeDom.Compiler;

namespace Lanmerix.Mobile.Common.Domain;

public class RefreshContactDetailsMessage
{
}
