// Stand-in for Xamarin.Forms.Xaml: the run-time XAML loader that builds an x:Class's tree from its embedded .xaml.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            var node = XamlResources.Find(callingType);
            if (node == null)
            {
                throw new XamlParseException("No embedded .xaml has x:Class=\"" + callingType.FullName + "\"", callingType.Assembly.GetName().Name, 0);
            }
            var builder = new XamlBuilder(view, new List<object>(), new List<INameScope>());
            builder.BuildRoot(view, node);
            return view;
        }
    }

    sealed class XamlMember
    {
        public string Name;
        public BindableProperty Bp;
        public PropertyInfo Clr;
        public EventInfo Event;
        public Type Type;
        public ICustomAttributeProvider Attributes;
    }

    sealed class XamlBuilder
    {
        static readonly object NoValue = new object();
        static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();
        static readonly ConcurrentDictionary<string, XamlMember> members = new ConcurrentDictionary<string, XamlMember>();
        static readonly ConcurrentDictionary<ICustomAttributeProvider, Func<string, object>> converters = new ConcurrentDictionary<ICustomAttributeProvider, Func<string, object>>();
        static readonly ConcurrentDictionary<Type, string> contentProperties = new ConcurrentDictionary<Type, string>();
        static readonly object loadLock = new object();
        static bool allLoaded;

        readonly object root;
        readonly List<object> ancestors;
        readonly List<INameScope> scopes;

        public XamlBuilder(object root, List<object> ancestors, List<INameScope> scopes)
        {
            this.root = root;
            this.ancestors = ancestors;
            this.scopes = scopes;
        }

        public void BuildRoot(object view, XamlNode node)
        {
            var scope = new NameScope();
            scopes.Insert(0, scope);
            if (view is BindableObject bindable)
            {
                NameScope.SetNameScope(bindable, scope);
            }
            Fill(view, node, new HashSet<string>());
        }

        object Create(XamlNode n)
        {
            if (n.Ns == XamlNode.XNs)
            {
                return n.Name == "Array" ? CreateArray(n) : Convert(n.Text ?? "", FindType(n.Ns, n.Name, 0, n), null, n);
            }
            if (n.Ns == XamlNode.FormsNs && n.Name == "OnPlatform")
            {
                return OnPlatform(n);
            }
            if (n.Ns == XamlNode.FormsNs && n.Name == "DataTemplate")
            {
                return Template(n);
            }
            var type = ResolveType(n.Ns, n.Name, n.X("TypeArguments"), n);
            if (n.Text != null && n.Children.Count == 0 && IsTextType(type))
            {
                return Convert(n.Text, type, null, n);
            }
            var consumed = new HashSet<string>();
            var obj = Construct(type, n, consumed);
            Fill(obj, n, consumed);
            return obj;
        }

        static bool IsTextType(Type type)
        {
            return type.IsValueType || type == typeof(string) || type == typeof(Type) || type == typeof(Uri) || ConverterFor(type) != null;
        }

        object Construct(Type type, XamlNode n, HashSet<string> consumed)
        {
            var argsNode = n.Children.FirstOrDefault(c => c.Ns == XamlNode.XNs && c.Name == "Arguments");
            var factory = n.X("FactoryMethod");
            try
            {
                if (argsNode != null || factory != null)
                {
                    var values = argsNode == null ? new object[0] : argsNode.Children.Select(Create).ToArray();
                    IEnumerable<MethodBase> candidates = factory != null
                        ? type.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == factory)
                        : (IEnumerable<MethodBase>)type.GetConstructors();
                    foreach (var c in candidates)
                    {
                        var ps = c.GetParameters();
                        if (ps.Length != values.Length || ps.Where((p, i) => !Fits(p.ParameterType, values[i])).Any())
                        {
                            continue;
                        }
                        var args = ps.Select((p, i) => Coerce(values[i], p.ParameterType, p, n)).ToArray();
                        return c is ConstructorInfo ctor ? ctor.Invoke(args) : c.Invoke(null, args);
                    }
                    throw n.Error("No " + (factory ?? "constructor") + " of " + type.FullName + " takes " + values.Length + " such arguments");
                }
                var parameterless = type.GetConstructor(Type.EmptyTypes);
                // Constructor parameters here are matched by name, ignoring case, to plain
                // attributes on any public constructor, and that constructor is skipped if a
                // parameterless one exists and every matched attribute is also a settable
                // property. Xamarin.Forms only builds through a constructor whose parameters all
                // carry ParameterAttribute, and it matches them by the name given in that
                // attribute.
                foreach (var ctor in type.GetConstructors())
                {
                    var ps = ctor.GetParameters();
                    if (ps.Length == 0)
                    {
                        continue;
                    }
                    var attrs = ps.Select(p => n.Attributes.FirstOrDefault(a => a.Ns == "" && string.Equals(a.Name, p.Name, StringComparison.OrdinalIgnoreCase))).ToArray();
                    if (attrs.Any(a => a == null) || parameterless != null && attrs.All(a => Writable(type, a.Name)))
                    {
                        continue;
                    }
                    var args = ps.Select((p, i) => Coerce(Value(attrs[i].Value, p.ParameterType, p, n), p.ParameterType, p, n)).ToArray();
                    foreach (var a in attrs)
                    {
                        consumed.Add(a.Name);
                    }
                    return ctor.Invoke(args);
                }
                if (parameterless == null && !type.IsValueType)
                {
                    throw n.Error(type.FullName + " has no parameterless constructor");
                }
                return Activator.CreateInstance(type);
            }
            catch (TargetInvocationException ex)
            {
                if (ex.InnerException is XamlParseException inner)
                {
                    ExceptionDispatchInfo.Capture(inner).Throw();
                }
                throw n.Error("Creating " + type.FullName + " failed: " + ex.InnerException.Message, ex.InnerException);
            }
        }

        static bool Writable(Type type, string name)
        {
            var p = FindProperty(type, name);
            return p != null && p.SetMethod != null && p.SetMethod.IsPublic || FindBindableProperty(type, name) != null;
        }

        object CreateArray(XamlNode n)
        {
            var typeAttr = n.Attr("Type") ?? throw n.Error("x:Array needs Type");
            var elementType = (Type)Value(typeAttr.Value, typeof(Type), null, n);
            var items = n.Children.Select(Create).Where(v => v != NoValue).ToList();
            var array = Array.CreateInstance(elementType, items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                array.SetValue(Coerce(items[i], elementType, null, n), i);
            }
            return array;
        }

        object OnPlatform(XamlNode n)
        {
            var typeArgs = n.X("TypeArguments");
            var type = typeArgs == null ? typeof(object) : ResolveTypeName(typeArgs, n);
            foreach (var on in n.Children.Where(c => c.Name == "On"))
            {
                var platforms = (on.Attr("Platform")?.Value ?? "").Split(',').Select(p => p.Trim());
                if (platforms.Contains(Device.RuntimePlatform))
                {
                    var v = on.Attr("Value");
                    if (v != null)
                    {
                        return Value(v.Value, type, null, on);
                    }
                    var content = on.Children.FirstOrDefault(c => !c.Name.Contains("."));
                    return content == null ? NoValue : Coerce(Create(content), type, null, on);
                }
            }
            var raw = n.Attr("Android") ?? n.Attr("Default");
            return raw == null ? NoValue : Value(raw.Value, type, null, n);
        }

        object Template(XamlNode n)
        {
            var content = n.Children.Where(c => !c.Name.Contains(".")).ToList();
            if (content.Count != 1)
            {
                throw n.Error("DataTemplate needs exactly one element");
            }
            var outerAncestors = ancestors.ToArray();
            var outerScopes = scopes.ToArray();
            var node = content[0];
            return new DataTemplate(() =>
            {
                var scope = new NameScope();
                var builder = new XamlBuilder(root, new List<object>(outerAncestors), new List<INameScope>(outerScopes));
                builder.scopes.Insert(0, scope);
                var result = builder.Create(node);
                if (result is BindableObject bindable)
                {
                    NameScope.SetNameScope(bindable, scope);
                }
                return result;
            });
        }

        void Fill(object obj, XamlNode n, HashSet<string> consumed)
        {
            ancestors.Add(obj);
            try
            {
                var name = n.X("Name");
                if (name != null)
                {
                    scopes[0].RegisterName(name, obj);
                }
                if (obj is Setter setter)
                {
                    FillSetter(setter, n, consumed);
                }
                foreach (var a in n.Attributes)
                {
                    if (a.Ns == XamlNode.XNs || a.Ns == "" && consumed.Contains(a.Name))
                    {
                        continue;
                    }
                    int dot = a.Name.IndexOf('.');
                    if (a.Ns != "" && dot < 0)
                    {
                        continue;
                    }
                    var owner = dot < 0 ? null : ResolveType(a.Ns == "" ? n.NamespaceOf("") : a.Ns, a.Name.Substring(0, dot), null, n);
                    var m = Member(obj.GetType(), owner, a.Name.Substring(dot + 1), n);
                    if (m.Event != null)
                    {
                        WireEvent(obj, m.Event, a.Value, n);
                    }
                    else
                    {
                        Assign(obj, m, Value(a.Value, m.Type, m.Attributes, n), n);
                    }
                }
                foreach (var c in n.Children)
                {
                    if (c.Ns == XamlNode.XNs && c.Name == "Arguments")
                    {
                        continue;
                    }
                    int dot = c.Name.IndexOf('.');
                    if (dot >= 0)
                    {
                        PropertyElement(obj, c, ResolveType(c.Ns, c.Name.Substring(0, dot), null, c), c.Name.Substring(dot + 1));
                    }
                    else
                    {
                        AddContent(obj, Create(c), c);
                    }
                }
                if (n.Text != null && n.Children.Count == 0)
                {
                    var cp = ContentPropertyName(obj.GetType()) ?? throw n.Error(obj.GetType().FullName + " takes no text content");
                    var m = Member(obj.GetType(), null, cp, n);
                    Assign(obj, m, Convert(n.Text, m.Type, m.Attributes, n), n);
                }
            }
            finally
            {
                ancestors.RemoveAt(ancestors.Count - 1);
            }
        }

        void FillSetter(Setter setter, XamlNode n, HashSet<string> consumed)
        {
            var property = n.Attr("Property");
            if (property == null)
            {
                return;
            }
            consumed.Add("Property");
            var scope = n.Parent;
            while (scope != null && scope.Attr("TargetType") == null)
            {
                scope = scope.Parent;
            }
            if (scope == null)
            {
                throw n.Error("Setter outside a Style or Trigger with a TargetType");
            }
            var target = (Type)Value(scope.Attr("TargetType").Value, typeof(Type), null, scope);
            int dot = property.Value.IndexOf('.');
            var owner = dot < 0 ? null : ResolveTypeName(property.Value.Substring(0, dot), n);
            var m = Member(target, owner, property.Value.Substring(dot + 1), n);
            setter.Property = m.Bp ?? throw n.Error(target.FullName + "." + property.Value + " is not a bindable property");
            var value = n.Attr("Value");
            if (value != null)
            {
                consumed.Add("Value");
                setter.Value = Coerce(Value(value.Value, m.Type, m.Attributes, n), m.Type, m.Attributes, n);
            }
        }

        void PropertyElement(object obj, XamlNode c, Type owner, string name)
        {
            var m = Member(obj.GetType(), owner, name, c);
            if (c.Children.Count == 0)
            {
                if (c.Text != null)
                {
                    Assign(obj, m, Convert(c.Text, m.Type, m.Attributes, c), c);
                }
                return;
            }
            var values = c.Children.Select(ch => new KeyValuePair<XamlNode, object>(ch, Create(ch))).Where(v => v.Value != NoValue).ToList();
            if (values.Count == 1 && Fits(obj, m, values[0].Value))
            {
                Assign(obj, m, values[0].Value, values[0].Key);
                return;
            }
            if (values.Count == 0)
            {
                return;
            }
            var collection = CollectionOf(obj, m, c);
            foreach (var v in values)
            {
                AddTo(collection, v.Value, v.Key);
            }
        }

        void AddContent(object obj, object value, XamlNode c)
        {
            if (value == NoValue)
            {
                return;
            }
            var cp = c.X("Key") == null ? ContentPropertyName(obj.GetType()) : null;
            if (cp == null)
            {
                AddTo(obj, value, c);
                return;
            }
            var m = Member(obj.GetType(), null, cp, c);
            if (Fits(obj, m, value))
            {
                Assign(obj, m, value, c);
            }
            else
            {
                AddTo(CollectionOf(obj, m, c), value, c);
            }
        }

        static bool Fits(object obj, XamlMember m, object value)
        {
            return value is BindingBase && m.Bp != null && obj is BindableObject || Fits(m.Type, value);
        }

        static bool Fits(Type type, object value)
        {
            return value == null ? !type.IsValueType || Nullable.GetUnderlyingType(type) != null : value is string || type.IsInstanceOfType(value);
        }

        object CollectionOf(object obj, XamlMember m, XamlNode n)
        {
            var current = m.Clr != null && m.Clr.GetMethod != null ? m.Clr.GetValue(obj) : m.Bp != null && obj is BindableObject b ? b.GetValue(m.Bp) : null;
            if (current != null)
            {
                return current;
            }
            var type = m.Type;
            if (type.IsInterface && type.IsGenericType)
            {
                type = typeof(List<>).MakeGenericType(type.GetGenericArguments()[0]);
            }
            if (type.IsAbstract || type.IsInterface || type.GetConstructor(Type.EmptyTypes) == null || !m.Type.IsAssignableFrom(type))
            {
                throw n.Error(m.Name + " is not a collection that XAML can add to");
            }
            current = Activator.CreateInstance(type);
            Assign(obj, m, current, n);
            return current;
        }

        static void AddTo(object collection, object value, XamlNode c)
        {
            var key = c.X("Key");
            var type = collection.GetType();
            try
            {
                if (key != null)
                {
                    var add = type.GetMethod("Add", new[] { typeof(string), typeof(object) });
                    if (add != null)
                    {
                        add.Invoke(collection, new[] { key, value });
                    }
                    else if (collection is IDictionary dictionary)
                    {
                        dictionary[key] = value;
                    }
                    else
                    {
                        throw c.Error("x:Key used outside a dictionary");
                    }
                    return;
                }
                var methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == "Add")
                    .Concat(type.GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICollection<>)).Select(i => i.GetMethod("Add")))
                    .Where(m => m.GetParameters().Length == 1 && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                    .OrderBy(m => value != null && m.GetParameters()[0].ParameterType == value.GetType() ? 0 : m.GetParameters()[0].ParameterType == typeof(object) ? 2 : 1)
                    .ToList();
                if (methods.Count > 0)
                {
                    methods[0].Invoke(collection, new[] { value });
                }
                else if (collection is IList list)
                {
                    list.Add(value);
                }
                else
                {
                    throw c.Error("Cannot add " + (value?.GetType().FullName ?? "null") + " to " + type.FullName);
                }
            }
            catch (TargetInvocationException ex)
            {
                throw c.Error("Adding to " + type.FullName + " failed: " + ex.InnerException.Message, ex.InnerException);
            }
        }

        void WireEvent(object obj, EventInfo ev, string handler, XamlNode n)
        {
            for (var t = root.GetType(); t != null; t = t.BaseType)
            {
                foreach (var method in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == handler))
                {
                    var d = Delegate.CreateDelegate(ev.EventHandlerType, root, method, false);
                    if (d != null)
                    {
                        ev.AddEventHandler(obj, d);
                        return;
                    }
                }
            }
            throw n.Error("No method " + handler + " matching " + ev.EventHandlerType.Name + " on " + root.GetType().FullName + " for event " + ev.Name);
        }

        void Assign(object obj, XamlMember m, object value, XamlNode n)
        {
            if (value == NoValue)
            {
                return;
            }
            try
            {
                if (value is string s && m.Type != typeof(string) && m.Type != typeof(object))
                {
                    value = Convert(s, m.Type, m.Attributes, n);
                }
                if (value is BindingBase binding && !typeof(BindingBase).IsAssignableFrom(m.Type) && (m.Bp != null || !m.Type.IsInstanceOfType(binding)))
                {
                    if (m.Bp == null || !(obj is BindableObject target))
                    {
                        throw n.Error(obj.GetType().FullName + "." + m.Name + " is not a bindable property");
                    }
                    target.SetBinding(m.Bp, binding);
                }
                else if (m.Bp != null && obj is BindableObject bindable)
                {
                    bindable.SetValue(m.Bp, value);
                }
                else if (m.Clr != null && m.Clr.SetMethod != null && m.Clr.SetMethod.IsPublic)
                {
                    m.Clr.SetValue(obj, value);
                }
                else
                {
                    throw n.Error(obj.GetType().FullName + "." + m.Name + " cannot be set");
                }
            }
            catch (Exception ex) when (!(ex is XamlParseException))
            {
                var inner = ex is TargetInvocationException t ? t.InnerException : ex;
                if (inner is XamlParseException)
                {
                    ExceptionDispatchInfo.Capture(inner).Throw();
                }
                throw n.Error("Setting " + m.Name + " on " + obj.GetType().FullName + " failed: " + inner.Message, inner);
            }
        }

        object Value(string raw, Type type, ICustomAttributeProvider attributes, XamlNode n)
        {
            if (raw.StartsWith("{}", StringComparison.Ordinal))
            {
                return Convert(raw.Substring(2), type, attributes, n);
            }
            if (raw.StartsWith("{", StringComparison.Ordinal))
            {
                return Evaluate(Markup.Parse(raw, n), n);
            }
            return Convert(raw, type, attributes, n);
        }

        object Coerce(object value, Type type, ICustomAttributeProvider attributes, XamlNode n)
        {
            return value is string s && type != typeof(string) && type != typeof(object) ? Convert(s, type, attributes, n) : value;
        }

        object Evaluate(Markup m, XamlNode n)
        {
            int colon = m.Name.IndexOf(':');
            var ns = n.NamespaceOf(colon < 0 ? "" : m.Name.Substring(0, colon));
            var name = m.Name.Substring(colon + 1);
            string Arg(string key)
            {
                var v = m.Positional(key);
                return v is Markup inner ? (string)Evaluate(inner, n) : (string)v;
            }
            if (ns == XamlNode.XNs)
            {
                switch (name)
                {
                    case "Null":
                        return null;
                    case "Type":
                        return ResolveTypeName(Arg("TypeName"), n);
                    case "Reference":
                        var refName = Arg("Name");
                        foreach (var scope in scopes)
                        {
                            var found = scope.FindByName(refName);
                            if (found != null)
                            {
                                return found;
                            }
                        }
                        throw n.Error("x:Reference: no element named \"" + refName + "\"");
                    case "Static":
                        var member = Arg("Member");
                        int dot = member.LastIndexOf('.');
                        var type = ResolveTypeName(member.Substring(0, dot), n);
                        var memberName = member.Substring(dot + 1);
                        var field = type.GetField(memberName, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                        if (field != null)
                        {
                            return field.GetValue(null);
                        }
                        var prop = type.GetProperty(memberName, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                        return prop != null ? prop.GetValue(null) : throw n.Error("x:Static: " + member + " not found");
                }
            }
            else if (ns == XamlNode.FormsNs)
            {
                switch (name)
                {
                    case "Binding":
                        var binding = new Binding();
                        bool hasPath = false;
                        foreach (var a in m.Args)
                        {
                            var key = a.Key ?? "Path";
                            hasPath |= key == "Path";
                            var bm = Member(typeof(Binding), null, key, n);
                            Assign(binding, bm, a.Value is Markup inner ? Evaluate(inner, n) : a.Value, n);
                        }
                        if (!hasPath)
                        {
                            binding.Path = ".";
                        }
                        return binding;
                    // In this stub, DynamicResource is looked up once, exactly like
                    // StaticResource, and throws when the key is missing. Xamarin.Forms instead
                    // sets a dynamic resource on the target bindable property, so the value
                    // follows later changes to the dictionary, and a missing key is not an error.
                    case "StaticResource":
                    case "DynamicResource":
                        return Resource(Arg("Key"), n);
                }
            }
            // Any other markup extension throws here, including TemplateBinding, OnPlatform,
            // OnIdiom and custom IMarkupExtension classes, all of which Xamarin.Forms evaluates.
            throw n.Error("Unsupported markup extension {" + m.Name + "}");
        }

        object Resource(string key, XamlNode n)
        {
            for (int i = ancestors.Count - 1; i >= 0; i--)
            {
                var o = ancestors[i];
                var dictionary = o as ResourceDictionary ?? (o is VisualElement v && v.HasResources ? v.Resources : null) ?? (o as Application)?.Resources;
                if (dictionary != null && dictionary.TryGetValue(key, out var value))
                {
                    return value;
                }
            }
            var app = Application.Current?.Resources;
            if (app != null && app.TryGetValue(key, out var appValue))
            {
                return appValue;
            }
            throw n.Error("StaticResource not found for key " + key);
        }

        XamlMember Member(Type target, Type owner, string name, XamlNode n)
        {
            bool attached = owner != null && !owner.IsAssignableFrom(target);
            var type = attached ? owner : target;
            var cacheKey = type.AssemblyQualifiedName + "|" + attached + "|" + name;
            if (members.TryGetValue(cacheKey, out var cached))
            {
                return cached;
            }
            var m = new XamlMember { Name = name, Bp = FindBindableProperty(type, name) };
            if (attached)
            {
                m.Attributes = type.GetMethod("Get" + name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            }
            else
            {
                m.Clr = FindProperty(type, name);
                m.Attributes = m.Clr;
                m.Event = m.Clr == null ? type.GetEvent(name, BindingFlags.Public | BindingFlags.Instance) : null;
            }
            m.Type = m.Clr?.PropertyType ?? m.Bp?.ReturnType ?? m.Event?.EventHandlerType;
            if (m.Type == null)
            {
                throw n.Error("No property, bindable property or event \"" + name + "\" on " + type.FullName);
            }
            members[cacheKey] = m;
            return m;
        }

        static BindableProperty FindBindableProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var field = t.GetField(name + "Property", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                if (field != null && field.GetValue(null) is BindableProperty bp)
                {
                    return bp;
                }
            }
            return null;
        }

        static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperty(name, BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
                if (p != null)
                {
                    return p;
                }
            }
            return type.IsInterface ? type.GetProperty(name) : null;
        }

        static string ContentPropertyName(Type type)
        {
            return contentProperties.GetOrAdd(type, key =>
            {
                for (var t = key; t != null; t = t.BaseType)
                {
                    var attr = t.GetCustomAttributes(false).FirstOrDefault(a => a.GetType().Name == "ContentPropertyAttribute");
                    if (attr != null)
                    {
                        return (string)attr.GetType().GetProperty("Name").GetValue(attr);
                    }
                }
                return null;
            });
        }

        static Func<string, object> ConverterFor(ICustomAttributeProvider provider)
        {
            if (provider == null)
            {
                return null;
            }
            return converters.GetOrAdd(provider, p =>
            {
                var attr = p.GetCustomAttributes(true).FirstOrDefault(a => a.GetType().Name == "TypeConverterAttribute");
                if (attr == null)
                {
                    return null;
                }
                var converterType = attr.GetType().GetProperty("ConverterType")?.GetValue(attr) as Type
                    ?? Type.GetType((string)attr.GetType().GetProperty("ConverterTypeName").GetValue(attr), true);
                var converter = Activator.CreateInstance(converterType);
                if (converter is TypeConverter forms)
                {
                    return forms.ConvertFromInvariantString;
                }
                if (converter is System.ComponentModel.TypeConverter system)
                {
                    return system.ConvertFromInvariantString;
                }
                return null;
            });
        }

        object Convert(string s, Type type, ICustomAttributeProvider attributes, XamlNode n)
        {
            try
            {
                var converter = ConverterFor(attributes) ?? ConverterFor(type);
                if (converter != null)
                {
                    return converter(s);
                }
                if (type == typeof(string) || type == typeof(object))
                {
                    return s;
                }
                var underlying = Nullable.GetUnderlyingType(type);
                if (underlying != null)
                {
                    return s.Length == 0 ? null : Convert(s, underlying, null, n);
                }
                if (type.IsEnum)
                {
                    return Enum.Parse(type, s.Replace('|', ','), true);
                }
                if (type == typeof(Type))
                {
                    return ResolveTypeName(s, n);
                }
                if (type == typeof(TimeSpan))
                {
                    return TimeSpan.Parse(s, CultureInfo.InvariantCulture);
                }
                if (type == typeof(Guid))
                {
                    return Guid.Parse(s);
                }
                if (type == typeof(Uri))
                {
                    return new Uri(s, UriKind.RelativeOrAbsolute);
                }
                if (type.IsPrimitive || type == typeof(decimal) || type == typeof(DateTime))
                {
                    // Named sizes such as "Large" are accepted for every double member in this
                    // stub and are always sized as for a Label. In Xamarin.Forms they are
                    // converted only where the member's FontSizeConverter applies, and that
                    // converter sizes them for the element being set.
                    if (type == typeof(double) && !double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _) && Enum.TryParse(s, out NamedSize size))
                    {
                        return Device.GetNamedSize(size, typeof(Label));
                    }
                    return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
                }
                var field = type.GetField(s, BindingFlags.Public | BindingFlags.Static);
                if (field != null && type.IsAssignableFrom(field.FieldType))
                {
                    return field.GetValue(null);
                }
                var prop = type.GetProperty(s, BindingFlags.Public | BindingFlags.Static);
                if (prop != null && type.IsAssignableFrom(prop.PropertyType))
                {
                    return prop.GetValue(null);
                }
                if (type.IsAssignableFrom(typeof(List<string>)))
                {
                    return s.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
                }
            }
            catch (Exception ex) when (!(ex is XamlParseException))
            {
                throw n.Error("Cannot convert \"" + s + "\" to " + type.FullName + ": " + ex.Message, ex);
            }
            throw n.Error("Cannot convert \"" + s + "\" to " + type.FullName);
        }

        static Type ResolveTypeName(string name, XamlNode n)
        {
            int colon = name.IndexOf(':');
            return ResolveType(n.NamespaceOf(colon < 0 ? "" : name.Substring(0, colon).Trim()), name.Substring(colon + 1).Trim(), null, n);
        }

        static Type ResolveType(string ns, string name, string typeArguments, XamlNode n)
        {
            var args = typeArguments?.Split(',').Select(a => ResolveTypeName(a, n)).ToArray();
            var type = FindType(ns, name, args?.Length ?? 0, n);
            return args != null && type.IsGenericTypeDefinition ? type.MakeGenericType(args) : type;
        }

        static Type FindType(string ns, string name, int arity, XamlNode n)
        {
            var clrName = arity > 0 ? name + "`" + arity : name;
            var key = ns + "|" + clrName;
            if (types.TryGetValue(key, out var cached))
            {
                return cached;
            }
            Type found = null;
            if (ns == XamlNode.XNs)
            {
                found = typeof(object).Assembly.GetType("System." + clrName);
            }
            else if (ns == XamlNode.FormsNs)
            {
                found = typeof(BindableObject).Assembly.GetType("Xamarin.Forms." + clrName) ?? Search("Xamarin.Forms." + clrName, null);
            }
            else if (ns.StartsWith("clr-namespace:", StringComparison.Ordinal) || ns.StartsWith("using:", StringComparison.Ordinal))
            {
                var parts = ns.Substring(ns.IndexOf(':') + 1).Split(';');
                var assembly = parts.Skip(1).Select(p => p.Trim()).FirstOrDefault(p => p.StartsWith("assembly=", StringComparison.Ordinal))?.Substring(9);
                found = Search(parts[0].Trim() + "." + clrName, assembly);
            }
            if (found == null)
            {
                throw n.Error("Type " + name + " not found in xmlns " + ns);
            }
            types[key] = found;
            return found;
        }

        static Type Search(string fullName, string assemblyName)
        {
            if (assemblyName != null)
            {
                try
                {
                    var t = Assembly.Load(new AssemblyName(assemblyName)).GetType(fullName);
                    if (t != null)
                    {
                        return t;
                    }
                }
                catch (Exception)
                {
                }
            }
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
                {
                    var t = assembly.GetType(fullName);
                    if (t != null)
                    {
                        return t;
                    }
                }
                LoadAll();
            }
            return null;
        }

        static void LoadAll()
        {
            lock (loadLock)
            {
                if (allLoaded)
                {
                    return;
                }
                allLoaded = true;
                var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name));
                var queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic));
                while (queue.Count > 0)
                {
                    foreach (var reference in queue.Dequeue().GetReferencedAssemblies())
                    {
                        if (loaded.Add(reference.Name))
                        {
                            try
                            {
                                queue.Enqueue(Assembly.Load(reference));
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                {
                    try
                    {
                        var name = AssemblyName.GetAssemblyName(file);
                        if (loaded.Add(name.Name))
                        {
                            Assembly.Load(name);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
