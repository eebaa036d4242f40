/*
 * Field-only attribute recording whether a Feature enum member requires a restart.
 */
using System;

namespace Lanmerix.Mobile.Common
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FeatureDetailAttribute : Attribute
    {
        public bool RequiresRestart { get; set; }
    }
}
