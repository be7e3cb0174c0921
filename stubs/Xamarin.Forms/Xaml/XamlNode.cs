// Stand-in for Xamarin.Forms.Xaml: the parsed XAML tree, the map of embedded .xaml by x:Class, and the markup extension parser.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    sealed class XamlAttribute
    {
        public string Ns;
        public string Name;
        public string Value;
    }

    sealed class XamlNode
    {
        public const string FormsNs = "http://xamarin.com/schemas/2014/forms";
        public const string XNs = "http://schemas.microsoft.com/winfx/2009/xaml";

        public string File;
        public int Line;
        public string Ns;
        public string Name;
        public string Text;
        public XamlNode Parent;
        public Dictionary<string, string> Prefixes;
        public readonly List<XamlAttribute> Attributes = new List<XamlAttribute>();
        public readonly List<XamlNode> Children = new List<XamlNode>();

        public string X(string name)
        {
            return Attributes.FirstOrDefault(a => a.Ns == XNs && a.Name == name)?.Value;
        }

        public XamlAttribute Attr(string name)
        {
            return Attributes.FirstOrDefault(a => a.Ns == "" && a.Name == name);
        }

        public string NamespaceOf(string prefix)
        {
            if (Prefixes.TryGetValue(prefix, out var ns))
            {
                return ns;
            }
            throw Error("Undeclared xmlns prefix \"" + prefix + "\"");
        }

        public XamlParseException Error(string message, Exception inner = null)
        {
            return new XamlParseException(message, File, Line, inner);
        }

        public static XamlNode From(XElement e, XamlNode parent, string file)
        {
            var n = new XamlNode
            {
                File = file,
                Line = ((IXmlLineInfo)e).LineNumber,
                Ns = e.Name.NamespaceName,
                Name = e.Name.LocalName,
                Parent = parent,
                Prefixes = parent?.Prefixes ?? new Dictionary<string, string>()
            };
            bool copied = parent == null;
            foreach (var a in e.Attributes())
            {
                if (a.IsNamespaceDeclaration)
                {
                    if (!copied)
                    {
                        n.Prefixes = new Dictionary<string, string>(n.Prefixes);
                        copied = true;
                    }
                    n.Prefixes[a.Name.Namespace == XNamespace.None ? "" : a.Name.LocalName] = a.Value;
                }
                else
                {
                    n.Attributes.Add(new XamlAttribute { Ns = a.Name.NamespaceName, Name = a.Name.LocalName, Value = a.Value });
                }
            }
            foreach (var c in e.Elements())
            {
                n.Children.Add(From(c, n, file));
            }
            if (!e.HasElements && e.Value.Trim().Length > 0)
            {
                n.Text = e.Value.Trim();
            }
            return n;
        }
    }

    static class XamlResources
    {
        static readonly ConcurrentDictionary<Assembly, Dictionary<string, XamlNode>> byAssembly = new ConcurrentDictionary<Assembly, Dictionary<string, XamlNode>>();

        public static XamlNode Find(Type type)
        {
            var map = byAssembly.GetOrAdd(type.Assembly, Load);
            return map.TryGetValue(type.FullName, out var node) ? node : null;
        }

        static Dictionary<string, XamlNode> Load(Assembly assembly)
        {
            var map = new Dictionary<string, XamlNode>();
            foreach (var name in assembly.GetManifestResourceNames().Where(r => r.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)))
            {
                XDocument doc;
                try
                {
                    using (var stream = assembly.GetManifestResourceStream(name))
                    {
                        doc = XDocument.Load(stream, LoadOptions.SetLineInfo);
                    }
                }
                catch (XmlException ex)
                {
                    throw new XamlParseException(ex.Message, name, ex.LineNumber, ex);
                }
                var cls = (string)doc.Root.Attribute(XName.Get("Class", XamlNode.XNs));
                if (cls != null)
                {
                    map[cls] = XamlNode.From(doc.Root, null, name);
                }
            }
            return map;
        }
    }

    sealed class Markup
    {
        public string Name;
        public readonly List<KeyValuePair<string, object>> Args = new List<KeyValuePair<string, object>>();

        public object Positional(string key)
        {
            foreach (var a in Args)
            {
                if (a.Key == null || a.Key == key)
                {
                    return a.Value;
                }
            }
            return null;
        }

        public static Markup Parse(string s, XamlNode node)
        {
            int i = 0;
            var m = Read(s, ref i, node);
            SkipSpace(s, ref i);
            if (i != s.Length)
            {
                throw node.Error("Unexpected text after markup extension: " + s);
            }
            return m;
        }

        static Markup Read(string s, ref int i, XamlNode node)
        {
            i++;
            var m = new Markup();
            SkipSpace(s, ref i);
            int start = i;
            while (i < s.Length && !char.IsWhiteSpace(s[i]) && s[i] != '}' && s[i] != ',')
            {
                i++;
            }
            m.Name = s.Substring(start, i - start);
            while (true)
            {
                SkipSpace(s, ref i);
                if (i >= s.Length)
                {
                    throw node.Error("Unterminated markup extension: " + s);
                }
                if (s[i] == '}')
                {
                    i++;
                    return m;
                }
                if (s[i] == ',')
                {
                    i++;
                    continue;
                }
                string key = null;
                object value;
                if (s[i] == '{' || s[i] == '\'' || s[i] == '"')
                {
                    value = ReadValue(s, ref i, node);
                }
                else
                {
                    start = i;
                    while (i < s.Length && s[i] != '=' && s[i] != ',' && s[i] != '}')
                    {
                        i++;
                    }
                    var token = s.Substring(start, i - start).Trim();
                    if (i < s.Length && s[i] == '=')
                    {
                        i++;
                        key = token;
                        SkipSpace(s, ref i);
                        value = ReadValue(s, ref i, node);
                    }
                    else
                    {
                        value = token;
                    }
                }
                m.Args.Add(new KeyValuePair<string, object>(key, value));
            }
        }

        static object ReadValue(string s, ref int i, XamlNode node)
        {
            if (i < s.Length && s[i] == '{')
            {
                return Read(s, ref i, node);
            }
            if (i < s.Length && (s[i] == '\'' || s[i] == '"'))
            {
                char quote = s[i++];
                var sb = new System.Text.StringBuilder();
                while (i < s.Length && s[i] != quote)
                {
                    if (s[i] == '\\' && i + 1 < s.Length)
                    {
                        i++;
                    }
                    sb.Append(s[i++]);
                }
                if (i >= s.Length)
                {
                    throw node.Error("Unterminated quoted value in: " + s);
                }
                i++;
                return sb.ToString();
            }
            int start = i;
            while (i < s.Length && s[i] != ',' && s[i] != '}')
            {
                i++;
            }
            return s.Substring(start, i - start).Trim();
        }

        static void SkipSpace(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i]))
            {
                i++;
            }
        }
    }
}
