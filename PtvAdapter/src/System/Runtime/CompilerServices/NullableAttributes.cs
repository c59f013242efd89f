using System;

#pragma warning disable IDE1006
#pragma warning disable IDE0055

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The following attributes are required when using C# 8.0 nullable annotations
    /// on targets which do not have the following .NET Core 3.1 implementation.
    /// The attributes are declared internal to prevent scope pollution by unused definitions.
    /// </summary>
    [ AttributeUsage(
        AttributeTargets.Class
        | AttributeTargets.Property
        | AttributeTargets.Field
        | AttributeTargets.Event
        | AttributeTargets.Parameter
        | AttributeTargets.ReturnValue
        | AttributeTargets.GenericParameter,
        AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// Holds one nullability flag per part of the annotated type.
        /// </summary>
        public readonly byte[] NullableFlags;

        /// <summary>
        /// The one byte form covers a whole type with a single flag.
        /// </summary>
        public NullableAttribute(byte a) { NullableFlags = new byte[] { a }; }

        /// <summary>
        /// The array is stored as given, not copied.
        /// </summary>
        public NullableAttribute(byte[] a) { NullableFlags = a; }
    }

    /// <summary>
    /// Gives the default nullability for members within its scope, so per member attributes can be
    /// left out.
    /// </summary>
    [ AttributeUsage(
        AttributeTargets.Class
        | AttributeTargets.Struct
        | AttributeTargets.Method
        | AttributeTargets.Interface
        | AttributeTargets.Delegate,
        AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// The default flag for members within scope.
        /// </summary>
        public readonly byte Flag;

        public NullableContextAttribute(byte a) { Flag = a; }
    }

    [AttributeUsage(
        AttributeTargets.Module,
        AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        /// <summary>
        /// The version of the ref safety rules the module was built with.
        /// </summary>
        public readonly int Version;

        public RefSafetyRulesAttribute(int a) { Version = a; }
    }
}
