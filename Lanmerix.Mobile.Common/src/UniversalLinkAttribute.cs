/*
 * Attribute that marks a class with one path string, stored as given in Path.
 */
using System;

namespace Lanmerix.Mobile.Common
{
    /// <summary>
    /// One per class, not inherited by subclasses.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class UniversalLinkAttribute : Attribute
    {
        public UniversalLinkAttribute(string path)
        {
            Path = path;
        }

        public string Path { get; set; }
    }
}
