using System;

#pragma warning disable IDE1006
#pragma warning disable IDE0055

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// The following attribute is required when using C# 8.0 enhanced interface to scope definitions.
    /// The attribute is declared internal to prevent scope pollution by unused definitions.
    /// </summary>
    internal sealed class EmbeddedAttribute : Attribute
    {
        /// <summary>
        /// Marks a type as embedded in this assembly so other assemblies do not bind to it.
        /// </summary>
        public EmbeddedAttribute() { }
    }
}
