// Stand-in for CSharpOptParse (namespace CommandLine.OptParse), which no package registry serves: the attributes
// that mark the fields and properties of an options object as command-line options.
using System;

namespace CommandLine.OptParse
{
    /// <summary>What an option takes: nothing (a flag) or one value each time it is given, collected in a list.</summary>
    public enum OptValType
    {
        Flag,
        MultValue
    }

    /// <summary>Marks a field or property as an option. A Flag member is a bool; a MultValue member is an IList.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class OptDefAttribute : Attribute
    {
        public OptDefAttribute(OptValType valueType)
        {
            ValueType = valueType;
        }

        public OptValType ValueType { get; private set; }
    }

    /// <summary>The one-letter name of an option: -f.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class ShortOptionNameAttribute : Attribute
    {
        public ShortOptionNameAttribute(char name)
        {
            Name = name;
        }

        public char Name { get; private set; }
    }

    /// <summary>The long name of an option: --name.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class LongOptionNameAttribute : Attribute
    {
        public LongOptionNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
