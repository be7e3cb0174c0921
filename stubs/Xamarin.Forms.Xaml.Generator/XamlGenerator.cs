// Stand-in for the Xamarin.Forms XAML build task (XamlG): writes InitializeComponent and the x:Name fields of each x:Class.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Text;

namespace Xamarin.Forms.Xaml.Generator
{
    [Generator]
    public sealed class XamlGenerator : IIncrementalGenerator
    {
        const string FormsNs = "http://xamarin.com/schemas/2014/forms";
        const string XNs = "http://schemas.microsoft.com/winfx/2009/xaml";

        static readonly DiagnosticDescriptor BadXaml = new DiagnosticDescriptor(
            "XFX001", "Invalid XAML", "{0}: {1}", "Xaml", DiagnosticSeverity.Error, true);

        sealed class XamlClass
        {
            public string Path;
            public string Error;
            public string Namespace;
            public string Name;
            public string RootType;
            public List<(string Name, string Type, string Modifier)> Fields = new List<(string, string, string)>();
        }

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var files = context.AdditionalTextsProvider
                .Where(f => f.Path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
                .Select((f, ct) => Parse(f.Path, f.GetText(ct)?.ToString()))
                .Where(c => c != null);
            context.RegisterSourceOutput(files.Collect().Combine(context.CompilationProvider), (spc, pair) => Emit(spc, pair.Left, pair.Right));
        }

        static XamlClass Parse(string path, string text)
        {
            var result = new XamlClass { Path = path };
            try
            {
                var doc = XDocument.Parse(text ?? "", LoadOptions.SetLineInfo);
                var root = doc.Root;
                var cls = (string)root.Attribute(XName.Get("Class", XNs));
                if (string.IsNullOrEmpty(cls))
                {
                    return null;
                }
                int dot = cls.LastIndexOf('.');
                result.Namespace = dot < 0 ? null : cls.Substring(0, dot);
                result.Name = cls.Substring(dot + 1);
                result.RootType = TypeOf(root, root.Name);
                var seen = new HashSet<string>();
                foreach (var e in root.DescendantsAndSelf())
                {
                    var name = (string)e.Attribute(XName.Get("Name", XNs));
                    if (string.IsNullOrEmpty(name) || InTemplate(e) || !seen.Add(name))
                    {
                        continue;
                    }
                    var modifier = ((string)e.Attribute(XName.Get("FieldModifier", XNs)) ?? "private").ToLowerInvariant();
                    if (modifier == "notpublic")
                    {
                        modifier = "internal";
                    }
                    result.Fields.Add((name, TypeOf(e, e.Name), modifier));
                }
            }
            catch (Exception ex)
            {
                result.Error = ex.Message;
            }
            return result;
        }

        static bool InTemplate(XElement e)
        {
            for (var p = e.Parent; p != null; p = p.Parent)
            {
                if (p.Name.NamespaceName == FormsNs && (p.Name.LocalName == "DataTemplate" || p.Name.LocalName == "ControlTemplate"))
                {
                    return true;
                }
            }
            return false;
        }

        static string TypeOf(XElement e, XName name)
        {
            var clr = ClrName(name.NamespaceName, name.LocalName);
            var args = (string)e.Attribute(XName.Get("TypeArguments", XNs));
            if (string.IsNullOrEmpty(args))
            {
                return clr;
            }
            var list = args.Split(',').Select(a => a.Trim()).Select(a =>
            {
                int colon = a.IndexOf(':');
                var ns = colon < 0 ? e.GetDefaultNamespace() : e.GetNamespaceOfPrefix(a.Substring(0, colon));
                return ClrName(ns?.NamespaceName ?? "", colon < 0 ? a : a.Substring(colon + 1));
            });
            return clr + "<" + string.Join(", ", list) + ">";
        }

        static string ClrName(string xmlNs, string local)
        {
            if (xmlNs == XNs)
            {
                return "global::System." + local;
            }
            if (xmlNs == FormsNs || xmlNs == "")
            {
                return "global::Xamarin.Forms." + local;
            }
            var ns = xmlNs;
            foreach (var prefix in new[] { "clr-namespace:", "using:" })
            {
                if (ns.StartsWith(prefix, StringComparison.Ordinal))
                {
                    ns = ns.Substring(prefix.Length);
                }
            }
            int semi = ns.IndexOf(';');
            if (semi >= 0)
            {
                ns = ns.Substring(0, semi);
            }
            return "global::" + ns + "." + local;
        }

        static void Emit(SourceProductionContext spc, ImmutableArray<XamlClass> classes, Compilation compilation)
        {
            var hints = new HashSet<string>();
            foreach (var c in classes)
            {
                if (c.Error != null)
                {
                    spc.ReportDiagnostic(Diagnostic.Create(BadXaml, Location.None, c.Path, c.Error));
                    continue;
                }
                var full = c.Namespace == null ? c.Name : c.Namespace + "." + c.Name;
                var symbol = compilation.GetTypeByMetadataName(full);
                var sb = new StringBuilder();
                sb.AppendLine("// <auto-generated>from " + System.IO.Path.GetFileName(c.Path) + "</auto-generated>");
                sb.AppendLine("#pragma warning disable");
                if (c.Namespace != null)
                {
                    sb.AppendLine("namespace " + c.Namespace);
                    sb.AppendLine("{");
                }
                sb.AppendLine(symbol == null ? "    public partial class " + c.Name + " : " + c.RootType : "    partial class " + c.Name);
                sb.AppendLine("    {");
                var assigned = new List<(string Name, string Type)>();
                foreach (var f in c.Fields)
                {
                    var existing = symbol == null ? ImmutableArray<ISymbol>.Empty : symbol.GetMembers(f.Name);
                    if (existing.IsEmpty)
                    {
                        sb.AppendLine("        " + f.Modifier + " " + f.Type + " " + f.Name + ";");
                        assigned.Add((f.Name, f.Type));
                    }
                    else if (existing[0] is IFieldSymbol field && !field.IsReadOnly && !field.IsConst && !field.IsStatic)
                    {
                        assigned.Add((f.Name, field.Type.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat)));
                    }
                    else if (existing[0] is IPropertySymbol property && property.SetMethod != null && !property.IsStatic)
                    {
                        assigned.Add((f.Name, property.Type.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat)));
                    }
                }
                if (symbol == null || symbol.GetMembers("InitializeComponent").IsEmpty)
                {
                    sb.AppendLine("        private void InitializeComponent()");
                    sb.AppendLine("        {");
                    sb.AppendLine("            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(" + c.Name + "));");
                    foreach (var f in assigned)
                    {
                        sb.AppendLine("            " + f.Name + " = global::Xamarin.Forms.NameScopeExtensions.FindByName<" + f.Type + ">(this, \"" + f.Name + "\");");
                    }
                    sb.AppendLine("        }");
                }
                sb.AppendLine("    }");
                if (c.Namespace != null)
                {
                    sb.AppendLine("}");
                }
                var hint = full;
                for (int i = 2; !hints.Add(hint); i++)
                {
                    hint = full + "_" + i;
                }
                spc.AddSource(hint + ".xaml.g.cs", SourceText.From(sb.ToString(), Encoding.UTF8));
            }
        }
    }
}
