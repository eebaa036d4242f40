/*
 * Marker attribute with no members or usage limits; it carries no data.
 */
using System;

namespace Lanmerix.Mobile.Common
{
    public class ExcludeFromCodeCoverageAttribute : Attribute    
    {
    }
}
