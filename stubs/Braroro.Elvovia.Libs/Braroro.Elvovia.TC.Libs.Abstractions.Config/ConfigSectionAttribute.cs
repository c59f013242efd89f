// Replaces the framework's config attribute (not in the repo).
using System;

namespace Braroro.Elvovia.TC.Libs.Abstractions.Config
{
    /// <summary>
    /// Names the settings section a config class is bound from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ConfigSectionAttribute : Attribute
    {
        public ConfigSectionAttribute(string sectionName)
        {
            SectionName = sectionName;
        }

        public string SectionName { get; }
    }
}
