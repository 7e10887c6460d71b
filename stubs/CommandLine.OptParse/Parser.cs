// Stand-in for CSharpOptParse (namespace CommandLine.OptParse), which no package registry serves: the parser that
// fills an options object from the command line and hands back the arguments it did not use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace CommandLine.OptParse
{
    /// <summary>What the parser does when an option is given more than once.</summary>
    public enum DupOptHandleType
    {
        Error,
        Allow
    }

    /// <summary>What the parser does with an option that the options object does not define.</summary>
    public enum UnknownOptHandleType
    {
        Error,
        NoAction
    }

    public static class ParserFactory
    {
        /// <summary>A parser for the options that the [OptDef] fields and properties of an options object define.</summary>
        public static Parser BuildParser(object options)
        {
            return new Parser(options);
        }
    }

    public class Parser
    {
        private readonly object _options;
        private readonly List<KeyValuePair<string, MemberInfo>> _names = new List<KeyValuePair<string, MemberInfo>>();

        internal Parser(object options)
        {
            _options = options;
            foreach (MemberInfo member in options.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!member.IsDefined(typeof(OptDefAttribute), true))
                    continue;
                foreach (ShortOptionNameAttribute name in member.GetCustomAttributes(typeof(ShortOptionNameAttribute), true))
                    _names.Add(new KeyValuePair<string, MemberInfo>(name.Name.ToString(), member));
                foreach (LongOptionNameAttribute name in member.GetCustomAttributes(typeof(LongOptionNameAttribute), true))
                    _names.Add(new KeyValuePair<string, MemberInfo>(name.Name, member));
            }
        }

        public bool CaseSensitive { get; set; } = true;

        public DupOptHandleType DupOptHandleType { get; set; }

        public UnknownOptHandleType UnknownOptHandleType { get; set; }

        /// <summary>
        /// Sets the options named in <paramref name="args"/> (-name or --name): a Flag member becomes true; a MultValue
        /// member gets the argument that follows added to its list (a null list is created when its type is a class).
        /// Returns the other arguments, and the unknown options under UnknownOptHandleType.NoAction, in order.
        /// </summary>
        public string[] Parse(string[] args)
        {
            List<string> unused = new List<string>();
            HashSet<MemberInfo> given = new HashSet<MemberInfo>();
            StringComparison comparison = CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                bool isOption = arg.Length > 1 && arg[0] == '-';
                MemberInfo member = isOption ? _names.Find(n => string.Equals(n.Key, arg.TrimStart('-'), comparison)).Value : null;
                if (member == null)
                {
                    if (isOption && UnknownOptHandleType == UnknownOptHandleType.Error)
                        throw new ArgumentException("Unknown option " + arg);
                    unused.Add(arg);
                    continue;
                }
                if (!given.Add(member) && DupOptHandleType == DupOptHandleType.Error)
                    throw new ArgumentException("Option " + arg + " is given more than once");

                FieldInfo field = member as FieldInfo;
                PropertyInfo property = member as PropertyInfo;
                object value = true;
                if (((OptDefAttribute)Attribute.GetCustomAttribute(member, typeof(OptDefAttribute))).ValueType == OptValType.MultValue)
                {
                    if (++i == args.Length)
                        throw new ArgumentException("Option " + arg + " needs a value");
                    IList list = (IList)(field != null ? field.GetValue(_options) : property.GetValue(_options, null))
                        ?? (IList)Activator.CreateInstance(field != null ? field.FieldType : property.PropertyType);
                    list.Add(args[i]);
                    value = list;
                }
                if (field != null)
                    field.SetValue(_options, value);
                else
                    property.SetValue(_options, value, null);
            }
            return unused.ToArray();
        }
    }
}
